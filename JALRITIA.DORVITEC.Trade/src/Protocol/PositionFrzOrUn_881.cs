/*
 * Parses a position freeze/unfreeze message into one record per body row, stamping every record
 * with the exchange id taken from the message header.
 */
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class PositionFrzOrUn_881
    {
        public class Request : IPacketParser<PositionFrzOrUn[]>
        {
            const string CONTRACT_ID = "1";
            const string MEMBER_ID = "2";
            const string BUY_DIRECTION = "3";
            const string DEPOSIT_WAY = "4";
            const string CHANGE_NUM = "5";
            const string DETAIL_SEQ = "6";
            /// <summary>
            /// Keys are matched by value, so their numeric order does not matter: IS_TODAY is "9"
            /// while REMARK and OPERATE_TYPE use 7 and 8.
            /// </summary>
            const string IS_TODAY = "9";
            const string REMARK = "7";
            const string OPERATE_TYPE = "8";
            const string CLEARING_CLIENT_ID = "10";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }
            
            public IPacketResult<PositionFrzOrUn[]> Parse(Message message)
            {
                message.ParseBody();
                // Read once from the header and copied into every record.
                string exchangeId = message.ExchangeId();
                PositionFrzOrUn[] frzOrUns = new PositionFrzOrUn[message.Count];
                for (int i = 0; i < message.Count; i++)
                {
                    DataRow row = message[i];
                    // CHANGE_NUM fills ChangeSum, and IsFreeze is the inverse of the OPERATE_TYPE
                    // flag: a true flag gives IsFreeze false, a false flag gives IsFreeze true.
                    frzOrUns[i] = new PositionFrzOrUn
                    {
                        ExchangeId = exchangeId,
                        ContractId = row.GetString(CONTRACT_ID),
                        MemberId = row.GetString(MEMBER_ID),
                        BuyDirection = row.GetBool(BUY_DIRECTION),
                        DepositWay = row.GetBool(DEPOSIT_WAY),
                        ChangeSum = row.GetLong(CHANGE_NUM),
                        DetailSeq = row.GetString(DETAIL_SEQ),
                        IsTodayPosition = row.GetBool(IS_TODAY),
                        Remark = row.GetString(REMARK),
                        IsFreeze = !row.GetBool(OPERATE_TYPE),
                        ClearingClientId = row.GetString(CLEARING_CLIENT_ID)
                    };
                }
                // Request-form result, so IsSuccess is always true; an empty message yields an
                // empty array.
                return new PacketResult<PositionFrzOrUn[]>(message.MessageType(), frzOrUns);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
