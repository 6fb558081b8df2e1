using System;
using System.Text;

namespace JALRITIA.Utils
{
    /// <summary>
    /// 金额转中文大写，如 1234.5 为 壹仟贰佰叁拾肆元伍角
    /// </summary>
    public static class MoneyToChinese
    {
        private static readonly string DIGITS = "零壹贰叁肆伍陆柒捌玖";
        private static readonly string[] UNITS = { "", "拾", "佰", "仟" };
        private static readonly string[] SECTIONS = { "", "万", "亿", "万亿" };

        public static string Format(double money)
        {
            bool negative = money < 0;
            long cents = (long)Math.Round(Math.Abs(money) * 100, MidpointRounding.AwayFromZero);
            long yuan = cents / 100;
            int jiao = (int)(cents / 10 % 10);
            int fen = (int)(cents % 10);

            StringBuilder sb = new StringBuilder();
            if (yuan > 0)
            {
                // 每四位一节，节内按 仟佰拾 读，中间的零只读一次
                string s = yuan.ToString();
                bool zero = false;
                for (int i = 0; i < s.Length; i++)
                {
                    int pos = s.Length - 1 - i;
                    int d = s[i] - '0';
                    if (d == 0)
                        zero = true;
                    else
                    {
                        if (zero && sb.Length > 0)
                            sb.Append(DIGITS[0]);
                        zero = false;
                        sb.Append(DIGITS[d]).Append(UNITS[pos % 4]);
                    }
                    if (pos % 4 == 0 && pos > 0)
                    {
                        // 整节为零时不写节名
                        int start = Math.Max(0, i - 3);
                        if (long.Parse(s.Substring(start, i - start + 1)) > 0)
                            sb.Append(SECTIONS[Math.Min(pos / 4, SECTIONS.Length - 1)]);
                    }
                }
                sb.Append("元");
            }
            if (jiao == 0 && fen == 0)
            {
                if (yuan == 0)
                    sb.Append("零元");
                sb.Append("整");
            }
            else
            {
                if (jiao > 0)
                    sb.Append(DIGITS[jiao]).Append("角");
                else if (yuan > 0)
                    sb.Append(DIGITS[0]);
                if (fen > 0)
                    sb.Append(DIGITS[fen]).Append("分");
            }
            return (negative ? "负" : "") + sb.ToString();
        }
    }
}
