/*
 * Defines the request code, field tags and filter object for the trading daily report query, and
 * builds that query message. TradingDailyReportQueryRequest.Query copies each non-empty filter
 * from a TradingDailyReportQuery into one request row under the TradingDailyReportQueryTag keys.
 * It always adds the two paging ints, then logs and returns the message. TradingDailyReportTag
 * lists the field keys of a report row.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    using Base;
    using JALRITIA.DORVITEC.Manage.Runtime;
    using JALRITIA.Logs;
    using JALRITIA.Net;

    public class TradingDailyReportQueryRequestType
    {
        /// <summary>
        /// Request code passed to Packet.CreateRequestMessage by Query.
        /// </summary>
        public const string QUERY = "767";
    }

    public class TradingDailyReportQueryTag
    {
        /// <summary>
        /// Member id and open day are ranges sent as begin/end pairs at 10–11 and 21–22, while
        /// FULL_NAME uses the low key "2".
        /// </summary>
        public const string MEMBER_ID_BEGIN = "10";
        public const string MEMBER_ID_END = "11";

        public const string OPEN_DAY_START = "21";
        public const string OPEN_DAY_END = "22";
        public const string FULL_NAME = "2";

    }

    /// <summary>
    /// 对象实体
    /// </summary>
    public class TradingDailyReportQuery
    {
        public string MemberIdBegin { get; set; }
        public string MemberIdEnd { get; set; }

        /// <summary>
        /// Open days are plain strings and are sent exactly as given, with no date parsing.
        /// </summary>
        public string OpenDayStart { get; set; }
        public string OpenDayEnd { get; set; }
        public string FullName { get; set; }
    }

    /// <summary>
    /// 查询数据请求
    /// </summary>
    public class TradingDailyReportQueryRequest
    {
        //查询
        public static Message Query(TradingDailyReportQuery queryInfo, int start,int end)
        {
            Message msg = Packet.CreateRequestMessage(TradingDailyReportQueryRequestType.QUERY,
                                                       RuntimeValues.ActiveMarketId);
            DataRow dr = msg.NewRow();

            // A null filter object still produces a row, carrying only the paging fields.
            if (queryInfo != null)
            {
                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin))
                    dr.SetString(TradingDailyReportQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                    dr.SetString(TradingDailyReportQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);

                if (!string.IsNullOrEmpty(queryInfo.OpenDayStart))
                    dr.SetString(TradingDailyReportQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart);
                if (!string.IsNullOrEmpty(queryInfo.OpenDayEnd))
                    dr.SetString(TradingDailyReportQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd);
                if (!string.IsNullOrEmpty(queryInfo.FullName))
                    dr.SetString(TradingDailyReportQueryTag.FULL_NAME, queryInfo.FullName);            

            }
            // The paging bounds always go under "100" and "101", the same keys the goods member
            // query uses for PAGE_START and PAGE_END.
            dr.SetInt("100", start);
            dr.SetInt("101", end);
            logger.Debug(msg.ToString());
            return msg;
        }        

        /// <summary>
        /// Static field initializers run before the first call to Query, so the logger is ready
        /// even though it is declared after the method.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingDailyReportQueryRequest));
    }

    public class TradingDailyReportTag
    {
        public const string OPEN_DAY = "1";
        public const string TOTAL_DEAL_QTT = "2";
        public const string REAL_DEAL_QTT = "3";
        public const string TOTAL_POSITION_QTT = "4";
        public const string TRADE_POUNDAGE = "5";
        public const string DELIVERY_POUNDAGE = "6";
        public const string IN_FUND_SUM = "7";
        public const string OUT_FUND_SUM = "8";
        public const string TOTAL_FUND = "9";
        public const string AVLB_FUND_SUM = "10";
        public const string POSITION_OCCP = "11";
        /// <summary>
        /// The two position-occupation splits use 23 and 24, outside the 1–19 run of the other
        /// keys.
        /// </summary>
        public const string POSITION_OCCPPAPER = "23";
        public const string POSITION_OCCPHEAGE = "24";
        public const string WRECEIPT_QTT = "12";

        public const string TODAY_FIN_ACCOUNT_NUMBER = "13";
        public const string TODAY_ACCOUNT_NUMBER = "14";
        public const string TODAY_CANCEL_ACCOUNT_NUMBER = "15";
        public const string TOTAL_ACCOUNT_NUMBER = "16";

        public const string TOTAL_TRADING_ACCOUNT_NUMBER = "17";
        public const string TOTAL_FIN_ACCOUNT_NUMBER = "18";
        public const string TODAY_TRADING_ACCOUNT_NUMBER = "19";
    }
}
