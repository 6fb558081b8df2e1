/*
 * A TextBox limited to numeric input. OnKeyPress filters each typed character through AllowedChar
 * and the MinValue/MaxValue range. OnTextChanged rounds and normalizes the text after every
 * change, and OnLostFocus pads the fraction to exactly Decimals places. The nodochange flag pairs
 * the rewrite in OnTextChanged with the change event it raises, so that event is swallowed once.
 * Pasted or code-set text skips the key filter and is handled only by OnTextChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    /// <summary>
    /// 数字文本框，只允许输入数字，小数点，负号，小数点和负号可以配置是否允许输入。
    /// </summary>
    public class NumberTextBox : TextBox
    {
        //阻止刷新
        private bool nodochange;

        /// <summary>
        /// 初始化 <see cref="NumberTextBox"/>.
        /// </summary>
        public NumberTextBox()
        {
            MaxLength = 15;
            DecimalEnabled = true;
            Decimals = 2;
            NegativeEnabled = true;
            MinValue = double.MinValue;
            MaxValue = double.MaxValue;
            //停用输入法
            ImeMode = ImeMode.Disable;
        }

        /// <summary>
        /// 停用输入法。
        /// </summary>
        protected override ImeMode ImeModeBase
        {
            get { return base.ImeModeBase; }
            // Whatever mode is assigned, the base value is forced to Disable, so the input method
            // stays off even if ImeMode is changed later.
            set { base.ImeModeBase = ImeMode.Disable; }
        }

        #region BUSINESS

        /// <summary>
        /// 获取或设置是否允许小数。
        /// </summary>
        [Description("获取或设置是否允许小数"), DefaultValue(true)]
        public bool DecimalEnabled { get; set; }

        /// <summary>
        /// 获取或设置小数位数。
        /// </summary>
        [DefaultValue(2), Description("获取或设置小数位数")]
        public int Decimals { get; set; }

        /// <summary>
        /// 获取或设置是否允许负数。
        /// </summary>
        [Description("获取或设置是否允许负数"), DefaultValue(true)]
        public bool NegativeEnabled { get; set; }

        /// <summary>
        /// 获取或设置最小值。
        /// </summary>
        [DefaultValue(double.MinValue)]
        public double MinValue { get; set; }

        /// <summary>
        /// 获取或设置最大值。
        /// </summary>
        [DefaultValue(double.MaxValue)]
        public double MaxValue { get; set; }


        #endregion

        #region OVER WRITE
        /// <summary>
        /// 确定指定的字符是否允许录入到文本框中。
        /// </summary>
        /// <param name="c">欲录入到文本框中的字符</param>
        /// <returns>允许True，不允许False</returns>
        private bool AllowedChar(char c)
        {
            // Decides from the current Text, caret and selection before the character is inserted;
            // control characters such as Backspace fall through to true.
            switch (c)
            {
                //处理小数点
                case '.':
                    //检查是否允许输入小数点
                    if (DecimalEnabled)
                    {
                        // Any existing '.' blocks another one, even if the selection covers it.
                        if (Text.Contains(".")) //小数点存在一个
                        {
                            return false;
                        }
                        // These checks keep the point away from the sign: it may not go before a
                        // leading '-', right after a '-', or where the character at SelectionStart
                        // + 1 is '-'.
                        if (Text.StartsWith("-") && SelectionStart == 0) //在负符号前输入小数点
                        {
                            return false;
                        }
                        if (SelectionStart - 1 >= 0 && Text[SelectionStart - 1] == '-') //小数点左边有负符号
                        {
                            return false;
                        }
                        if (SelectionStart + 1 < Text.Length && Text[SelectionStart + 1] == '-') //小数点右边有负符号
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false; //不允许输入
                    }
                    break;

                //处理负符号
                case '-':
                    //不需要重新检验小数位数，没有影响
                    //检查是否允许输入负符号
                    if (NegativeEnabled)
                    {
                        // A second '-' is refused unless the selection spans the whole text; for
                        // example, with "-5" fully selected, typing '-' is allowed at position 0.
                        if (Text.StartsWith("-") && SelectionLength < Text.Length) //负符号已存在
                        {
                            return false;
                        }
                        if (SelectionStart != 0) //光标不在文字的最开始位置
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false; //不允许输入
                    }
                    break;

                //数字处理
                default:
                    // A digit is refused before a leading '-' when nothing is selected, and past
                    // the Decimals limit when the caret is right of an existing '.'; every other
                    // digit position ends in true.
                    if (char.IsDigit(c))
                    {
                        //负符号在文首,光标在文首,无选择,不允许输入数字
                        if (Text.StartsWith("-") && SelectionStart == 0 && SelectionLength <= 0)
                        {
                            return false;
                        }
                        //如果光标选中了文本
                        if (SelectionLength > 0 && SelectionStart + SelectionLength <= Text.Length)
                        {
                            return true;
                        }
                        string strx = Text;
                        int cursor = strx.IndexOf('.');
                        //如果光标在小数点左边
                        if (SelectionStart <= cursor)
                        {
                            return true;
                        }
                        //小数点存在的情况下,首位不是小数点,光标在小数点右边
                        if (cursor != -1 && DecimalEnabled && Decimals >= 0 && cursor < strx.Length - 1)
                        {
                            // Example with Decimals 2: in "1.23", the caret at 1 (left of '.')
                            // allows a digit. The caret at 4 gives fraction "23", length 2 >= 2,
                            // so the digit is refused. "1." skips this block because '.' is the
                            // last character.
                            strx = strx.Substring(cursor + 1); //小数点后的文字
                            if (strx.Length >= Decimals) //小数位数，大于或等于设定的小数位数
                            {
                                return false;
                            }
                            if (strx.Length == Decimals && SelectionLength == 0 && SelectionStart > cursor)
                            {
                                return false; //已有小数位数已满
                            }
                            if (strx.Length == Decimals && SelectionStart + SelectionLength == Text.Length)
                            {
                                return true; //光标选中了当前文本的末尾
                            }
                        }
                        //如果光标选中了文本,且末置到文本的末尾
                        if (SelectionStart + SelectionLength == Text.Length)
                        {
                            return true;
                        }
                    }
                    //非数字和控制字符
                    else if (!char.IsControl(c))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// 控制输入字符。
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Setting Handled here keeps the character out; base.OnKeyPress runs afterwards, so
            // KeyPress subscribers see the decision and may change it before the range check.
            e.Handled = !AllowedChar(e.KeyChar);
            base.OnKeyPress(e);

            if (!char.IsControl(e.KeyChar))
            {
                string value = Text;
                // Builds the text as it would be after the key: selection removed and the
                // character inserted at the caret.
                value = value.Remove(SelectionStart, SelectionLength);
                value = value.Insert(SelectionStart, e.KeyChar.ToString());
                double doublevalue;
                if (!string.IsNullOrEmpty(value))
                {
                    if (double.TryParse(value, out doublevalue))
                    {
                        // A non-negative result is compared only with MaxValue and a negative one
                        // only with MinValue, so with MinValue 10, typing 5 is still accepted.
                        // Text that does not parse, such as a lone "-", is not range-checked.
                        if ((doublevalue >= 0 && doublevalue > MaxValue) || (doublevalue < 0 && doublevalue < MinValue))
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 文本变更时，重设格式化。
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Set just before the rewrite at the end of this method; the change event that rewrite
            // raises is consumed here, so it is not formatted again or passed to TextChanged
            // subscribers.
            if (nodochange)
            {
                nodochange = false;
                return;
            }
            base.OnTextChanged(e);
            string value = Text;
            int backup = SelectionStart;
            //如果是  .01 的情况，自动补齐 0
            if (Text.StartsWith("."))
            {
                // A leading '.' gets a '0' in front, and the saved caret moves right one place to
                // stay by the same character.
                backup = SelectionStart + 1;
                value = "0" + Text;
            }
            //浮点处理
            if (DecimalEnabled && !string.IsNullOrEmpty(value) && !value.Equals("-"))
            {
                //根据参数格式化文本
                string d = value;
                int dpos = d.IndexOf('.');
                double v = 0;
                if (!double.TryParse(value, out v))
                {
                    // Text that double.TryParse rejects is cleared outright; the clearing raises
                    // TextChanged again with empty text, which this method leaves alone.
                    Text = string.Empty;
                    return;
                }
                // Math.Round accepts Decimals only from 0 to 15 and throws outside that range. The
                // format drops trailing zeros, e.g. 3.0 becomes "3".
                value = Math.Round(v, Decimals).ToString("0" + (Decimals > 0 ? "." + new string('#', Decimals) : ""));
                if (Decimals > 0 && dpos != -1 && dpos < d.Length - 1)
                {
                    //将小数末尾的0也输入进去，因为这里会转换小数末尾的0
                    if (!value.Contains("."))
                    {
                        d = d.Substring(dpos + 1);
                        // Trailing zeros are restored and truncated to Decimals. For example,
                        // "3.000" with Decimals 2 becomes "3.00".
                        if (d.Length > Decimals) d = d.Substring(0, Decimals);
                        value = value + "." + new string('0', d.Length);
                    }
                }
            }
            //如果修改处理过，需要继续阻止事件的触发
            if (!value.Equals(Text))
            {
                //允许输入小数位数，大于设置的小数位数
                //如果为小数，且设置的小数位数小于实际输入小数位数
                if (!".".Equals(Text) && double.Parse(value) == double.Parse(Text))
                {
                    //当可以输入小数时,才分割数值型的位数
                    int pos = Text.IndexOf('.');
                    string d = string.Empty;
                    if (pos != -1)
                    {
                        d = Text.Substring(pos + 1);
                    }
                    //如果小数点位数小于等于设置的小数位数，就不阻止
                    if (d.Length <= Decimals)
                    {
                        // The typed text is kept when its value equals the rounded value and its
                        // fraction fits Decimals, so with Decimals 2, "1." and "1.50" stay as
                        // typed instead of becoming "1" and "1.5".
                        return;
                    }
                }

                //值不为null
                nodochange = true;
                // Example with Decimals 2: pasting "1.234" rounds to "1.23"; the values differ, so
                // the text is replaced and the saved caret position is reapplied.
                Text = value;
                SelectionStart = backup;
            }
        }

        /// <summary>
        /// 光标丢失事件，小数点格式化。
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnLostFocus(EventArgs e)
        {
            // On leaving the box, a parseable value is rewritten with exactly Decimals fraction
            // digits; with Decimals 2, "1.5" becomes "1.50" and "1.234" becomes "1.23". Text that
            // double.Parse rejects, such as "-", throws inside the try and is left unchanged.
            string value = Text.Trim();
            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    double dvalue = double.Parse(value);
                    //处理小数
                    if (DecimalEnabled && Decimals > 0)
                    {
                        string format = "0.";
                        for (int i = 0; i < Decimals; i++)
                        {
                            format += "0";
                        }
                        value = dvalue.ToString(format);
                        // The new text passes through OnTextChanged, whose fraction check keeps
                        // the padded zeros because their count equals Decimals.
                        Text = value;
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            base.OnLostFocus(e);
        }
        #endregion
    }
}
