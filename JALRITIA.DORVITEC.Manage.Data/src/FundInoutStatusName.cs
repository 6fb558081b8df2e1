/*
 * Pairs a status id with its name, read-only outside this assembly, and prints as the name or an
 * empty string when the name is null or empty.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class FundInoutStatusName
    {
        public long Id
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
