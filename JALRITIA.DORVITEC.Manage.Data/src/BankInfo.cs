/*
 * Holds one bank's identity and contact details; every setter is internal, so only code in this
 * assembly can fill them, and the bank displays itself by name.
 */
namespace JALRITIA.DORVITEC.Manage.Data
{
    public class BankInfo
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

        public string Address
        {
            get;
            internal set;
        }

        public string WebSite
        {
            get;
            internal set;
        }

        public string Phone
        {
            get;
            internal set;
        }

        public string Contactor
        {
            get;
            internal set;
        }

        public string ContactorPhone
        {
            get;
            internal set;
        }

        public string Remark
        {
            get;
            internal set;
        }

        /// <summary>
        /// Returns Name when it has text; a null or empty Name comes back as an empty string, so
        /// display code never receives null.
        /// </summary>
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
