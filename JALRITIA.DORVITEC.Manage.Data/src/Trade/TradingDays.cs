/*
 * Builds the trading-day request messages and converts their replies into calendar objects.
 * `TradingDaysRequest` creates the add, query, delete and natural/open/clearing-day query
 * messages, and returns null up front when a required string argument is empty.
 * `TradingDaysAddResponse.GetTradingMonth` is used by both the add and the query converters. It
 * parses each row's day text under key "4" and collects the days into one `TradingMonth`, whose
 * month comes from the first parsed day. `TradingMonth` lays its month out as Monday-first weeks,
 * so each `TradingDay` can be placed in a week row and a weekday column.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// 创建交易日信息请求
    /// </summary>
    public class TradingDaysRequest
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(TradingDaysRequest));

        /// <summary>
        /// Returns null without building a message when `dateType` is empty. The start and end
        /// dates are sent as given, with no check that start comes before end.
        /// </summary>
        public static Message TradingDaysAdd(DateTime startDate, DateTime endDate, string dateType)
        {
            if (string.IsNullOrEmpty(dateType))
            {
                return null;
            }

            Message reqMsg = Packet.CreateRequestMessage(TradingTagInfo.TradingDayRequestType.ADD, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = reqMsg.NewRow();
            row.SetDate("1", startDate);
            row.SetDate("2", endDate);
            //0：工作日 1：休息日 2：节假日
            row.SetString("3", dateType);

            logger.Debug(reqMsg.ToString());
            return reqMsg;
        }


        /// <summary>
        /// 查询工作日
        /// </summary>
        /// <param name="tradingMonth"></param>
        /// <returns></returns>
        public static Message TradingDaysQuery(string tradingMonth)
        {
            if (string.IsNullOrEmpty(tradingMonth))
            {
                return null;
            }

            Message reqMsg = Packet.CreateRequestMessage(TradingTagInfo.TradingDayRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = reqMsg.NewRow();
            // The month text is sent as given; nothing here checks it against
            // `TradingMonth.MONTH_FORMAT`.
            row.SetString("5", tradingMonth);

            logger.Debug(reqMsg.ToString());
            return reqMsg;
        }
        
        /// <summary>
        /// 删除交易日
        /// </summary>
        /// <returns></returns>
        public static Message TradingDaysDelete(params string[] openDays)
        {
            Message reqMsg = Packet.CreateRequestMessage(TradingTagInfo.TradingDayRequestType.DELETE, RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (string day in openDays)
            {
                DataRow row = reqMsg.NewRow();
                row.SetString("4", day);
                
            }
            logger.Debug(reqMsg.ToString());
            return reqMsg;
        }

        /// <summary>
        /// 查询自然日及交易日及结算日
        /// </summary>
        /// <returns></returns>
        public static Message NaturalOpenClearingDaysQuery()
        {
            // No row is added, so the request carries only what `CreateRequestMessage` puts in it.
            Message reqMsg = Packet.CreateRequestMessage(TradingTagInfo.TradingDayRequestType.QUERY_NOC, RuntimeValues.ActiveMarketId, null, null, null, null);
            logger.Debug(reqMsg.ToString());
            return reqMsg;
        }

    }


    /// <summary>
    /// 查询和增加交易日
    /// </summary>
    public class TradingDaysAddResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(TradingDaysAddResponse));

        /// <summary>
        /// Returns null when the response code is non-zero or when no row has a day value. Every
        /// parsed day is added to the month created for the first day, even a day from a different
        /// month. Day text that does not match `OPEN_DAY_FORMAT` makes `ParseExact` throw and ends
        /// the conversion.
        /// </summary>
        public static TradingMonth GetTradingMonth(Message message)
        {
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            TradingMonth tradingMonth = null;
            if (result == 0)
            {
                foreach (DataRow row in message)
                {
                    string strTD = row.GetString("4");
                    string strClearing = row.GetString("6");
                    // The row is kept only when the day text is present; a row with just a
                    // clearing value is skipped.
                    if (!string.IsNullOrEmpty(strTD))
                    {
                        DateTime date = DateTime.ParseExact(strTD, TradingMonth.OPEN_DAY_FORMAT, System.Globalization.CultureInfo.CurrentCulture);
                        if (tradingMonth == null)
                        {
                            tradingMonth = new TradingMonth(date);
                        }
                        TradingDay day = new TradingDay();
                        day.Day = date;
                        day.Clearing = strClearing;
                        tradingMonth.AddTradingDay(day);
                    }
                    else
                    {
                        logger.Error("日期格式错误");
                    }
                }
            }
            else
            {
                logger.Error("添加/查询商品失败 code: {0}", result);
            }
            return tradingMonth;
        }

        /// <summary>
        /// Logs the raw message and delegates to `GetTradingMonth`, which the query converter also
        /// uses.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return GetTradingMonth(message);
        }
    }

    /// <summary>
    /// 删除交易日返回
    /// </summary>
    public class TradingDaysDeleteResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(TradingDaysDeleteResponse));

        /// <summary>
        /// Returns the response code as a boxed int and logs it when it is non-zero.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (result != 0)
            {
                logger.Error("删除失败 code: {0}", result);
            }
            return result;
        }

    }

    /// <summary>
    /// 查询交易日返回
    /// </summary>
    public class TradingDaysQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(TradingDaysQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Query replies are parsed exactly like add replies.
            return TradingDaysAddResponse.GetTradingMonth(message);
        }
    }
    



    /// <summary>
    /// 查询自然日,结算日,交易日返回
    /// </summary>
    public class NaturalOpenClearingDaysQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(NaturalOpenClearingDaysQueryResponse));

        /// <summary>
        /// Only the first row is looked at, because the loop breaks after it either way. The result
        /// is null when the code is non-zero, when there are no rows, or when all three fields of
        /// the first row are empty.
        /// </summary>
        public object Convert(Message message)
        {
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            NaturalOpenClearingDays data = null;
            if (result == 0)
            {
                foreach (DataRow row in message)
                {
                    string NatureDay = row.GetString("1");
                    string OpenDay = row.GetString("2");
                    string ClearingDay = row.GetString("3");

                    if (string.IsNullOrEmpty(NatureDay) && string.IsNullOrEmpty(OpenDay) && string.IsNullOrEmpty(ClearingDay))
                    {
                        break;
                    }
                    // The three values are kept as strings, not parsed into dates.
                    data = new NaturalOpenClearingDays();
                    data.NatureDay = NatureDay;
                    data.OpenDay = OpenDay;
                    data.ClearingDay = ClearingDay;
                    break;
                }
            }
            else
            {
                logger.Error("查询自然日、交易日、结算日失败 code: {0}", result);
            }
            return data;
        }
    }

    /// <summary>
    /// 交易日
    /// </summary>
    public class TradingMonth
    {
        public const string MONTH_FORMAT = "yyyyMM";
        public const string OPEN_DAY_FORMAT = "yyyyMMdd";

        /// <summary>
        /// `firstDay` is day one of the month, and `firstIndex` is its Monday-based weekday index
        /// from 0 to 6. `tradingDays` stays null until `AddTradingDay` is first called.
        /// </summary>
        DateTime firstDay;
        int firstIndex;
        List<TradingDay> tradingDays;

        /// <summary>
        /// 年份
        /// </summary>
        public int Year
        {
            get;
            private set;
        }

        /// <summary>
        /// 月份
        /// </summary>
        public int Month
        {
            get;
            private set;
        }

        /// <summary>
        /// 天数
        /// </summary>
        public int DaysCount
        {
            get;
            private set;
        }


        /// <summary>
        /// 总周数
        /// </summary>
        public int WeeksCount
        {
            // This is the ceiling of (days + leading blank cells) / 7. Example: a 31-day month
            // starting on a Wednesday has `firstIndex` 2, so count is 33; 33 / 7 gives 4, and the
            // remainder 5 adds 1, for 5 weeks.
            get
            {
                int count = this.DaysCount + firstIndex;
                return count / 7 + ((count % 7) > 0 ? 1 : 0);
            }
        }

  
        /// <summary>
        /// 交易日列表
        /// </summary>
        public List<TradingDay> TradingDays
        {
            get
            {
                if (tradingDays == null)
                {
                    return null;
                }
                return tradingDays;
            }
        }


        /// <summary>
        /// Only the year and month of `dateTime` are used. `DaysCount` comes from `DaysInMonth`, so
        /// it is 28 or 29 for February depending on the year.
        /// </summary>
        public TradingMonth(DateTime dateTime)
        {

            this.firstDay = new DateTime(dateTime.Year, dateTime.Month, 1);
            firstIndex = GetDayOfWeekIndex(firstDay);

            DaysCount = DateTime.DaysInMonth(dateTime.Year, dateTime.Month);
        }

        /// <summary>
        /// Creates the list on the first call, then appends in call order, with no check for
        /// duplicates or for days outside this month.
        /// </summary>
        public void AddTradingDay(TradingDay day)
        {
            if (tradingDays == null)
            {
                tradingDays = new List<TradingDay>();
            }
            tradingDays.Add(day);
        }

        /// <summary>
        /// 获取所在周次的索引
        /// </summary>
        /// <returns></returns>
        public int GetWeekIndex(DateTime date)
        {
            int count = firstIndex + date.Day;
            return count / 7 + ((count % 7) > 0 ? 1 : 0) - 1;
        }

        /// <summary>
        /// 获取所在周次的星期索引
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public int GetDayOfWeekIndex(DateTime date)
        {
            int index = (int)date.DayOfWeek;
            if (index == 0)
            {
                index = 7;
            }
            return index - 1;
        }
    }

    /// <summary>
    /// One day of a `TradingMonth`. `Clearing` is set from key "6" of the reply, as text, with no
    /// check against the four constants below.
    /// </summary>
    public class TradingDay
    {
        public const string OPEN_DAY_FORMAT = "yyyyMMdd";

        public const string UNRESOLVE = "0";
        public const string WAITRESOLVE = "1";
        public const string TOBECONFIRMED = "2";
        public const string RESOLVED = "3";

        public DateTime Day
        {
            get;
            set;
        }

        public string Clearing
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Holds the first row of the natural/open/clearing-day reply. The three values are stored as
    /// text, and nothing in this class parses them with `DAY_FORMAT`.
    /// </summary>
    public class NaturalOpenClearingDays
    {
        public const string DAY_FORMAT = "yyyyMMdd";

        public string NatureDay
        {
            get;
            set;
        }

        public string OpenDay
        {
            get;
            set;
        }

        public string ClearingDay
        {
            get;
            set;
        }

    }
}
