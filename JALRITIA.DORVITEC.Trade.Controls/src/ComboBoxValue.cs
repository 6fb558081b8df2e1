namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 下拉列表项值实体
    /// </summary>
    internal class ComboBoxValue<T>
    {
        public string Text { get; private set; }

        public T Value { get; private set; }

        public ComboBoxValue(T value, string text)
        {
            // Null text becomes empty, so ToString never returns null.
            this.Text = string.IsNullOrEmpty(text) ? string.Empty : text;
            this.Value = value;
        }

        public override string ToString()
        {
            return this.Text;
        }

        /// <summary>
        /// The hash depends only on Value; a null Value hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            if (Value == null) return 0;
            return Value.GetHashCode();
        }
    }
}
