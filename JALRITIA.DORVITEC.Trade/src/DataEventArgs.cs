/*
 * Event arguments carrying one untyped payload, fixed at construction and read-only afterwards.
 */
using System;

namespace JALRITIA.DORVITEC.Trade
{
    public class DataEventArgs : EventArgs
    {
        public object Data { get; private set; }

        /// <summary>
        /// Chains to the other constructor, so Data stays null.
        /// </summary>
        public DataEventArgs()
            : this(null)
        { }

        public DataEventArgs(object data)
        {
            Data = data;
        }
    }
}
