/*
 * Event arguments carrying a single object payload, set once at construction.
 */
using System;

namespace JALRITIA.DORVITEC.Trade.Quotation {
    public class DataEventArgs : EventArgs {
        public object Data { get; private set; }

        /// <summary>
        /// Leaves Data null.
        /// </summary>
        public DataEventArgs() : this(null) { }
        public DataEventArgs(Object data) {
            this.Data = data;
        }
    }
}
