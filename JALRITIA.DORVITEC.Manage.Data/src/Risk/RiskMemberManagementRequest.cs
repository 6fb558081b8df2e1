/*
 * Static builders for the risk-management requests: member funds, member positions (plain and
 * hedge), position clearing, order and deal queries, and forced close. Each creates a message
 * through Packet.CreateRequestMessage with a literal request code and the active market id, passes
 * null for the remaining header arguments, and adds body rows keyed by HFPTag constants. Forced
 * close works in two steps. ForceCloseHeader creates the message once, and each ForceClose call
 * appends one row, so a single message can carry several closes.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Tag;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class RiskMemberManagementRequest
    {
        /// <summary>
        /// 会员资金查询
        /// </summary>
        public static Message MemberInfoQuery(long? groupId, string memberId, string memberName,
            string riskFormula, double? riskExcept, string type, long? nValue, string unit)
        {
            // Every filter is optional: null or empty strings and null nullable numbers are left
            // out of the row. riskExcept goes to Tag5 and type goes to Tag6; the order of the
            // writes does not change the keys.
            Message header = Packet.CreateRequestMessage("657",
                RuntimeValues.ActiveMarketId, null, null, null, null);

            // A body row is always added, even when every filter is empty.
            DataRow body = header.NewRow();

            if (!string.IsNullOrEmpty(memberId))
            {
                body.SetString(HFPTag.Tag1, memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                body.SetString(HFPTag.Tag2, memberName);
            }
            if (groupId.HasValue)
            {
                body.SetLong(HFPTag.Tag3, groupId.Value);
            }
            if (!string.IsNullOrEmpty(riskFormula))
            {
                body.SetString(HFPTag.Tag4, riskFormula);
            }
            if (!string.IsNullOrEmpty(type))
            {
                body.SetString(HFPTag.Tag6, type);
            }
            if (riskExcept.HasValue)
            {
                body.SetDouble(HFPTag.Tag5, (double)riskExcept.Value);
            }
            if (nValue.HasValue)
            {
                body.SetLong(HFPTag.Tag7, nValue.Value);
            }
            if (!string.IsNullOrEmpty(unit))
            {
                body.SetString(HFPTag.Tag8, unit);
            }
            return header;
        }

        /// <summary>
        /// The body row is added only when memberId is given. With a null or empty id, the message
        /// has no body row.
        /// </summary>
        public static Message MemberPositionQuery(string memberId)
        {
            Message header = Packet.CreateRequestMessage("661",
                RuntimeValues.ActiveMarketId, null, null, null, null);

            if (!string.IsNullOrEmpty(memberId))
            {
                DataRow body = header.NewRow();
                body.SetString(HFPTag.Tag1, memberId);
            }
            return header;
        }

        /// <summary>
        /// Same layout as MemberPositionQuery, differing only in the request code.
        /// </summary>
        public static Message MemberPositionQueryHedge(string memberId)
        {
            Message header = Packet.CreateRequestMessage("732",
                RuntimeValues.ActiveMarketId, null, null, null, null);

            if (!string.IsNullOrEmpty(memberId))
            {
                DataRow body = header.NewRow();
                body.SetString(HFPTag.Tag1, memberId);
            }
            return header;
        }

        /// <summary>
        /// Builds a one-row request under the same code as ForceCloseHeader, with the same row
        /// layout that ForceClose appends.
        /// </summary>
        public static Message PositionClear(string memberId, string contractId,
            bool deposit, bool buySell, long price, long num)
        {
            Message message = Packet.CreateRequestMessage("885",
                RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            row.SetString(HFPTag.Tag1, memberId).SetString(HFPTag.Tag2, contractId)
                .SetBool(HFPTag.Tag3, deposit)
                .SetBool(HFPTag.Tag4, buySell).SetLong(HFPTag.Tag5, price).SetLong(HFPTag.Tag6, num);
            return message;
        }

        /// <summary>
        /// clientId is written unconditionally, unlike the optional filters in the query builders
        /// above.
        /// </summary>
        public static Message OrderQuery(string clientId)
        {
            Message header = Packet.CreateRequestMessage("658",
                RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow body = header.NewRow();

            body.SetString(HFPTag.Tag1, clientId);

            return header;
        }

        /// <summary>
        /// Same shape as OrderQuery, keyed by the order id under its own request code.
        /// </summary>
        public static Message DealOrderQuery(string orderId)
        {
            Message header = Packet.CreateRequestMessage("659",
                RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow body = header.NewRow();

            body.SetString(HFPTag.Tag1, orderId);

            return header;
        }

        /// <summary>
        /// Creates the message without body rows that ForceClose fills. Call it once before any
        /// ForceClose calls.
        /// </summary>
        public static Message ForceCloseHeader()
            {
                Message header = Packet.CreateRequestMessage("885",
                    RuntimeValues.ActiveMarketId, null, null, null, null);

                return header;
            }

            /// <summary>
            /// Appends one row to the given message on each call and does not check the message's
            /// request code. For example, three calls after ForceCloseHeader give one message with
            /// three rows, each holding its own member, contract, side, price and quantity.
            /// </summary>
            public static void ForceClose(Message message, string memberId, string contractId,
            bool deposit, bool buyDirection, long price, long qtt)
            {
                DataRow body = message.NewRow();

                body.SetString(HFPTag.Tag1, memberId).SetString(HFPTag.Tag2, contractId)
                    .SetBool(HFPTag.Tag3, deposit)
                .SetBool(HFPTag.Tag4, buyDirection).SetLong(HFPTag.Tag5, price).SetLong(HFPTag.Tag6, qtt);
            }

    }
}
