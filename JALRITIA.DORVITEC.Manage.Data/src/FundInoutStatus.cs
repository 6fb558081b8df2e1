/*
 * Describes one fund in/out status entry with its id, name, type codes, notification and transfer
 * flags and a sequence value, settable only within this assembly, and shows itself by name.
 */
using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class FundInoutStatus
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

        public string Type
        {
            get;
            internal set;
        }

        public string SubjectType
        {
            get;
            internal set;
        }

        public bool Notification
        {
            get;
            internal set;
        }

        public bool Transfer
        {
            get;
            internal set;
        }

        public long Sequence
        {
            get;
            internal set;
        }

        /// <summary>
        /// Falls back to an empty string when Name is null or empty.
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
