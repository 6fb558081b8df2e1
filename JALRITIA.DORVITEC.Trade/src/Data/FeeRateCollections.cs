using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 手续费率集合: rate id to the fee of each item.
    /// </summary>
    public class FeeRateCollections
    {
        private Dictionary<long, Dictionary<ItemId, FeeRate>> rateMap = new Dictionary<long, Dictionary<ItemId, FeeRate>>();

        internal void Init(Dictionary<long, Dictionary<ItemId, FeeRate>> infos)
        {
            lock (rateMap)
            {
                foreach (var info in infos)
                {
                    rateMap[info.Key] = info.Value;
                }
            }
        }

        internal void Clear()
        {
            lock (rateMap)
            {
                rateMap.Clear();
            }
        }

        /// <summary>
        /// The fees of a rate id, or null when it is unknown.
        /// </summary>
        public Dictionary<ItemId, FeeRate> this[long id]
        {
            get
            {
                Dictionary<ItemId, FeeRate> ret;
                lock (rateMap)
                {
                    rateMap.TryGetValue(id, out ret);
                }
                return ret;
            }
        }
    }
}
