/*
 * Holds an operator's numeric id, account and name, readable anywhere but settable only inside
 * this assembly; it has no ToString override.
 */
namespace JALRITIA.DORVITEC.Manage.Data
{
    public class OperatorInfo
    {
        public long Id
        {
            get;
            internal set;
        }

        public string Account
        {
            get;
            internal set;
        }
        
        public string Name
        {
            get;
            internal set;
        }
    }
}
