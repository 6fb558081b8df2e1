using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 市场状态集合, one state per exchange and contract. Every state added raises Changed; a
    /// state whose fuse state differs from the one held before (or is the first) also raises
    /// FuseChanged. Events are raised after the lock is released.
    /// </summary>
    public class MarketStateCollections
    {
        private Dictionary<string, MarketState> stateMap = new Dictionary<string, MarketState>();

        public event EventHandler<DataEventArgs<MarketState>> Changed;
        public event EventHandler<DataEventArgs<MarketState>> FuseChanged;

        private static string Key(string exchangeId, string contractId)
        {
            return exchangeId + "\0" + contractId;
        }

        internal void Add(MarketState[] infos)
        {
            var fused = new List<MarketState>();
            lock (stateMap)
            {
                foreach (MarketState info in infos)
                {
                    MarketState old;
                    string key = Key(info.ExchangeId, info.ContractId);
                    if (!stateMap.TryGetValue(key, out old) || !string.Equals(old.FuseState, info.FuseState))
                    {
                        fused.Add(info);
                    }
                    stateMap[key] = info;
                }
            }
            foreach (MarketState info in infos)
            {
                if (Changed != null)
                    Changed(this, new DataEventArgs<MarketState>(info));
            }
            foreach (MarketState info in fused)
            {
                if (FuseChanged != null)
                    FuseChanged(this, new DataEventArgs<MarketState>(info));
            }
        }

        internal void Clear()
        {
            lock (stateMap)
            {
                stateMap.Clear();
            }
        }

        public void Look(Action<ICollection<MarketState>> action)
        {
            lock (stateMap)
            {
                action(stateMap.Values);
            }
        }

        public MarketState this[string exchangeId, string contractId]
        {
            get
            {
                MarketState ret;
                lock (stateMap)
                {
                    stateMap.TryGetValue(Key(exchangeId, contractId), out ret);
                }
                return ret;
            }
        }
    }
}
