/*
 * Reads a message whose first body row holds one integer, cast to ForceOutType.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class ForceOut_8
    {
        public class Request : IPacketParser<ForceOutType>
        {
            const string OFF_TYPE = "1";

            public Dealer Dealer { get; private set; }
            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }
            public IPacketResult<ForceOutType> Parse(Message message)
            {
                message.ParseBody();
                // Assumes at least one row; only the first is read and any others are ignored.
                DataRow row = message[0];                
                // The integer is cast without checking that it names a defined ForceOutType value.
                return new PacketResult<ForceOutType>(message.MessageType(), (ForceOutType)row.GetInt(OFF_TYPE) );
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
