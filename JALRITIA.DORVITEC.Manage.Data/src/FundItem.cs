/*
 * Describes a fund item by numeric ID, name, remark and a CanChoose flag, all set only inside this
 * assembly.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class FundItem
    {
        public long ID
        {
            get;
            internal set;
        }

        public string Name
        {
            get;
            internal set;
        }

        public string Remark
        {
            get;
            internal set;
        }

        public bool CanChoose
        {
            get;
            internal set;
        }

        /// <summary>
        /// Shows Name, or an empty string for a null or empty name.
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
