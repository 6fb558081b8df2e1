/*
 * Requests a verification code image and decodes it from the reply. ParseRequest takes field "1"
 * of the first row, decodes its UTF-8 bytes with Coder64 and loads the result as an image.
 */
using System.Text;
using JALRITIA.Net;
using JALRITIA.Utils;
using System.Drawing;
using System.IO;

namespace JALRITIA.DORVITEC.Login
{
    internal static class VerCode
    {
        public const string MessageType = ("3");

        private const string CODE = ("1");

        public static Message CreateRequest()
        {
            return Packet.CreateRequestMessage(MessageType,
                null, null, null, "sampleuser", null);
        }

        public static Image ParseRequest(Message message)
        {
            string code = message[0][CODE] as string;
            MemoryStream ms = new MemoryStream(Coder64.Decode(System.Text.Encoding.UTF8.GetBytes(code)));
            {
                // The stream stays open because Image.FromStream needs it for the image's
                // lifetime.
                return Image.FromStream(ms);
            }
        }
    }
}
