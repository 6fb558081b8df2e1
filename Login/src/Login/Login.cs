/*
 * Builds the login request message and reads the server's reply into typed properties.
 * CreateRequest fills one row of a request message with the caller's credentials and client
 * details, plus a fixed request type and protocol string, keyed by the codes in Request.
 * ParseResponse wraps a reply in Response, whose constructor copies fields from the first row and
 * one header field into properties.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA;

namespace JALRITIA.DORVITEC.Login
{
    internal static class Login
    {
        /// <summary>
        /// Message type code passed to Packet.CreateRequestMessage; the constants below it are row
        /// field keys, not message types.
        /// </summary>
        public const string MessageType = "2";

        /// <summary>
        /// Request row keys reuse the same digits as the Response keys ("1", "2", ...) for
        /// different fields, so the two sets must not be mixed.
        /// </summary>
        private static class Request
        {
            public const string LoginName = "1";
            public const string Password = "2";
            public const string VerCode = "3";
            
            public const string ClientLang = "4";
            public const string ClientVer = "5";
            public const string Type = "6";
            public const string ProtocolVer = "7";

        }

        public static Message CreateRequest(string loginName, string password, string verCode, string clientLang ,string clientVer)
        {
            // loginName goes into the header arguments as well as into the row below.
            Message message = Packet.CreateRequestMessage(MessageType,
                null, null, null, loginName, null);

            // The method returns the message, not this row, so the values set here reach the
            // caller only through the row that message.NewRow hands back.
            DataRow row = message.NewRow();
            row.SetString(Request.LoginName, loginName);
            row.SetString(Request.Password, password);
            row.SetString(Request.VerCode, verCode);
            row.SetString(Request.ClientLang, clientLang);
            row.SetString(Request.ClientVer, clientVer);
            row.SetString(Request.Type, "1");
            row.SetString(Request.ProtocolVer, "JALRITIA.FIX.1.0");

            return message;
        }

        public static Response ParseResponse(Message message)
        {
            return new Response(message);
        }

        public class Response
        {
            public const string TICKET = "1";
            public const string OPERATOR_ID = "2";
            public const string GATEWAY_IP = "3";
            public const string GATEWAY_PORT = "4";
            public const string OPEN_DAY = "5";
            public const string LAST_OPEN_DAY = "6";

            public string Ticket { get; internal set; }
            public long OperatorId { get; internal set; }
            public string GatewayIp { get; internal set; }
            public int GatewayPort { get; internal set; }
            public string MemberId { get; internal set; }
            public string OpenDay { get; internal set; }
            public string LastOpenDay { get; internal set; }

            internal Response(Message message)
            {
                // An empty reply leaves every property at its default: strings null, OperatorId
                // and GatewayPort zero.
                if (!message.IsEmpty)
                {
                    DataRow row = message[0];
                    Ticket = row[TICKET] as string;
                    long operatorId;
                    // A missing or non-numeric value fails TryParse and leaves OperatorId at 0
                    // instead of throwing, e.g. "12a" gives 0; the port below is handled the same
                    // way.
                    if (long.TryParse(row[OPERATOR_ID] as string, out operatorId))
                    {
                        OperatorId = operatorId;
                    }
                    GatewayIp = row[GATEWAY_IP] as string;
                    int gatewayPort;
                    if (int.TryParse(row[GATEWAY_PORT] as string, out gatewayPort))
                    {
                        GatewayPort = gatewayPort;
                    }
                    // MemberId is read from the message header, not from the reply row.
                    MemberId = message.Header.GetString("49");
                    OpenDay = row.GetString(OPEN_DAY);
                    LastOpenDay = row.GetString(LAST_OPEN_DAY);
                }
            }
        }
    }
}
