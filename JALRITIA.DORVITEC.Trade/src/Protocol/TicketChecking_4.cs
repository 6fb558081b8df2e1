using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// ticket校验（4）: 1 ticket, 2 operator id, and 3 the check key when one is configured.
    /// </summary>
    internal static class TicketChecking_4
    {
        /// <summary>
        /// The check key, read from the KEY line of the CheckKey file in the program folder.
        /// </summary>
        public static class CheckKeyConfig
        {
            public const string FILE = "CheckKey";

            public static string Key { get; private set; }

            public static void Load()
            {
                string file = Data.UserConfig.HOME + FILE;
                if (System.IO.File.Exists(file))
                {
                    var properities = new JALRITIA.Utils.Properities();
                    properities.ReLoad(file);
                    Key = properities["KEY"];
                }
            }
        }

        public static class Request
        {
            private const string TICKET = "1";
            private const string OPERATOR_ID = "2";
            private const string CHECK_KEY = "3";

            public static Message Create(long operatorId, string ticket)
            {
                Message message = Packet.CreateRequestMessage(((int)MessageType.TicketChecking).ToString(), null, null, null, operatorId.ToString(), null);
                DataRow row = message.NewRow();
                row.SetString(TICKET, ticket).SetString(OPERATOR_ID, operatorId.ToString());
                if (!string.IsNullOrEmpty(CheckKeyConfig.Key))
                {
                    row.SetString(CHECK_KEY, CheckKeyConfig.Key);
                }
                return message;
            }
        }

        /// <summary>
        /// The reply carries only its code (0 success, 11001 illegal); the result echoes the
        /// checked ticket and operator when the reply has a row.
        /// </summary>
        public class Response : IPacketParser<TicketCheckingResponse>
        {
            private const string TICKET = "1";
            private const string OPERATOR_ID = "2";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<TicketCheckingResponse> Parse(Message message)
            {
                message.ParseBody();
                var response = new TicketCheckingResponse();
                if (message.Count > 0)
                {
                    response.Ticket = message[0].GetString(TICKET);
                    response.OperatorId = message[0].GetString(OPERATOR_ID);
                }
                return new PacketResult<TicketCheckingResponse>(message.MessageType(), response, message.ResponseCode());
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }

    /// <summary>
    /// ticket校验应答
    /// </summary>
    internal class TicketCheckingResponse
    {
        public string Ticket { get; set; }
        public string OperatorId { get; set; }
    }
}
