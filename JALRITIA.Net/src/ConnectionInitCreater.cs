/*
 * Declares a contract that turns a session id byte array into another byte array.
 */
namespace JALRITIA.Net
{
    public interface ConnectionInitCreater
    {
        byte[] Create(byte[] sessionId);
    }
}
