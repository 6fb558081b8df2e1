/*
 * Builds the request for message 162, which carries a member id, a rate and a financing type in
 * one body row, and parses its reply. The reply parser returns a PacketResult holding the message
 * type and, as both its value and its code, the response code PacketUtils reads from the message.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    static class FinancingAllot_162
    {
        public static class Request
        {
            private const String MEMBER_ID = "1";
            private const String RATE = "2";
            private const String FINANCING_TYPE = "15";

            /// 融资量分配请求
            public static Message Create(String memberId, long rate, String financingType, String exchangeId, String @operator)
            {
                // The operation code is passed as the text "162", with the exchange id and
                // operator passed through and the other slots left null.
                Message message = Packet.CreateRequestMessage(162.ToString(),
                                                              exchangeId, null, null, @operator, null);

                DataRow row = message.NewRow();
                row.SetString(MEMBER_ID, memberId);
                // Rate is written as a long field, unlike the two string fields around it.
                row.SetLong(RATE, rate);
                row.SetString(FINANCING_TYPE, financingType);

                return message;
            }
        }

        public class Response : IPacketParser<int>
        {
            private const String RESPONSE_CODE = "34";
            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            /// <summary>
            /// The body is parsed before anything is read from the message, the same order each
            /// parser here follows.
            /// </summary>
            public IPacketResult<int> Parse(Message message)
            {
                // 消息体解析
                message.ParseBody();

                // 标准响应消息中携带的数据
                String respCode = message.Header.GetString(RESPONSE_CODE);
                int minUnit = PacketUtils.ResponseCode(message);
                return new PacketResult<int>(
                    PacketUtils.MessageType(message),
                    minUnit,
                    PacketUtils.ResponseCode(message));
            }

            /// <summary>
            /// Forwards to the typed Parse for callers holding only the non-generic interface.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
