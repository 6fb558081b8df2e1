using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// 交易时段策略
    /// </summary>
    public class TradingHourStrategy
    {
        /// <summary>
        /// 交易时段策略ID
        /// </summary>
        public long? ID { get; set; }

        /// <summary>
        /// 交易时段策略名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 实例化的交易时段列表
        /// </summary>
        private List<TradingHour> hours;

        /// <summary>
        /// 获得交易时段集合
        /// </summary>
        public IList<TradingHour> TradingHours
        {
            // Returns null, not an empty list, until the first hour is added, so callers must
            // check for null.
            get
            {
                if (hours == null)
                {
                    return null;
                }

                // The read-only wrapper stops callers from editing the list; new hours go through
                // AddTradingHour.
                return hours.AsReadOnly();
            }
        }

        /// <summary>
        /// 添加交易时段
        /// </summary>
        /// <param name="tradingHour"></param>
        public void AddTradingHour(TradingHour tradingHour)
        {
            // The list is created on the first add, so a strategy that never gets an hour keeps
            // TradingHours null.
            if (hours == null)
            {
                hours = new List<TradingHour>();
            }

            // Null and duplicate hours are stored as given, in the order they are added.
            hours.Add(tradingHour);
        }

        /// <summary>
        /// 输出为字串
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Combo boxes and lists show the strategy by its name; a null name gives a null string
            // here.
            return Name;
        }
    }

    /// <summary>
    /// 交易时段
    /// </summary>
    public class TradingHour
    {
        /// <summary>
        /// Four digits, hour then minute: hours 00 to 23 and minutes 00 to 59, so "0930" and "2359"
        /// fit but "2400" does not.
        /// </summary>
        public const string TRADING_HOUR_FORMAT = "(([0-1][0-9])|2[0-3])[0-5][0-9]";

        /// <summary>
        /// Built once and shared by every call to IsTradingHourFormat.
        /// </summary>
        static Regex tradingHourReg = new Regex("^(?:" + TRADING_HOUR_FORMAT + ")\\z");

        /// <summary>
        /// 构造函数
        /// </summary>
        public TradingHour() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endHour"></param>
        /// <param name="status"></param>
        public TradingHour(string startTime, string endHour, string status)
        {
            StartTime = startTime;
            EndTime = endHour;
            Status = status;
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 判断一个字串是否符合交易时段的格式
        /// </summary>
        /// <param name="tradingHour"></param>
        /// <returns></returns>
        public static bool IsTradingHourFormat(string tradingHour)
        {
            return tradingHourReg.IsMatch(tradingHour);
        }
    }
}
