/*
 * Declares a contract for a source of long values read through Next.
 */
namespace JALRITIA.Net
{
    public interface ISequence
    {
        long Next { get; }
    }
}
