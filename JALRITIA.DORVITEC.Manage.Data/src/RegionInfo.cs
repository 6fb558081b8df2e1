/*
 * Describes one region with its id, name, postal and area codes, a ParentId and a Leaf flag, all
 * set only inside this assembly, and shows itself by RegionName.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class RegionInfo
    {
        public long RegionId
        {
            get;
            internal set;
        }

        public string RegionName
        {
            get;
            internal set;
        }

        public string PostCode
        {
            get;
            internal set;
        }

        public string AreaCode
        {
            get;
            internal set;
        }

        public long ParentId
        {
            get;
            internal set;
        }

        public bool Leaf
        {
            get;
            internal set;
        }

        /// <summary>
        /// Uses RegionName, since there is no Name property, and returns an empty string when it is
        /// null or empty.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.RegionName))
            {
                return RegionName;
            }
            return string.Empty;
        }
    }
}
