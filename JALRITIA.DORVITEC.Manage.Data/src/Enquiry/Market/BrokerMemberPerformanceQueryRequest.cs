/*
 * Builds the two outgoing broker member queries, performance and refund, as request messages
 * tagged with the active market id. Each method opens one data row and copies into it only the
 * filter values that are present, under the tag constants. It then always appends the paging
 * bounds under "100" and "101", logs the message at debug level and returns it. A null filter
 * object yields a row holding just those two bounds.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    public class BrokerMemberPerformanceQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerMemberPerformanceQueryRequest));

        /// <summary>
        ///  查询经纪人会员业绩
        /// </summary>
        public static Message Query(BrokerMemberPerformanceQuery queryInfo, int start, int end, string isIncludeSub)
        {
            Message message = Packet.CreateRequestMessage(BrokerMemberPerformanceQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow child = message.NewRow();

            if (queryInfo != null)
            {
                if (queryInfo.OpenDayStart != null)
                {
                    // Only the calendar day is sent, as an eight-digit year-month-day string; any
                    // time part of the DateTime is dropped.
                    child.SetString(BrokerMemberPerformanceQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    child.SetString(BrokerMemberPerformanceQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString("yyyyMMdd"));
                }
                // isIncludeSub comes from the parameter, not from queryInfo, yet it is written
                // only when queryInfo is non-null and the string is non-empty.
                if (!string.IsNullOrEmpty(isIncludeSub))
                {
                    child.SetString(BrokerMemberPerformanceQueryTag.ISINCLUDESUB, isIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    child.SetString(BrokerMemberPerformanceQueryTag.BROKER_ID, queryInfo.BrokerId);
                }
            }
            // The paging bounds are written even when queryInfo is null, so every request carries
            // them.
            child.SetInt("100", start);
            child.SetInt("101", end);
            BrokerMemberPerformanceQueryRequest.logger.Debug(message.ToString());

            return message;
        }

        public static Message QueryRefund(BrokerMemberRefundQuery queryInfo, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(BrokerMemberPerformanceQueryRequestType.QUERYREFUND, RuntimeValues.ActiveMarketId);
            DataRow child = message.NewRow();
            if (queryInfo != null)
            {
                if (queryInfo.OpenDayStart != null)
                {
                    child.SetString(BrokerMemberRefundQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    child.SetString(BrokerMemberRefundQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString("yyyyMMdd"));
                }
                // MemberId is checked only for null, so an empty string is still sent, unlike
                // BrokerID below, which needs a non-empty value.
                if (queryInfo.MemberId != null)
                {
                    child.SetString(BrokerMemberRefundQueryTag.MEMBER_ID, queryInfo.MemberId);
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerID))
                {
                    child.SetString(BrokerMemberRefundQueryTag.BROKER_ID, queryInfo.BrokerID);
                }
            }
            child.SetInt("100", start);
            child.SetInt("101", end);
            BrokerMemberPerformanceQueryRequest.logger.Debug(message.ToString());

            return message;
        }
    }
}
