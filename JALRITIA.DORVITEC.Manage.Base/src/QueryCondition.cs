using System;

namespace JALRITIA.DORVITEC.Manage.Base {
    /// <summary>
    /// Plain holder of query values with no validation; every string property stays null until it
    /// is set.
    /// </summary>
    public class QueryCondition {

        public string LoginId {
            get;
            set;
        }

        public String LoginName {
            get;
            set;
        }

        public string Type {
            get;
            set;
        }

        public string Status {
            get;
            set;
        }

        /// <summary>
        /// Defaults to 0; negative values are accepted as is.
        /// </summary>
        public int Start {
            get;
            set;
        }

        /// <summary>
        /// Also defaults to 0 and is not range-checked here.
        /// </summary>
        public int Limit {
            get;
            set;
        }
    }
}
