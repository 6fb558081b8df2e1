/*
 * Holds a goods id, name and ParentId as strings, readable anywhere but settable only within this
 * assembly.
 */
namespace JALRITIA.DORVITEC.Manage.Data
{
    public class GoodsInfo
    {
        public string GoodsId
        {
            get;
            internal set;
        }

        public string GoodsName
        {
            get;
            internal set;
        }

        public string ParentId
        {
            get;
            internal set;
        }
    }
}
