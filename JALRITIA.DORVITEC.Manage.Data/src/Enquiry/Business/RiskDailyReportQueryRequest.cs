/*
 * Builds the outgoing request messages for the risk daily report and for the member position
 * listing. Each method creates a request with its own type code against
 * RuntimeValues.ActiveMarketId and adds a single row. It writes only the filter fields that are
 * set, then always writes the paging bounds under keys "100" and "101". It logs the message before
 * returning it.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business {
    public class RiskDailyReportQueryRequestType {
        public const string QUERY = "765";
        public const string POSITIONQUERY = "766";
    }

    /// <summary>
    /// FULL_NAME reuses key "2", the same key RiskDailyReportTag.FULL_NAME uses for results.
    /// </summary>
    public class RiskDailyReportQueryTag {
        public const string MEMBER_ID_BEGIN = "10";
        public const string MEMBER_ID_END = "11";
        public const string OPEN_DAY_START = "12";
        public const string OPEN_DAY_END = "13";
        public const string FULL_NAME = "2";
    }

    public class RiskDailyReportQuery {
        public string MemberIdBegin { get; set; }
        public string MemberIdEnd { get; set; }
        public string OpenDayStart { get; set; }
        public string OpenDayEnd { get; set; }
        public string FullName { get; set; }
    }

    public class MemberPositionQueryTag {
        public const string MEMBER_ID = "1";
        public const string OPEN_DAY = "14";
    }

    public class MemberPositionQuery {
        public string MemberId { get; set; }
        public string OpenDay { get; set; }

    }

    public class RiskDailyReportQueryRequest {
        private static Logger logger = LoggerManager.GetLogger(typeof(RiskDailyReportQueryRequest));

        /// <summary>
        /// start and end pass through unchanged, with no check on their order or sign.
        /// </summary>
        public static Message Query(RiskDailyReportQuery queryInfo, int start, int end) {
            Message message = Packet.CreateRequestMessage(RiskDailyReportQueryRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            // The row is added before this null check, so a null queryInfo still yields a one-row
            // message carrying only the paging bounds; FundQueryRequest omits the row in that
            // case.
            if (queryInfo != null) {
                // Empty strings are treated like null, so a filter can never be sent as an empty
                // string.
                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin)) {
                    row.SetString(RiskDailyReportQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }

                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd)) {
                    row.SetString(RiskDailyReportQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }

                if (!string.IsNullOrEmpty(queryInfo.OpenDayStart)) {
                    row.SetString(RiskDailyReportQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart);
                }

                if (!string.IsNullOrEmpty(queryInfo.OpenDayEnd)) {
                    row.SetString(RiskDailyReportQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd);
                }

                if (!string.IsNullOrEmpty(queryInfo.FullName)) {
                    row.SetString(RiskDailyReportQueryTag.FULL_NAME, queryInfo.FullName);
                }
            }


            // The paging keys are literals that FundQueryRequest writes too.
            row.SetInt("100", start);
            row.SetInt("101", end);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Same steps as Query, with the POSITIONQUERY type and the two MemberPositionQueryTag
        /// keys. MEMBER_ID "1" and OPEN_DAY "14" match the keys of the same names in the result tag
        /// classes.
        /// </summary>
        public static Message PositionQuery(MemberPositionQuery queryInfo, int start, int end) {
            Message message = Packet.CreateRequestMessage(RiskDailyReportQueryRequestType.POSITIONQUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (queryInfo != null) {
                if (!string.IsNullOrEmpty(queryInfo.MemberId)) {
                    row.SetString(MemberPositionQueryTag.MEMBER_ID, queryInfo.MemberId);
                }

                if (!string.IsNullOrEmpty(queryInfo.OpenDay)) {
                    row.SetString(MemberPositionQueryTag.OPEN_DAY, queryInfo.OpenDay);
                }
            }


            row.SetInt("100", start);
            row.SetInt("101", end);
            logger.Debug(message.ToString());
            return message;
        }
    }
}
