/*
 * Creates the login request sent over the authentication connection and parses its reply into a
 * LoginResponse with the ticket, operator id and gateway address.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class Login_2
    {
        public static class Request
        {
            const string LOGIN_NAME = "1";
            const string PASSWORD = "2";
            const string VER_CODE = "3";
            const string CLIENT_LANG = "4";
            const string CLIENT_VER = "5";
            const string TYPE = "6";
            const string PROTOCOL_VER = "7";

            public static Message Create(string userId, string password, string language, string version)
            {
                // All header fields after the message type are left null; only the body carries
                // the credentials.
                Message msg = Packet.CreateRequestMessage(((int)MessageType.Login).ToString(), null, null, null, null, null);

                DataRow bodyRow = msg.NewRow();
                bodyRow.SetString(LOGIN_NAME, userId);
                bodyRow.SetString(PASSWORD, password);
                // VER_CODE, TYPE and PROTOCOL_VER are fixed literals, sent the same on every
                // login.
                bodyRow.SetString(VER_CODE, "#1#");
                bodyRow.SetString(CLIENT_LANG, language);
                bodyRow.SetString(CLIENT_VER, version);
                bodyRow.SetString(TYPE, "1");
                bodyRow.SetString(PROTOCOL_VER, "JALRITIA.FIX.1.0");

                return msg;
            }
        }

        public static class Response
        {
            const string TICKET = "1";
            const string OPERATOR_ID = "2";
            const string GATEWAY_IP = "3";
            const string GATEWAY_PORT = "4";

            public static IPacketResult<LoginResponse> Parse(Message message)
            {
                message.ParseBody();
                int responseCode = message.ResponseCode();
                // The result starts with a null payload in response form, so the server's code
                // decides IsSuccess.
                PacketResult<LoginResponse> result = new PacketResult<LoginResponse>(message.MessageType(), null, responseCode);
                // Only a zero code reads the first body row; on failure Result stays null, so
                // callers must check IsSuccess before using it.
                if (responseCode == 0)
                {
                    DataRow row = message[0];
                    result.Result = new LoginResponse(row.GetString(TICKET), row.GetLong(OPERATOR_ID), row.GetString(GATEWAY_IP), row.GetInt(GATEWAY_PORT));
                }
                return result;
            }
        }
    }
}
