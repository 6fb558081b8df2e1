/*
 * A Windows Forms text box for a money amount, backed by a double that is shown through a format
 * string when unfocused and as a plain number while being edited. Each key press is filtered by
 * AllowedChar against the current text and caret; when a ValueChanged handler is attached, it
 * builds the text the key will produce and raises the event with that amount. On losing focus the
 * text is parsed back into Value, which reformats it, and validation resets amounts outside
 * MinValue..MaxValue to zero. An optional tooltip shows the amount converted by
 * MoneyToChinese.Format.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 货币文本框
    /// </summary>
    public class MoneyTextBox : TextBox
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// ShowAlways lets the tooltip appear even when the form is not active.
        /// </summary>
        private ToolTip toolTip = new ToolTip() { ShowAlways = true };
        /// <summary>
        /// The amount behind the box; the displayed text is rebuilt from it each time Value is set.
        /// </summary>
        private double value;
        private long maxvalue;
        private long minvalue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public MoneyTextBox()
        {
            InitializeComponent();

            // Enter characters are rejected in AllowedChar, so typing never adds a line.
            this.Multiline = true;
            // Format is set before Value because the Value setter formats with it.
            this.Format = "{0:c2}";
            this.Value = 0.00;
            this.DecimalEnabled = true;
            this.Decimals = 2;
            // The setters are private, so these full long limits are the only ones ever applied.
            this.MaxValue = long.MaxValue;
            this.MinValue = long.MinValue;
            this.NegativeEnabled = true;
        }

        /// <summary>
        /// 获取或设置显示格式
        /// </summary>
        [Description("Format"), DefaultValue("{0:c2}")]
        public string Format { get; set; }
        /// <summary>
        /// 最大值
        /// </summary>
        [Browsable(false)]
        [DefaultValue(long.MaxValue)]
        [Description("获取或设置最大值")]
        public long MaxValue
        {
            get
            {
                return maxvalue;
            }
            private set
            {
                maxvalue = value;
            }
        }
        /// <summary>
        /// 最小值
        /// </summary>
        [DefaultValue(long.MinValue)]
        [Browsable(false)]
        [Description("获取或设置最小值")]
        public long MinValue
        {
            get
            {
                return minvalue;
            }
            private set
            {
                minvalue = value;
            }
        }
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // An out-of-range amount becomes 0 and focus returns to the box; e.Cancel is not
            // touched, so validation still completes.
            if (this.Value > MaxValue || Value < MinValue)
            {
                this.Value = 0;
                this.Focus();
            }
            base.OnValidating(e);
        }
        [DefaultValue("¥0.00")]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            private set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// 获取或设置值
        /// </summary>
        [Description("获取或设置值"), DefaultValue(0.00)]
        public double Value
        {
            get { return value; }
            set
            {
                this.value = value;
                // With the default "{0:c2}", 12.5 is shown as currency with two decimals in the
                // current culture.
                base.Text = string.Format(Format, this.value);
            }
        }
        /// <summary>
        /// 获取或设置是否启用显示提示的货币值
        /// </summary>
        [DefaultValue(false)]
        public bool EnabelShowToolTip { get; set; }
        /// <summary>
        /// 获取或设置是否允许小数
        /// </summary>
        [DefaultValue(true)]
        [Description("获取或设置是否允许小数")]
        public bool DecimalEnabled { get; set; }
        /// <summary>
        /// 小数点后位数
        /// </summary>
        [Description("获取或设置小数点后位数"), DefaultValue(2)]
        public int Decimals { get; set; }
        /// <summary>
        /// 获取或设置是否允许负数
        /// </summary>
        [DefaultValue(true)]
        [Description("获取或设置是否允许负数")]
        [Browsable(true)]
        public bool NegativeEnabled { get; set; }

        protected override void OnGotFocus(EventArgs e)
        {
            // Swaps the formatted text for an editable number: zero shows an empty box, 12.5 shows
            // "12.5".
            if (this.value == 0.00)
                this.Text = string.Empty;
            else
                this.Text = this.value.ToString("G");
            if (EnabelShowToolTip)
            {
                // Places the tooltip just below the control, in the parent's coordinates.
                toolTip.Show(MoneyToChinese.Format(this.value), this.Parent, this.Location.X, this.Location.Y + Height);
            }
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // Empty or unparsable text gives 0. Here value is the field, so TryParse writes the
            // parsed number straight into it, and Value = value then only reformats the text.
            if (this.Text.Length == 0)
            {
                this.Value = 0.00;
            }
            else if (!double.TryParse(this.Text, out value))
            {
                this.Value = 0.00;
            }
            else
            {
                this.Value = value;
            }
            if (EnabelShowToolTip)
            {
                toolTip.Hide(this);
            }
            base.OnLostFocus(e);
        }
        /// <summary>
        /// Carries the amount the text will hold after a key. The string constructor leaves Value
        /// at 0 for null or non-numeric text, so "-" or "." give 0 while "12." gives 12.
        /// </summary>
        public class ValueEventArgs : EventArgs
        {
            public double Value { get; private set; }
            internal ValueEventArgs(string value)
            {
                if (value == null)
                {
                    Value = 0.00;
                }
                double d;
                if (double.TryParse(value, out d))
                {
                    Value = d;
                }
            }
            internal ValueEventArgs(double value)
            {
                Value = value;
            }
        }
        public event EventHandler<ValueEventArgs> ValueChanged;
        /// <summary>
        /// Handlers run first, then the tooltip is refreshed with the new amount when enabled.
        /// </summary>
        protected virtual void OnValueChanged(ValueEventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
            if (EnabelShowToolTip)
            {
                toolTip.Show(MoneyToChinese.Format(e.Value), this.Parent, this.Location.X, this.Location.Y + Height);
            }
        }
        /// <summary>
        /// Decides whether a typed character may be inserted, using Text and SelectionStart as they
        /// are before the insert.
        /// </summary>
        private bool AllowedChar(char c)
        {
            switch (c)
            {
                // A point is refused if decimals are off, a point already exists, or the caret
                // sits in front of a leading minus or right after a minus.
                case '.':
                    if (!this.DecimalEnabled) return false;
                    if (Text.Contains(".")) return false;
                    if (Text.StartsWith("-") && this.SelectionStart == 0) return false;
                    if (this.SelectionStart - 1 >= 0 && Text[this.SelectionStart - 1] == '-') return false;
                    if (this.SelectionStart + 1 < Text.Length && Text[this.SelectionStart + 1] == '-') return false;
                    break;
                // A minus is accepted only at caret 0 and only when none is there yet.
                case '-':
                    if (this.NegativeEnabled)
                    {
                        if (Text.StartsWith("-")) return false;
                        if (this.SelectionStart != 0) return false;
                    }
                    else return false;
                    break;
                case '\n':
                case '\r':
                    return false;
                default:
                    if (char.IsDigit(c))
                    {
                        // A digit cannot go in front of a leading minus.
                        if (Text.StartsWith("-") && this.SelectionStart == 0) return false;
                        var s = Text;
                        var i = s.IndexOf('.');
                        if (i != -1)
                        {
                            if (DecimalEnabled && Decimals >= 0)
                            {
                                // s becomes the point plus the fraction. With Decimals 2 and text
                                // "3.45", s is ".45" (length 3 > 2), so a digit after the point is
                                // refused while digits before it still pass.
                                s = s.Substring(i);
                                if (s.Length > Decimals && this.SelectionStart > i)
                                {
                                    return false;
                                }
                            }

                        }
                    }
                    else if (!char.IsControl(c)) return false;
                    break;
            }
            // Only when a handler is attached is the resulting text built and ValueChanged raised,
            // before the box itself changes.
            if (this.ValueChanged != null)
            {
                string s = Text;
                if (char.IsControl(c))
                {
                    // Backspace (8) or 127 removes the selection, or else the character before the
                    // caret. At caret 0 with nothing selected, or for any other control character,
                    // s is null, which gives 0.
                    if (c == 8 || c == 127)
                    {
                        if (this.SelectionStart > 0 || this.SelectionLength > 0)
                            s = Text.Remove(this.SelectionLength > 0 ? this.SelectionStart : (this.SelectionStart - 1), this.SelectionLength > 0 ? this.SelectionLength : 1);
                        else
                            s = null;
                    }
                    else s = null;

                }
                else
                {
                    // Example: text "12", caret 2, typing '3' gives "123". A selection is replaced
                    // by the character.
                    if (this.SelectionLength == 0)
                        s = s.Insert(this.SelectionStart, c.ToString());
                    else
                        s = s.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, c.ToString());
                }
                OnValueChanged(new ValueEventArgs(s));
            }
            return true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Handled = true stops a refused character from reaching the text.
            e.Handled = !AllowedChar(e.KeyChar);
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete produces no KeyPress character, so it is handled here. With no selection,
            // Remove of length zero leaves the text as it was.
            if (e.KeyCode == Keys.Delete && this.SelectionStart <= Text.Length - 1)
                OnValueChanged(new ValueEventArgs(Text.Remove(this.SelectionStart, this.SelectionLength)));
            base.OnKeyDown(e);
        }
    }
}
