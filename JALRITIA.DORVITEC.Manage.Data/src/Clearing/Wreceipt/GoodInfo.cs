/*
 * Holds an identifier string and a name string, both set once by the constructor and read-only to
 * other code through private setters.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class GoodInfo
    {
        public string ID
        {
            get;
            private set;
        }

        public string NAME
        {
            get;
            private set;
        }
        public GoodInfo(string id, string name)
        {
            this.ID = id;
            this.NAME = name;
        }
    }
}
