/*
 * Pairs a string id with a display name settable only in this assembly; ToString gives the name,
 * or an empty string when it is null or empty.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class FundInoutType
    {
        public string Id
        {
            get;
            internal set;
        }

        public string Name
        {
            get;
            internal set;
        }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Name))
            {
                return Name;
            }
            return string.Empty;
        }
    }
}
