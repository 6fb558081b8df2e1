/*
 * Carries an exchange's id, name, clearing flag, currency and time ids and contact details, all
 * settable only inside this assembly, and displays itself by name.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// All eleven properties have public getters and internal setters, so code outside this
    /// assembly can read an exchange but never change it.
    /// </summary>
    public class ExchangeInfo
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

        public bool IsNeedClearing
        {
            get;
            internal set;
        }

        public string CurId
        {
            get;
            internal set;
        }

        public long TimeId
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
        /// Name when non-empty, else an empty string, so an unnamed exchange prints blank rather
        /// than null.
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
