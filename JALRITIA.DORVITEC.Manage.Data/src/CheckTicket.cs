/*
 * Builds the ticket check request for the active market. The request holds one row with the
 * session ticket under tag "1" and the operator id under tag "2", both read from RuntimeValues.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class CheckTicket
    {
        /// ticket校验包

        public const string MESSAGE_TYPE = "4";
        /// ticket
        private const string TICKET = "1";
        /// 操作员代码
        private const string OPERATOR_ID = "2";

        public static Message CreateRequest()
        {
            Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
            // The row is filled in place and never returned, so its values travel only in the
            // message it was taken from.
            DataRow request = message.NewRow();
            request.SetString(TICKET, RuntimeValues.Ticket)
                .SetString(OPERATOR_ID, RuntimeValues.OperatorId);
            return message;
        }
    }
}
