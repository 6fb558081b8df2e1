/*
 * Converts user-entered text for prices, funds and margin rates into stored long values and back,
 * and holds fixed name/value tables for combo boxes. A boolean flag picks the rate path
 * (RateTransfer) or the money path (MoneyTransfer) in both directions. Incoming text must first
 * parse as a double, or the conversion stops with -1. The tables are public static mutable lists
 * shared by every caller, so adding to or removing from one changes it everywhere. Several tables
 * reuse the same codes: TradingHourStates and TradingStatesControl are both subsets of
 * TradingStatesAll, and NoticeTypes_Center holds codes "2" to "4" of NoticeTypes.
 */
using JALRITIA.DORVITEC.Manage.Data;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Trade
{
    /// <summary>
    /// 交易系统常用工具方法类
    /// </summary>
    public class TradingCommons
    {
        /// <summary>
        /// 将用户输入的价格，资金和保证金字符串，按相应的标志位，转化成long型数字
        /// </summary>
        /// <param name="isRate">是否转换为保证金的费率, true：是，false：否</param>
        /// <param name="valueStr">输入框中需要转化的数据值</param>
        /// <returns>返回转化后的long型数据，失败返回-1</returns>
        public static long ConvertStringToLongValue(bool isRate, string valueStr)
        {
            // Only receives the TryParse output. The parsed number is then discarded, and the
            // original string, not temp, goes to the converters, so they parse the text again
            // themselves.
            double temp;
            // This parse is only a gate. Null, empty or whitespace-only text fails here and falls
            // through to the -1 return, so the converters never see it. Text such as "1e3" or
            // "NaN" passes this check as a double, and what happens next depends on the called
            // converter. Parsing uses the current culture, so the decimal separator follows the
            // machine's regional settings.
            if (double.TryParse(valueStr, out temp) == true)
            {
                // The flag alone selects the conversion. Nothing checks whether the text looks
                // like a rate or an amount, so a wrong flag gives a value on the wrong scale
                // without an error.
                if (isRate == true)
                {
                    // Rate path: the display text is handed to RateTransfer, and its long result
                    // is returned unchanged.
                    return RateTransfer.DisplayToRate(valueStr);
                }
                else
                {
                    // Money path: the display text is handed to MoneyTransfer for account amounts,
                    // prices and margins, and its long result is returned unchanged.
                    return MoneyTransfer.AccountDisplayToStorage(valueStr);
                }
            }

            // Reached only when the text does not parse as a double. Callers compare against -1 to
            // detect bad input.
            return -1;
        }

        /// <summary>
        /// 将long型数字的价格，资金和保证金转化为显示用的字符串
        /// </summary>
        /// <param name="isRate">值是否为保证金的费率, true：是，false：否</param>
        /// <param name="value">需要转化为显示格式的资金，价格和保证金费率</param>
        /// <returns>资金、保证金和保证金费率的字符串</returns>
        public static string ConvertLongValueToString(bool isRate, long value)
        {
            // Here no input check is needed because the value is already a long. The same flag as
            // in ConvertStringToLongValue picks the converter, so a round trip only matches when
            // both calls pass the same isRate.
            if (isRate == true)
            {
                // RateToDisplay returns a non-string value that ToString turns into text, so the
                // shown format follows that type's default formatting and the current culture, not
                // a fixed pattern.
                return RateTransfer.RateToDisplay(value).ToString();
            }
            else
            {
                // MoneyTransfer already returns the display string, so it is passed back as is,
                // with no extra formatting.
                return MoneyTransfer.StorageToAccountDisplay(value);
            }
        }

        /// <summary>
        /// 交易日类型表
        /// </summary>
        public static List<ComboBoxData> TradingDayTypes
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "不包含周末",DataValue = "1"},
                new ComboBoxData(){DataName = "包含周末",DataValue = "2"}
            };

        /// <summary>
        /// 合约类型显示表
        /// </summary>
        public static List<ComboBoxData> ContractTypes
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "中远期",DataValue = "1"},
                new ComboBoxData(){DataName = "现货",DataValue = "2"},
                new ComboBoxData(){DataName = "竞价",DataValue = "3"},
                new ComboBoxData(){DataName = "掉期",DataValue = "4"},
                new ComboBoxData(){DataName = "延期",DataValue = "5"}
            };

        /// <summary>
        /// 涨跌幅计数基础表
        /// </summary>
        public static List<ComboBoxData> UpDownBase
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "昨日收盘价",DataValue = "1"},
                new ComboBoxData(){DataName = "昨日均价",DataValue = "2"},
                new ComboBoxData(){DataName = "昨日结算价",DataValue = "3"}
            };

        /// <summary>
        /// 合约结算类型
        /// </summary>
        public static List<ComboBoxData> BalanceType
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "结算持仓盈亏",DataValue = "1"},
                new ComboBoxData(){DataName = "不结算持仓盈",DataValue = "2"}
            };

        /// <summary>
        /// 交易用的价格倍数类型
        /// </summary>
        public static List<ComboBoxData> PriceRatios
            = new List<ComboBoxData>()
            { 
                new ComboBoxData(){DataName = "按手",DataValue = "1"},
                new ComboBoxData(){DataName = "按量",DataValue = "2"}
            };

        /// <summary>
        /// 交收方式表
        /// </summary>
        public static List<ComboBoxData> DeliveryTypes
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "实物交收",DataValue = "1"},
                new ComboBoxData(){DataName = "现金交割",DataValue = "2"}
            };

        /// <summary>
        /// 交易时间状态
        /// </summary>
        public static List<ComboBoxData> TradingHourStates
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "闭市",DataValue = "0"},
                new ComboBoxData(){DataName = "初始化",DataValue = "1"},
                new ComboBoxData(){DataName = "集合竞价申报",DataValue = "2"},
                new ComboBoxData(){DataName = "集合竞价撮合",DataValue = "3"},
                new ComboBoxData(){DataName = "连续交易",DataValue = "4"},
                new ComboBoxData(){DataName = "暂停",DataValue = "5"}
            };

        /// <summary>
        /// 交易操作状态
        /// </summary>
        public static List<ComboBoxData> TradingStatesControl
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "连续交易",DataValue = "4"},
                new ComboBoxData(){DataName = "暂停",DataValue = "5"},
                new ComboBoxData(){DataName = "收市处理",DataValue = "E"},
            };

        /// <summary>
        /// 交易全部状态
        /// </summary>
        public static List<ComboBoxData> TradingStatesAll
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "闭市",DataValue = "0"},
                new ComboBoxData(){DataName = "初始化",DataValue = "1"},
                new ComboBoxData(){DataName = "集合竞价申报",DataValue = "2"},
                new ComboBoxData(){DataName = "集合竞价撮合",DataValue = "3"},
                new ComboBoxData(){DataName = "连续交易",DataValue = "4"},
                new ComboBoxData(){DataName = "暂停",DataValue = "5"},
                new ComboBoxData(){DataName = "收市处理",DataValue = "E"},
            };

        /// <summary>
        /// 熔断状态
        /// </summary>
        public static List<ComboBoxData> FuseStateList
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "熔断前",DataValue = "B"},
                new ComboBoxData(){DataName = "熔断中",DataValue = "T"},
                new ComboBoxData(){DataName = "已熔断",DataValue = "A"}
            };

        /// <summary>
        /// 消息类型列表
        /// </summary>
        public static List<ComboBoxData> NoticeTypes
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "会员普通消息跑马灯",DataValue = "0"},
                new ComboBoxData(){DataName = "会员普通消息弹出窗",DataValue = "1"},
                new ComboBoxData(){DataName = "后台系统管理员消息",DataValue = "2"},
                new ComboBoxData(){DataName = "后台经纪人消息",DataValue = "3"},
                new ComboBoxData(){DataName = "所有后台管理员消息",DataValue = "4"}
            };

        /// <summary>
        /// 运营中心发送消息类型列表
        /// </summary>
        public static List<ComboBoxData> NoticeTypes_Center
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "后台系统管理员消息",DataValue = "2"},
                new ComboBoxData(){DataName = "后台经纪人消息",DataValue = "3"},
                new ComboBoxData(){DataName = "所有后台管理员消息",DataValue = "4"}
            };

        /// <summary>
        /// 订单评估方式
        /// </summary>
        public static List<ComboBoxData> DepositTypes
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "开仓价",DataValue = "0"},
                new ComboBoxData(){DataName = "持仓价",DataValue = "1"}
            };

        /// <summary>
        /// 手续费计费时长单位
        /// </summary>
        public static List<ComboBoxData> FeeUnitList
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "笔",DataValue = "1"},
                new ComboBoxData(){DataName = "分",DataValue = "2"},
                new ComboBoxData(){DataName = "小时",DataValue = "3"},
                new ComboBoxData(){DataName = "日",DataValue = "4"},
                new ComboBoxData(){DataName = "月",DataValue = "5"}
            };

        /// <summary>
        /// 手续费计费类型
        /// </summary>
        public static List<ComboBoxData> FeeTypeList
            = new List<ComboBoxData>()
            {
                new ComboBoxData(){DataName = "开仓手续费",DataValue = "1"},
                new ComboBoxData(){DataName = "平今手续费",DataValue = "2"},
                new ComboBoxData(){DataName = "平仓手续费",DataValue = "3"},
                new ComboBoxData(){DataName = "交收手续费",DataValue = "13"}
            };
    }
}
