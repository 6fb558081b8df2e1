/*
 * Keeps DepositRate objects in a two-level lookup, first by a long id and then by an int sequence
 * number. Init merges in whole inner maps, Clear empties everything, and the indexer and Count
 * read it. Every access goes through the same lock.
 */
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    class DepositRateCollections
    {
        private Dictionary<long, Dictionary<int, DepositRate>> idMap = null;
        private object locker = new object();

        /// <summary>
        /// 初始化实例.
        /// </summary>
        public DepositRateCollections()
        {
            this.idMap = new Dictionary<long, Dictionary<int, DepositRate>>();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="data"></param>
        public void Init(Dictionary<long, Dictionary<int, DepositRate>> data)
        {
            lock (this.locker)
            {
                foreach (var item in data)
                {
                    // Each id present in data gets the caller's inner dictionary by reference,
                    // replacing the old one; ids absent from data keep their existing entries.
                    this.idMap.Remove(item.Key);
                    this.idMap[item.Key] = item.Value;
                }
            }
        }

        public void Clear()
        {
            lock (this.locker)
            {
                this.idMap.Clear();
            }
        }

        /// <summary>
        /// Returns null when either the id or the sequence number is not present.
        /// </summary>
        public DepositRate this[long id, int seq]
        {
            get
            {
                Dictionary<int, DepositRate> dic;
                lock (this.locker)
                    if (this.idMap.TryGetValue(id, out dic))
                    {
                        DepositRate level = null;
                        dic.TryGetValue(seq, out level);
                        return level;
                    }
                    else
                        return null;
            }
        }

        /// <summary>
        /// Unlike the indexer, an id that Init never loaded throws KeyNotFoundException, so callers
        /// must pass a loaded id.
        /// </summary>
        public int Count(long id)
        {
            lock (this.locker)
                return this.idMap[id].Count;
        }
    }
}
