/*
 * Pairs a value with display text for list controls. ToString returns the text so the control
 * shows it. The hash code follows the value, and null text is stored as an empty string.
 */
namespace EvvoVo.Trading.Strategy
{
    public class ComboBoxValue<T>
    {
        public string Text { get; private set; }
        
        public T Value { get; private set; }

        public ComboBoxValue(T value, string text)
        { 
            this.Text = string.IsNullOrEmpty(text) ? string.Empty : text;
            this.Value = value;
        }

        public override int GetHashCode()
        {
            if (Value != null)
                return Value.GetHashCode();
            else
                return 0;
        }
        public override string ToString()
        {
            return Text;
        }
    }
}
