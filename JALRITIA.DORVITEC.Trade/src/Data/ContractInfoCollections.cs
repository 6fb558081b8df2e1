/*
 * Stores trading contracts in one flat list and in a map from exchange ID to contract ID to
 * contract, and every access runs under one lock. Init merges batches into both collections,
 * SetExchangeInfos attaches exchange data to tradable contracts, and the indexers and Look methods
 * read the data.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 交易合约
    /// </summary>
    public class ContractInfoCollections
    {
        public ContractInfoCollections()
        {
            contracts = new List<ContractInfo>();
            idMap = new Dictionary<string, Dictionary<string, ContractInfo>>();
        }

        internal void Init(ContractInfo[] data)
        {
            lock (locker)
            {
                foreach (ContractInfo info in data)
                {
                    Dictionary<string, ContractInfo> contractMap;
                    if (idMap.TryGetValue(info.ExchangeId, out contractMap))
                    {
                        ContractInfo old;
                        // A known exchange/contract pair keeps its existing instance. The incoming
                        // object is only handed to CopyTo and is not stored, so the list holds one
                        // entry per ID pair.
                        if (contractMap.TryGetValue(info.ContractId, out old))
                        {
                            info.CopyTo(old);
                        }
                        else
                        {
                            contractMap[info.ContractId] = info;
                            contracts.Add(info);
                        }
                    }
                    else
                    {
                        contractMap = new Dictionary<string, ContractInfo>();
                        idMap[info.ExchangeId] = contractMap;
                        contractMap[info.ContractId] = info;
                        contracts.Add(info);
                    }
                }
            }
        }

        internal void Clear()
        {
            lock (locker)
            {
                contracts.Clear();
                idMap.Clear();
            }
        }

        /// <summary>
        /// 获得指定交易合约
        /// </summary>
        /// <param name="exchangeId">交易所ID</param>
        /// <param name="contractId">合约ID</param>
        public ContractInfo this[string exchangeId, string contractId]
        {
            get
            {
                lock (locker)
                {
                    Dictionary<string, ContractInfo> contractMap;
                    // Returns null when either the exchange or the contract ID is unknown.
                    if (idMap.TryGetValue(exchangeId, out contractMap))
                    {
                        ContractInfo info;
                        contractMap.TryGetValue(contractId, out info);
                        return info;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// 获取指定交易所有效的交易合约
        /// </summary>
        /// <param name="exchangeId">交易所ID</param>
        public ContractInfo[] this[string exchangeId]
        {
            get
            {
                lock (locker)
                {
                    Dictionary<string, ContractInfo> contractMap;
                    if (idMap.TryGetValue(exchangeId, out contractMap))
                    {
                        List<ContractInfo> list = new List<ContractInfo>();
                        foreach (ContractInfo info in contractMap.Values)
                        {
                            // Only contracts that are valid and have Normal status qualify. An
                            // unknown exchange gives null, and a known exchange with no qualifying
                            // contracts gives an empty array.
                            if (info.IsValid && info.Status == ContractStatus.Normal)
                                list.Add(info);
                        }
                        return list.ToArray();
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// 设置交易所信息
        /// </summary>
        internal void SetExchangeInfos(ExchangeInfo[] infos)
        {
            lock (locker)
            {
                foreach (ExchangeInfo info in infos)
                {
                    // The indexer takes the same lock again, which Monitor allows on the same
                    // thread. As a result, only valid, Normal contracts receive the exchange info.
                    ContractInfo[] contracts = this[info.ExchangeId];
                    if (contracts != null)
                    {
                        foreach (ContractInfo contract in contracts)
                        {
                            contract.ExchangeInfo = info;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 以安全方式读取合约属性。
        /// </summary>
        /// <param name="action">只读委托。</param>
        public void Look(Action<ContractInfoCollections> action)
        {
            // The delegate runs while the lock is held, so other callers wait until it returns.
            lock(locker)
                action(this);
        }

        /// <summary>
        /// 以安全方式读取所有交易合约。
        /// </summary>
        /// <param name="action">只读委托。</param>
        public void Look(Action<ICollection<ContractInfo>> action)
        {
            // Passes the live internal list, not a copy, so it is meant to be read only inside the
            // delegate.
            lock (locker)
                action(contracts);
        }

        /// <summary>
        /// 包含所有交易合约的列表。
        /// </summary>
        List<ContractInfo> contracts;
        /// <summary>
        /// 交易所ID 对 合约dic的列表 映射
        /// </summary>
        Dictionary<string, Dictionary<string, ContractInfo>> idMap;
        /// <summary>
        /// 运行锁。
        /// </summary>
        object locker = new object();

    }
}
