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
            Message message = Packet.CreateRequestMessage("751", RuntimeValues.ActiveMarketId, null, null, null, null);
            if (queryInfo != null) {
                // Every filter goes into this single row, and a filter left empty or null is left
                // off the row, not sent blank.
                DataRow row = message.NewRow();
                if(!string.IsNullOrEmpty(queryInfo.MemberIdStart)) {
                    row.SetString("14", queryInfo.MemberIdStart);
                }
                if(!string.IsNullOrEmpty(queryInfo.MemberIdEnd)){
                    row.SetString("15", queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName)) {
                    row.SetString("3", queryInfo.ShortName);
                }
                if(!string.IsNullOrEmpty(queryInfo.ContractId)) {
                    row.SetString("1", queryInfo.ContractId);
                }
                // Begin and end times are sent as dates, whereas the fund queries send their dates
                // as yyyyMMdd strings.
                if (queryInfo.OrderTimeBegin != null) {
                    row.SetDate("16", (System.DateTime)queryInfo.OrderTimeBegin);
                }
                if (queryInfo.OrderTimeEnd != null) {
                    row.SetDate("17", (System.DateTime)queryInfo.OrderTimeEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.OffsetFlag)) {
                    row.SetString("5",queryInfo.OffsetFlag);
                }
                if (!string.IsNullOrEmpty(queryInfo.OrderType)) {
                    row.SetString("9",queryInfo.OrderType);
                }
                if (!string.IsNullOrEmpty(queryInfo.State)) {
                    row.SetString("10",queryInfo.State);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub)) {
                    row.SetString("23",queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BindMemberId)) {
                    row.SetString("24",queryInfo.BindMemberId);
                }
                // Tags 100 and 101 hold the paging window, and every request in this layer uses
                // the same pair.
                row.SetInt("100", start);
                row.SetInt("101", limit);
            }
            // The whole request is logged at debug level before it is returned to the caller.
            logger.Debug(message.ToString());
            return message;
        }
    }
}
