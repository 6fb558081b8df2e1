using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 各交易所当前交易日, exchange id to open day.
    /// </summary>
    public class CurrentTradeDayCollections
    {
        private Dictionary<string, string> dayMap = new Dictionary<string, string>();

        internal void Init(Dictionary<string, string> infos)
        {
            lock (dayMap)
            {
                foreach (var info in infos)
                {
                    dayMap[info.Key] = info.Value;
                }
            }
        }

        internal void Clear()
        {
            lock (dayMap)
            {
                dayMap.Clear();
            }
        }

        public string this[string exchangeId]
        {
            get
            {
                string ret;
                lock (dayMap)
                {
                    dayMap.TryGetValue(exchangeId ?? string.Empty, out ret);
                }
                return ret;
            }
        }
    }
}
