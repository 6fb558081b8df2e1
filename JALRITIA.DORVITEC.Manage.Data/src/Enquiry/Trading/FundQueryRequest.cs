/*
 * Turns a FundQuery into one of two request messages: the fund query (type "754") or the fund
 * in/out query (type "755"). Each method creates a request for RuntimeValues.ActiveMarketId, fills
 * one row with the filters that are set, appends paging bounds and logs the result. The two
 * requests use different key numbers for the same filters, so each must be paired with its own tag
 * class. The in/out request carries a smaller subset of the FundQuery fields.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class FundQueryRequestType {
        public const string FUND_QUERY = "754";
        public const string FUND_INOUT_QUERY = "755";
    }

    /// <summary>
    /// Keys for FUND_QUERY filters. They differ from FundInoutQueryTag for the same field, e.g.
    /// SHORT_NAME is "24" here but "2" there, so swapping the tag classes would put values under
    /// the wrong keys.
    /// </summary>
    public class FundQueryTag {
        public const string MEMBER_ID_BEGIN = "22";
        public const string MEMBER_ID_END = "23";
        public const string SHORT_NAME = "24";
        public const string CREATE_TIME_START = "25";
        public const string CREATE_TIME_END = "26";
        public const string MEMBER_LEVEL_ID = "27";
        public const string IS_TOTAL = "28";
        public const string IS_INCLUDE_SUB = "34";
        public const string BIND_MEMBER_ID = "35";
        public const string IS_SINGLE = "39";
    }

    /// <summary>
    /// Keys for FUND_INOUT_QUERY filters; InOutQuery writes MEMBER_ID_BEGIN through IS_INCLUDE_SUB.
    /// </summary>
    public class FundInoutQueryTag {
        public const string MEMBER_ID_BEGIN = "7";
        public const string MEMBER_ID_END = "8";
        public const string SHORT_NAME = "2";
        public const string CREATE_TIME_START = "10";
        public const string CREATE_TIME_END = "11";
        public const string MEMBER_LEVEL_ID = "12";
        public const string IS_TOTAL = "13";
        public const string IS_INCLUDE_SUB = "19";
        public const string LAST_DYNAMIC_RIGHT = "29";
        public const string OPENDAY = "29";
    }

    /// <summary>
    /// Result keys read by FundQueryResponse for each row. MEMBER_ID and OPEN_DAY are read as
    /// strings and every other key as a long.
    /// </summary>
    public class FundQueryResultTag {
        public const string MEMBER_ID = "1";
        public const string AVLB_FUND = "2";
        public const string OUTS = "3";
        public const string INS = "4";
        public const string TRADE_POUNDAGE = "5";
        public const string CLEARING_POUNDAGE = "6";
        public const string DELIVERY_POUNDAGE = "7";
        public const string DELAY_POUNDAGE = "8";
        public const string SWAP_BALANCE = "9";
        public const string DEPOSIT_RATE_CHANGE = "10";
        public const string CLOSE_SPREAD = "11";
        public const string DELIVERY_BALANCE = "12";
        public const string REAL_TIME_BALANCE = "13";
        public const string PAID_PAYMENT = "14";
        public const string GOT_PAYMENT = "15";
        public const string FRZ_RISK = "16";
        public const string OTHER = "17";
        public const string LAST_AVLB_FUND = "18";
        public const string LAST_STATIC_RIGHTS = "19";
        public const string LAST_DEPOSIT = "20";
        public const string LAST_REALTIME_BALANCE = "21";
        public const string LAST_DYNAMIC_RIGHT = "29";
        public const string OPEN_DAY = "30";
        public const string TRADE_POUNDAGE_BACK = "31";
        public const string DELIVERY_POUNDAGE_BACK = "32";
        public const string PAYMENT_FILL = "36";
        public const string PAYMENT_BACK = "37";
        public const string POSITION_BALANCE = "38";
        public const string DEPOSIT = "40";
        public const string HEDGING_DEPOSIT = "41";
    }

    /// <summary>
    /// Result keys read by FundInOutQueryResponse; TIME arrives as an eight-digit year-month-day
    /// string that the converter parses.
    /// </summary>
    public class FundInOutQueryResultTag {
        public const string MEMBER_ID = "1";
        public const string MEMBER_NAME = "2";
        public const string OUTS = "3";
        public const string INS = "4";
        public const string NET_INS = "5";
        public const string TIME = "6";
    }

    public class FundQueryRequest {
        private static Logger logger = LoggerManager.GetLogger(typeof(DealQueryRequest));

        /// <summary>
        /// Copies each set FundQuery field to its FundQueryTag key in the type it is written with:
        /// strings as they are, dates as eight digits with no separators, MemberLevelId as a long
        /// and IsTotal as a bool.
        /// </summary>
        public static Message Query(FundQuery queryInfo, int start, int end) {
            Message message = Packet.CreateRequestMessage(FundQueryRequestType.FUND_QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            // The row is created only inside this check, so a null queryInfo gives a message with
            // no row at all and no paging bounds.
            if (queryInfo != null) {
                DataRow row = message.NewRow();
                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin)) {
                    row.SetString(FundQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd)) {
                    row.SetString(FundQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName)) {
                    row.SetString(FundQueryTag.SHORT_NAME, queryInfo.ShortName);
                }
                // The cast unwraps a nullable already known to hold a value. The yyyyMMdd format
                // drops the time of day, so any two moments on the same day send the same string.
                if (queryInfo.CreateTimeStart != null) {
                    row.SetString(FundQueryTag.CREATE_TIME_START, ((System.DateTime)queryInfo.CreateTimeStart).ToString("yyyyMMdd"));
                }
                if (queryInfo.CreateTimeEnd != null) {
                    row.SetString(FundQueryTag.CREATE_TIME_END, ((System.DateTime)queryInfo.CreateTimeEnd).ToString("yyyyMMdd"));
                }
                // Null means no level filter; zero is a real value and is sent.
                if (queryInfo.MemberLevelId != null) {
                    row.SetLong(FundQueryTag.MEMBER_LEVEL_ID, (long)queryInfo.MemberLevelId);
                }
                // Only a set IsTotal is sent, so an explicit false is sent while an unset value is
                // not.
                if (queryInfo.IsTotal != null) {
                    row.SetBool(FundQueryTag.IS_TOTAL, (bool)queryInfo.IsTotal);
                }
                // IsIncludeSub and BindMemberId are passed through as strings with no check on
                // their content.
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub)) {
                    row.SetString(FundQueryTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BindMemberId)) {
                    row.SetString(FundQueryTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }
                // IsSingle is a plain bool, so it is written on every non-null query, as false
                // when never set.
                row.SetBool(FundQueryTag.IS_SINGLE, queryInfo.IsSingle);
                // Paging bounds sit inside the same null check as the filters.
                row.SetInt("100", start);
                row.SetInt("101", end);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Same steps as Query, but with FundInoutQueryTag keys and type "755". BindMemberId and
        /// IsSingle are not sent, so those FundQuery fields have no effect on this request.
        /// </summary>
        public static Message InOutQuery(FundQuery queryInfo, int start, int end) {
            Message message = Packet.CreateRequestMessage(FundQueryRequestType.FUND_INOUT_QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            // A null queryInfo again yields a message with no row and no paging bounds.
            if (queryInfo != null) {
                DataRow row = message.NewRow();
                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin)) {
                    row.SetString(FundInoutQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd)) {
                    row.SetString(FundInoutQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName)) {
                    row.SetString(FundInoutQueryTag.SHORT_NAME, queryInfo.ShortName);
                }
                if (queryInfo.CreateTimeStart != null) {
                    row.SetString(FundInoutQueryTag.CREATE_TIME_START, ((System.DateTime)queryInfo.CreateTimeStart).ToString("yyyyMMdd"));
                }
                if (queryInfo.CreateTimeEnd != null) {
                    row.SetString(FundInoutQueryTag.CREATE_TIME_END, ((System.DateTime)queryInfo.CreateTimeEnd).ToString("yyyyMMdd"));
                }
                if (queryInfo.MemberLevelId != null) {
                    row.SetLong(FundInoutQueryTag.MEMBER_LEVEL_ID, (long)queryInfo.MemberLevelId);
                }
                if (queryInfo.IsTotal != null) {
                    row.SetBool(FundInoutQueryTag.IS_TOTAL, (bool)queryInfo.IsTotal);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub)) {
                    row.SetString(FundInoutQueryTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                row.SetInt("100", start);
                row.SetInt("101", end);
            }
            logger.Debug(message.ToString());
            return message;
        }
    }
}
