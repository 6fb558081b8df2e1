/*
 * Id and name pair that the two Wreciept query converters fill, one per reply row.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Finacing
{
    public class Wreciept
    {
        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }
    }
}
