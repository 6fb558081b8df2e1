using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 合约当前保证金变更步骤
    /// </summary>
    public class DepositChangeSeqCollections
    {
        private Dictionary<string, int> seqMap = new Dictionary<string, int>();

        private static string Key(string exchangeId, string contractId)
        {
            return exchangeId + "\0" + contractId;
        }

        internal void Init(DepositChangeSeq[] infos)
        {
            lock (seqMap)
            {
                foreach (DepositChangeSeq info in infos)
                {
                    seqMap[Key(info.ExchangeId, info.ContractId)] = info.Seq;
                }
            }
        }

        internal void Clear()
        {
            lock (seqMap)
            {
                seqMap.Clear();
            }
        }

        /// <summary>
        /// The step of the contract, or null when it has none.
        /// </summary>
        public int? this[string exchangeId, string contractId]
        {
            get
            {
                int ret;
                lock (seqMap)
                {
                    return seqMap.TryGetValue(Key(exchangeId, contractId), out ret) ? ret : (int?)null;
                }
            }
        }
    }
}
