/*
 * Holds helpers for Windows Forms pickers and money amounts. There are fixed code/label lists for
 * state and fund-type combo boxes, a lookup that turns a state code into its label, and
 * conversions between an amount stored as a long in hundredths and double or formatted-string
 * forms. The string parsers in MoneyTransfer strip formatting and then pass through
 * DisplayToStorage(double), so every input path shares the same rounding.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BankFund
{
    class UtilClass
    {
        /// <summary>
        /// Clears the box first, so repeated binds replace the entries instead of adding to them.
        /// The box then shows each item's DataName text.
        /// </summary>
        public static void BindDataSource(List<ComboxData> dataList, ComboBox comboBox)
        {
            comboBox.Items.Clear();
            foreach (ComboxData item in dataList)
            {
                comboBox.Items.Add(item);
            }

            comboBox.DisplayMember = "DataName";
            comboBox.ValueMember = "DataValue";
        }

        /// <summary>
        /// These lists are shared static instances, and binding adds these same objects to every
        /// box, so changing a list or an item affects every later bind.
        /// </summary>
        public static List<ComboxData> SFundInState = new List<ComboxData>()
        {
             new ComboxData(){DataValue="-3",DataName="待中心确认"},
             new ComboxData(){DataValue="-4",DataName="中心确认"},
             new ComboxData(){DataValue="0",DataName="处理失败"}
        };
        public static List<ComboxData> SFundOutState = new List<ComboxData>()
        {
             new ComboxData(){DataValue="-1",DataName="未处理"},
             new ComboxData(){DataValue="-2",DataName="撤销"},
              new ComboxData(){DataValue="-3",DataName="待中心确认"},
             new ComboxData(){DataValue="-4",DataName="中心确认"},
             new ComboxData(){DataValue="-5",DataName="中心驳回"},
             new ComboxData(){DataValue="-6",DataName="代理商驳回"},
             new ComboxData(){DataValue="0",DataName="处理失败"}
        };
        public static List<ComboxData> NSFundInOutState = new List<ComboxData>()
        {
             new ComboxData(){DataValue="-1",DataName="记账"},
             new ComboxData(){DataValue="-4",DataName="复核"},
             new ComboxData(){DataValue="-6",DataName="代理商驳回"}
        };
        public static List<ComboxData> FundType = new List<ComboxData>()
        {
             new ComboxData(){DataValue="1",DataName="入金"},
             new ComboxData(){DataValue="2",DataName="出金"}
        };
        /// <summary>
        /// Holds every code used in the lists above, plus "2" and "3", so ParseInOutState can label
        /// any of them.
        /// </summary>
        static Dictionary<string, string> dicInOutStateAll = new Dictionary<string, string> {
             {"-1", "未处理"},
            {"-2", "撤销"},
            {"-3", "待中心确认"},
            {"-4", "中心确认"},
            {"-5", "中心驳回"},
            {"-6", "代理商驳回"},
            {"0","处理失败"},
            { "2", "待银行处理"},
            { "3", "银行确认"},
        };
        /// <summary>
        /// A code not in the table is returned unchanged. A null code throws, because
        /// Dictionary.ContainsKey rejects null keys.
        /// </summary>
        public static string ParseInOutState(string state)
        {
            var ret = state;
            if (dicInOutStateAll.ContainsKey(state))
            {
                ret = dicInOutStateAll[state];
            }
            return ret;
        }

        public static class MoneyTransfer
        {
            public const long CONVERSION_FACTOR = 100;
            public const int DECIMAL_NUM = 2;

            /// <summary>
            /// Scales to hundredths and rounds half away from zero: 12.345 gives 1234.5, then
            /// 1235.0000001, which truncates to 1235. The tiny extra offset absorbs binary error,
            /// so 1.005 gives 100.49999999999999, then 101.0000000999, which truncates to 101. Zero
            /// takes the negative branch but still truncates to 0.
            /// </summary>
            public static long DisplayToStorage(double display)
            {
                display *= CONVERSION_FACTOR;
                return (long)((System.Math.Abs(display) + 0.5000001) * (display > 0 ? 1 : -1));
            }

            public static double StorageToDisplay(long storage)
            {
                return (1.0 * storage) / CONVERSION_FACTOR;
            }

            public static long DisplayToStorage(string display)
            {
                return DisplayToStorage(double.Parse(display));
            }
            /// <summary>
            /// Formats as currency with three decimals, using the current culture's symbol and
            /// separators.
            /// </summary>
            public static string StorageToDisplayAsMoneyString(long storage)
            {
                return string.Format("{0:c3}", StorageToDisplay(storage));
            }
            /// <summary>
            /// Removes the "¥" symbol and the comma separators before parsing, so a string like
            /// "¥1,234.50" parses as 1234.5.
            /// </summary>
            public static double MoneyDisplayToDouble(string Display)
            {
                string value = Display.Replace("¥", "");
                value = value.Replace(",", "");
                return double.Parse(value);
            }
            public static long MoneyDisplayToStorage(string Display)
            {
                return DisplayToStorage(MoneyDisplayToDouble(Display));
            }
            /// <summary>
            /// Rounds to two places and adds group separators, so 123456 gives 1234.56, shown as
            /// "1,234.56" in cultures that use comma grouping.
            /// </summary>
            public static string StorageToAccountDisplay(long storage)
            {
                var option = System.Math.Round(1.0 * storage / CONVERSION_FACTOR, DECIMAL_NUM);
                return string.Format("{0:N" + DECIMAL_NUM + "}", option);
            }
            /// <summary>
            /// When decimalNum is null, it falls back to two places for both the rounding and the
            /// format.
            /// </summary>
            public static string StorageToAccountDisplay(long storage, int? decimalNum)
            {
                var option = System.Math.Round(1.0 * storage / CONVERSION_FACTOR, decimalNum.HasValue ? decimalNum.Value : DECIMAL_NUM);
                return string.Format("{0:N" + (decimalNum.HasValue ? decimalNum.Value : DECIMAL_NUM) + "}", option);
            }
            public static long AccountDisplayToStorage(string display)
            {
                string value = display.Replace(",", "");
                return DisplayToStorage(value);
            }
        }

        public class ComboxData
        {
            public string DataName { get; set; }
            public string DataValue { get; set; }
        }
    }
}
