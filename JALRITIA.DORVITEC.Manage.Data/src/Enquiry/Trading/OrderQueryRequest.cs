/*
 * Builds the paged order enquiry request, type "751". At most one row is written. Only the filter
 * fields that are set go into it, followed by the paging fields.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class OrderQueryRequest {
         private static Logger logger = LoggerManager.GetLogger(typeof(OrderQueryRequest));

        /// <summary>
        /// Builds a paged order query request for the active market. When queryInfo is null no row
        /// is added, so start and limit are not sent either.
        /// </summary>
        public static Message Query(OrderQuery queryInfo, int start,int limit) {
            Message message = Packet.CreateRequestMessage(OrderQueryRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            if (queryInfo != null) {
                DataRow row = message.NewRow();
                // A null or empty string is left out, so that field puts no condition on the
                // query.
                if(!string.IsNullOrEmpty(queryInfo.MemberIdStart)) {
                    row.SetString(OrderQueryTag.MEMBER_ID_START, queryInfo.MemberIdStart);
                }
                if(!string.IsNullOrEmpty(queryInfo.MemberIdEnd)){
                    row.SetString(OrderQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName)) {
                    row.SetString(OrderQueryTag.SHORT_NAME, queryInfo.ShortName);
                }
                if(!string.IsNullOrEmpty(queryInfo.ContractId)) {
                    row.SetString(OrderQueryTag.CONTRACT_ID, queryInfo.ContractId);
                }
                // The nullable times are checked before the cast, so the cast to DateTime cannot
                // meet a null.
                if (queryInfo.OrderTimeBegin != null) {
                    row.SetDate(OrderQueryTag.ORDER_TIME_BEGIN, (System.DateTime)queryInfo.OrderTimeBegin);
                }
                if (queryInfo.OrderTimeEnd != null) {
                    row.SetDate(OrderQueryTag.ORDER_TIME_END, (System.DateTime)queryInfo.OrderTimeEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.OffsetFlag)) {
                    row.SetString(OrderQueryTag.OFFSET_FLAG,queryInfo.OffsetFlag);
                }
                if (!string.IsNullOrEmpty(queryInfo.OrderType)) {
                    row.SetString(OrderQueryTag.ORDER_TYPE,queryInfo.OrderType);
                }
                if (!string.IsNullOrEmpty(queryInfo.State)) {
                    row.SetString(OrderQueryTag.STATE,queryInfo.State);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub)) {
                    row.SetString(OrderQueryTag.IS_INCLUDE_SUB,queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BindMemberId)) {
                    row.SetString(OrderQueryTag.BIND_MEMBER_ID,queryInfo.BindMemberId);
                }
                // The limit argument is written under PAGE_END ("101").
                row.SetInt(PagingTag.PAGE_START, start);
                row.SetInt(PagingTag.PAGE_END, limit);
            }
            // The request is logged at debug level before it is returned.
            logger.Debug(message.ToString());
            return message;
        }
    }
}
