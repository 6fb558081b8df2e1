using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 撤单通知（894）与风控撤单通知（896）: the cancelled order with the order-list tags of 59
    /// (1 order id, 27 cancel operator, 28 cancel time, 29 cancel ip).
    /// </summary>
    internal static class CancelBulletin_894
    {
        public class Response : IPacketParser<CancelBulletin[]>
        {
            private const string ORDER_ID = "1";
            private const string CANCEL_OPERATOR = "27";
            private const string CANCEL_TIME = "28";
            private const string CANCEL_IP = "29";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<CancelBulletin[]> Parse(Message message)
            {
                message.ParseBody();
                CancelBulletin[] infos = new CancelBulletin[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new CancelBulletin
                    {
                        CancelOrderId = row.GetString(ORDER_ID),
                        CancelOperator = row[CANCEL_OPERATOR] != null ? row.GetLong(CANCEL_OPERATOR) : (long?)null,
                        CancelTime = row[CANCEL_TIME] != null ? row.GetDate(CANCEL_TIME) : (DateTime?)null,
                        CancelIp = row.GetString(CANCEL_IP)
                    };
                }
                return new PacketResult<CancelBulletin[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
