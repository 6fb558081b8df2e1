/*
 * Builds the change-password request and turns its reply into a bool result carrying the server's
 * response code.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal class ChangePassword_10
    {
        public static class Request
        {
            const string TICKET = "1";
            const string OPERATOR_ID = "2";
            const string PASSWORD = "3";
            const string NEW_PASSWORD = "4";            

            public static Message Create(string ticket, long operatorId, string oldPassword, string newPassword)
            {
                // The operator id goes both into the message header, as text, and into the body
                // row below.
                Message msg = Packet.CreateRequestMessage(((int)MessageType.ChangePassword).ToString(), null, null, null, operatorId.ToString(), null);

                // Each field is written under its numeric key on a single body row.
                DataRow bodyRow = msg.NewRow();                
                bodyRow.SetString(TICKET, ticket);                
                bodyRow.SetLong(OPERATOR_ID, operatorId);
                bodyRow.SetString(PASSWORD, oldPassword);
                bodyRow.SetString(NEW_PASSWORD, newPassword);

                return msg;
            }
        }

        public class Response : IPacketParser<bool>
        {
            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<bool> Parse(Message message)
            {
                // The body is parsed before the response code is read; Result is true exactly when
                // that code is 0, matching IsSuccess.
                message.ParseBody();
                return new PacketResult<bool>(message.MessageType(), message.ResponseCode() == 0, message.ResponseCode());
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }    
}
