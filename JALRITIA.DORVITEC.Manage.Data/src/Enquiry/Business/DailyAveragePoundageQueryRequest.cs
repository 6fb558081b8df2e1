/*
 * Builds the outgoing daily average poundage query: it opens a request message of the query type
 * for the active market, copies each filled filter into one body row under its tag, logs it and
 * returns it for sending.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Enquiry.Business;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class DailyAveragePoundageQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DailyAveragePoundageRequest));

        public static Message Query(DailyAveragePoundageRequest QueryInfo)
        {
            //创建请求信息
            Message message = Packet.CreateRequestMessage(DailyAveragePoundageQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);

            DataRow body = message.NewRow();
            // A null request gives back null, even though a message was already created above.
            if (QueryInfo == null)
                return null;

            // Blank or whitespace months are left out entirely, so the request carries no bound
            // for that side rather than an empty one.
            if (!string.IsNullOrWhiteSpace(QueryInfo.OpenMonthStart)) body.SetString(DailyAveragePoundageTag.OpenMonthStart, QueryInfo.OpenMonthStart);
            if (!string.IsNullOrWhiteSpace(QueryInfo.OpenMonthEnd)) body.SetString(DailyAveragePoundageTag.OpenMonthEnd, QueryInfo.OpenMonthEnd);
            if (!string.IsNullOrEmpty(QueryInfo.MemberIds)) body.SetString(DailyAveragePoundageTag.MemberIds, QueryInfo.MemberIds);
            logger.Debug(message.ToString());

            return message;
        }
    }
}
