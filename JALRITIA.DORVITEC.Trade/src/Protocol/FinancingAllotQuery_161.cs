/*
 * Builds a financing allotment query for one member and parses its reply, where the per-member
 * entries sit in a nested group on the first body row.
 */
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class FinancingAllotQuery_161
    {
        public static class Request
        {
            const string MEMBER_ID = "1";
            public static Message Create(string memberId, string exchangeId, string @operator)
            {
                // The exchange id and operator travel in the message header; the body carries only
                // the member id.
                Message msg = Packet.CreateRequestMessage(((int)MessageType.FinancingAllotQuery).ToString(), exchangeId, null, null, @operator, null);

                DataRow rowMember = msg.NewRow();
                rowMember.SetString(MEMBER_ID, memberId);

                return msg;
            }
        }

        public class Response : IPacketParser<FinancingAllotInfo[]>
        {
            /// <summary>
            /// GROUP and MEMBER_ID share key "1" because they are read at different levels: on the
            /// top row the key names the group, on each child row the member id.
            /// </summary>
            const string GROUP = "1";
            const string MEMBER_ID = "1";
            const string RATE = "2";
            const string ALLOT_AMOUNT_AVLB = "3";

            const string ALLOT_AMOUNT="5";
            const string FINANCING_TYPE = "11";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<FinancingAllotInfo[]> Parse(Message message)
            {
                message.ParseBody();
                // Result stays null when the message has no rows or the first row has no group,
                // while an empty group gives an empty array, so callers must handle both.
                FinancingAllotInfo[] allotInfos = null;
                if (message.Count > 0)
                {
                    DataRow row = message[0];
                    DataGroup group = row.GetGroup(GROUP);
                    if (group != null)
                    {
                        allotInfos = new FinancingAllotInfo[group.Count];
                        for (int i = 0; i < allotInfos.Length; i++)
                        {
                            DataRow childRow = group[i];
                            allotInfos[i] = new FinancingAllotInfo
                            {
                                MemberID = childRow.GetString(MEMBER_ID),
                                Rate = childRow.GetLong(RATE),
                                AllotAmountAvlb = childRow.GetLong(ALLOT_AMOUNT_AVLB),

                                AllotAmount = childRow.GetLong(ALLOT_AMOUNT),
                                FinancingType = childRow.GetString(FINANCING_TYPE)
                                
                            };
                        }
                    }
                }
                // Uses the request-form constructor, so IsSuccess is true even if the server
                // reported an error.
                return new PacketResult<FinancingAllotInfo[]>(message.MessageType(), allotInfos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
