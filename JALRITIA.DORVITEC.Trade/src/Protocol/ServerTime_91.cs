using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 服务器时间（91）: the reply's field 1 is the server time, the result its .NET ticks.
    /// </summary>
    internal static class ServerTime_91
    {
        public static class Request
        {
            public static Message Create(long operatorId)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.ServerTime).ToString(), null, null, null, operatorId.ToString(), null);
                message.NewRow();
                return message;
            }
        }

        public class Response : IPacketParser<long?>
        {
            private const string SERVER_TIME = "1";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<long?> Parse(Message message)
            {
                message.ParseBody();
                long? ticks = null;
                if (message.Count > 0 && message[0][SERVER_TIME] != null)
                {
                    ticks = message[0].GetDate(SERVER_TIME).Ticks;
                }
                return new PacketResult<long?>(message.MessageType(), ticks, message.ResponseCode());
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
