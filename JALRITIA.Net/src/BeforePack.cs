/*
 * Declares a callback type that takes a sequence number and a message and returns a bool.
 */
namespace JALRITIA.Net
{
    public delegate bool BeforePack(long sequence, Message message);
}
