/*
 * Implements ConnectionInitCreater by returning the given session id array unchanged.
 */
namespace JALRITIA.Net
{
    class DefaultConnectionInitCreater : ConnectionInitCreater
    {
        public byte[] Create(byte[] sessionId)
        {
            return sessionId;
        }
    }
}
