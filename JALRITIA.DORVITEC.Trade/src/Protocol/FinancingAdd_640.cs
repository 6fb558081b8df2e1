/*
 * Turns a received financing-add message into one FinancingAdd per body row, including the fee
 * amount and its currency.
 */
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class FinancingAdd_640
    {
        public class Request : IPacketParser<FinancingAdd[]>
        {
            const string MEMBER_ID = "2";
            const string FINANCING_ITEM_ID = "3";
            const string AMOUNT = "4";
            const string MONY_TYPE = "5";
            const string CUR_ID = "7";

            const string FEE_MONEY = "21";
            const string FEE_CUR_ID = "22";

            public Dealer Dealer { get; private set; }
            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<FinancingAdd[]> Parse(Message message)
            {
                message.ParseBody();
                // The array is sized by the row count, so an empty message yields an empty array
                // rather than null.
                FinancingAdd[] adds = new FinancingAdd[message.Count];
                for (int i = 0; i < adds.Length; i++)
                {
                    DataRow row = message[i];
                    adds[i] = new FinancingAdd
                    {
                        MemberId = row.GetString(MEMBER_ID),
                        FinancingItemId = row.GetLong(FINANCING_ITEM_ID),
                        Amount = row.GetLong(AMOUNT),
                        MonyType = row.GetString(MONY_TYPE),
                        CurId = row.GetString(CUR_ID),

                        FeeMoney = row.GetLong(FEE_MONEY),
                        FeeCurId = row.GetString(FEE_CUR_ID)
                    };
                }
                // Built with the request-form constructor, so IsRequest is true, ResponseCode
                // stays 0 and IsSuccess is true whatever the message said.
                return new PacketResult<FinancingAdd[]>(message.MessageType(), adds);
            }

            /// <summary>
            /// Lets callers holding only the non-generic IPacketParser reach the typed Parse.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
