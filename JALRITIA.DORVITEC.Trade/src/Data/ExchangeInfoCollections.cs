using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 交易所集合, in the order the server sent them.
    /// </summary>
    public class ExchangeInfoCollections
    {
        private List<ExchangeInfo> exchanges = new List<ExchangeInfo>();
        private Dictionary<string, ExchangeInfo> idMap = new Dictionary<string, ExchangeInfo>();

        internal void Init(ExchangeInfo[] infos)
        {
            lock (idMap)
            {
                foreach (ExchangeInfo info in infos)
                {
                    if (idMap.ContainsKey(info.ExchangeId))
                        exchanges.Remove(idMap[info.ExchangeId]);
                    idMap[info.ExchangeId] = info;
                    exchanges.Add(info);
                }
            }
        }

        internal void Clear()
        {
            lock (idMap)
            {
                exchanges.Clear();
                idMap.Clear();
            }
        }

        /// <summary>
        /// 所有交易所; null until exchanges are loaded.
        /// </summary>
        public ExchangeInfo[] Exchanges
        {
            get
            {
                lock (idMap)
                {
                    return exchanges.Count == 0 ? null : exchanges.ToArray();
                }
            }
        }

        public ExchangeInfo this[string exchangeId]
        {
            get
            {
                ExchangeInfo ret;
                lock (idMap)
                {
                    idMap.TryGetValue(exchangeId ?? string.Empty, out ret);
                }
                return ret;
            }
        }
    }
}
