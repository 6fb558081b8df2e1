/*
 * Builds a request carrying an address string and reads back a quotation server's IP and port.
 * CreateRequest puts ipport into field "1" of a single row, and the Response constructor reads
 * both values from the first row of the reply.
 */
using JALRITIA.Net;
using JALRITIA;

namespace JALRITIA.DORVITEC.Login
{
    internal static class QuotationRequest
    {
        public const string MessageType = "12";

        public static Message CreateRequest(string ipport)
        {
            Message message = Packet.CreateRequestMessage(MessageType, null, null, null, null, null);

            DataRow row = message.NewRow();
            row.SetString("1", ipport);
            return message;
        }

        public static Response ParseResponse(Message message)
        {
            return new Response(message);
        }

        public class Response
        {
            public const string QUOTATION_IP = "1";
            public const string QUOTATION_PORT = "2";

            public string QuotationIp { get; internal set; }
            public int QuotationPort { get; internal set; }

            internal Response(Message message)
            {
                if (!message.IsEmpty)
                {
                    DataRow row = message[0];
                    QuotationIp = row[QUOTATION_IP] as string;
                    int qPort;
                    // A missing or non-numeric port leaves QuotationPort at 0; an empty reply also
                    // leaves QuotationIp null.
                    if (int.TryParse(row[QUOTATION_PORT] as string, out qPort))
                    {
                        QuotationPort = qPort;
                    }
                }
            }
        }
    }
}
