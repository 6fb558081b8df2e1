/*
 * Turns the response to a position-clearing request into a single ResultInfo read from the first
 * body row. An empty message or a non-zero response code gives null. Otherwise the contract,
 * member, order id and state come from HFPTag.Tag1 to Tag4, and the time from key "99".
 */
using System;
using System.Text;

using JALRITIA.DORVITEC.Manage.Tag;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class ClearPositionResponse : MessageConverter
    {
        /// <summary>
        /// Holder whose values are set once through the constructor.
        /// </summary>
        public class ResultInfo
        {
            public string ContractId { get; private set; }

            public string MemberId { get; private set; }

            public string OrderId { get; private set; }

            public string State { get; private set; }

            public DateTime Time { get; private set; }

            public ResultInfo(string contractId, string memberId, string orderId, string state, DateTime time)
            {
                this.ContractId = contractId;
                this.MemberId = memberId;
                this.OrderId = orderId;
                this.State = state;
                this.Time = time;
            }
        }
        public object Convert(Message message)
        {
            if (message.IsEmpty)
            {
                return null;
            }
            ResultInfo retResult = null;
            // Only the first row is used, and any further rows are ignored.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                if (message.IsEmpty)
                {
                    return null;
                }

                retResult = new ResultInfo(
                    message[0].GetString(HFPTag.Tag1),
                    message[0].GetString(HFPTag.Tag2),
                    message[0].GetString(HFPTag.Tag3),
                    message[0].GetString(HFPTag.Tag4),
                    message[0].GetDate("99"));
            }

            return retResult;
        }
    }
}
