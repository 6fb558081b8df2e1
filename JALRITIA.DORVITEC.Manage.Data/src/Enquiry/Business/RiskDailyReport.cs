/*
 * Declares the string field keys and the plain holders for two result shapes: one risk summary per
 * member, and one position line per member and contract. Each Tag constant is the DataRow key for
 * the like-named property. The two tag classes reuse keys "1", "2", "5" and "7" for MEMBER_ID,
 * FULL_NAME, POSITION_OCCP and POSITION_QTT. OPEN_DAY "14" is the same key that
 * MemberPositionQueryTag sends in a request.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business {
    /// <summary>
    /// Keys jump from "9" to "14" for OPEN_DAY; RiskDailyReportQueryTag uses "10" to "13" in that
    /// gap.
    /// </summary>
    public class RiskDailyReportTag {
        public const string MEMBER_ID = "1";
        public const string FULL_NAME = "2";
        public const string DEGREE = "3";
        public const string AVLB_FUND = "4";
        public const string POSITION_OCCP = "5";
        public const string REALTIME_BALANCE = "6";
        public const string POSITION_QTT = "7";
        public const string WRECEIPT_NUM = "8";
        public const string FINANCING_FUND = "9";
        public const string OPEN_DAY = "14";
    }
    public class RiskDailyReport {
        public string MemberId { get; set; }
        public string FullName { get; set; }
        public string Degree { get; set; }
        /// <summary>
        /// Money and quantity fields are whole-number longs, not decimals.
        /// </summary>
        public long AvlbFund { get; set; }
        public long PositionOccp { get; set; }
        public long RealtimeBalance { get; set; }
        public long PositionQtt { get; set; }
        public long WreceiptNum { get; set; }
        public long FinancingFund { get; set; }
        public string OpenDay { get; set; }
    }
    public class MemberPositionResultTag {
        public const string MEMBER_ID = "1";
        public const string FULL_NAME = "2";
        public const string CONTRACT_ID = "3";
        public const string BUY_DIRECTION = "4";
        public const string POSITION_OCCP = "5";
        public const string CLEARING_PRICE = "6";
        public const string POSITION_QTT = "7";
        public const string POSITION_BALANCE = "8";
    }
    /// <summary>
    /// BuyDirection is a string here, while OrderQueryResult holds its buy direction as a bool.
    /// </summary>
    public class MemberPositionResult {
        public string MemberId { get; set; }
        public string FullName { get; set; }
        public string ContractId { get; set; }
        public string BuyDirection { get; set; }
        public long PositionOccp { get; set; }
        public long ClearingPrice { get; set; }
        public long PositionQtt { get; set; }
        public long PositionBalance { get; set; }
    }
}
