/*
 * A header row whose tags are ordered by a given tag list.
 */
namespace JALRITIA.Net
{
    public class DataHeader : DataRow
    {
        public DataHeader(params string[] tagOrders) : base(tagOrders)
        {
            
        }
    }
}
