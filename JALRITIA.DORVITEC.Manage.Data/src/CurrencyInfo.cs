/*
 * Carries a currency's id, name, unit, abbreviations and nation as values only this assembly can
 * set, and shows itself by name.
 */
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class CurrencyInfo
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

        public string Unit
        {
            get;
            internal set;
        }

        public string Ab
        {
            get;
            internal set;
        }
        
        public string Nation
        {
            get;
            internal set;
        }

        public string NationAb
        {
            get;
            internal set;
        }

        /// <summary>
        /// Yields Name, or an empty string when Name is null or empty, so an unnamed currency
        /// prints as blank rather than null.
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
