namespace JALRITIA.Net
{
    using System.Net.Sockets;

    public class Message : DataGroup
    {
        private int rows;
        private Packet packet;
        public Message(params string[] headerTagOrders)
        {
            Header = new DataHeader(headerTagOrders);
        }


        public DataHeader Header { get; private set; }

        public ByteBuffer Buffer { get; private set; }


        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Header + base.ToString();
        }

        /// <summary>
        /// try prefix a message in the buffer.
        /// </summary>
        /// <param name="buffer">contain the message data</param>
        /// <returns>Return the message if success prefix,else return null</returns>
        public static Message PrefixMessage(ByteBuffer buffer,Packet packet,ref int bodyLength,ref int length)
        {
            Message request = packet.PrefixedDataAvailable(buffer, ref bodyLength, ref length);
            if (request != null)
            {
                request.Buffer = buffer;
                request.packet = packet;
            }
            return request;
        }

        public bool HeaderParsed { get; private set; }

        /// <summary>
        /// parse the header to message.header
        /// </summary>
        /// <returns>itself</returns>
        public Message ParseHeader()
        {
            if(!HeaderParsed)
            {
                rows = packet.ParseHeader(this,Buffer);
                HeaderParsed = true;
            }
            return this;
        }

        public bool BodyParsed { get; private set; }

        /// <summary>
        /// must be parsed the header
        /// </summary>
        public void ParseBody()
        {
            if(!BodyParsed)
            {
                packet.ParseBody(this, Buffer, rows);
                BodyParsed = true;
            }
        }
    }
}
