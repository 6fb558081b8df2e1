/*
 * Wraps a parsed payload with its message type and whether it was built as a request result or as
 * a response result.
 */
namespace JALRITIA.DORVITEC.Trade
{
    public class PacketResult<T> : IPacketResult<T>
    {        
        public MessageType MessageType { get; private set; }
        public T Result { get; internal set; }
        public bool IsRequest { get; private set; }
        public int ResponseCode { get; private set; }
        /// <summary>
        /// The request constructor never sets ResponseCode, so it stays 0 and request-form results
        /// always report success.
        /// </summary>
        public bool IsSuccess { get { return ResponseCode == 0; } }

        public PacketResult(MessageType messageType, T result)
        {
            MessageType = messageType;
            Result = result;
            IsRequest = true;
        }

        public PacketResult(MessageType messageType, T result, int responseCode)
        {
            MessageType = messageType;
            Result = result;
            ResponseCode = responseCode;
            IsRequest = false;
        }

        /// <summary>
        /// The non-generic interface view returns the same payload, boxed when T is a value type.
        /// </summary>
        object IPacketResult.Result
        {
            get { return Result; }
        }
    }
}
