/*
 * Keeps currency records keyed by currency id, with every operation holding one lock on the
 * dictionary so internal loading and clearing never interleave with public lookups. Init merges an
 * array into the map, Look runs a caller's action while holding that lock, and the indexer returns
 * the matching record or the default value when the id is absent.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 币种信息集合
    /// </summary>
    public class CurrencyInfoCollections
    {
        private Dictionary<String, CurrencyInfo> curMap;

        public CurrencyInfoCollections()
        {
            curMap = new Dictionary<string, CurrencyInfo>();
        }

        internal void Init(CurrencyInfo[] infos)
        {
            lock (curMap)
            {
                foreach (CurrencyInfo info in infos)
                {
                    // Indexer assignment rather than Add, so a repeated CurId keeps the later
                    // record, and ids not in the array keep their earlier entries.
                    curMap[info.CurId] = info;
                }
            }
        }

        internal void Clear()
        {
            lock (curMap)
            {
                curMap.Clear();
            }
        }
        /// <summary>
        /// 查看
        /// </summary>
        /// <param name="action"></param>
        public void Look(Action<CurrencyInfoCollections> action)
        {
            lock (curMap)
            {
                // The lock is reentrant, so the action can use the indexer on the same thread
                // without deadlocking.
                action(this);
            }
        }
        /// <summary>
        /// 取值
        /// </summary>
        /// <param name="curId"></param>
        /// <returns></returns>
        public CurrencyInfo this[String curId]
        {
            get
            {
                CurrencyInfo ret;
                lock (curMap)
                {
                    curMap.TryGetValue(curId, out ret);
                }
                return ret;
            }
        }
    }
}
