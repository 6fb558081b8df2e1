/*
 * Keeps floating profit and loss per contract, grouped by settlement currency, and folds it into
 * one balance per currency according to each contract's offset and clearing configuration. InitAdd
 * stores each ContractBalance node both in its currency's list and under an exchange/contract key.
 * AddPositionDetail updates a contract through that key, and Balance walks the currency's list.
 * Apart from the constructor and InitAdd, every method holds the same lock.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 账户盈亏缓存
    /// </summary>
    internal class AccountBalanceCache
    {
        public AccountBalanceCache()
        {
            curBalances = new Dictionary<string, LinkedList<ContractBalance>>();
            contractBalances = new Dictionary<string, LinkedListNode<ContractBalance>>();
        }

        /// <summary>
        /// The currency list is created on first use. A contract must be added here before
        /// AddPositionDetail reaches it, or the key lookup throws KeyNotFoundException.
        /// </summary>
        public void InitAdd(string curId, ContractInfo info, BalanceConfig config)
        {
            LinkedList<ContractBalance> list;
            if (!curBalances.TryGetValue(curId, out list))
            {
                list = new LinkedList<ContractBalance>();
                curBalances[curId] = list;
            }
            contractBalances[ContractBalance.GetKey(info.ExchangeId, info.ContractId)] = list.AddLast(new ContractBalance(info, config));
        }

        public void Clear()
        {
            lock (locker)
            {
                curBalances.Clear();
                contractBalances.Clear();
            }
        }

        public void AddPositionDetail(PositionDetail detail)
        {
            lock (locker)
            {
                ContractBalance contractBalance = contractBalances[ContractBalance.GetKey(detail.ExchangeId, detail.ContractId)].Value;
                contractBalance.AddPositionDetail(detail);
            }
        }

        /// <summary>
        /// The callback runs under the lock, once for each currency registered through InitAdd.
        /// </summary>
        public void Foreach(Action<string> CurIds)
        {
            lock (locker)
            {
                foreach (string curId in curBalances.Keys)
                {
                    CurIds(curId);
                }
            }
        }

        /// <summary>
        /// 算结算盈亏（根据结算算法）
        /// </summary>
        public void Balance(string curId, out long balance, out long absoluteBalance)
        {
            lock (locker)
            {
                absoluteBalance = 0;
                var dict = new Dictionary<string, _Balance>();
                foreach (var contractBalance in curBalances[curId])
                {
                    // absoluteBalance is the plain sum of every contract's profit and loss,
                    // whatever the offset rules say.
                    absoluteBalance += contractBalance.Negative + contractBalance.Positive;
                    string key = null;
                    // The offset type chooses the group: per contract, per goods, per exchange, or
                    // one shared group for all Negative-type contracts. Any other value leaves key
                    // null, so the contract counts only toward absoluteBalance.
                    switch (contractBalance.BalanceConfig.OffsetType)
                    {
                        case BalanceOffsetType.Contract:
                            key = _Balance.Key(contractBalance.ContractInfo.ExchangeId, contractBalance.ContractInfo.GoodsId, contractBalance.ContractInfo.ContractId);
                            break;
                        case BalanceOffsetType.Goods:
                            key = _Balance.Key(contractBalance.ContractInfo.ExchangeId, contractBalance.ContractInfo.GoodsId, null);
                            break;
                        case BalanceOffsetType.Negative:
                            key = _Balance.Key(null, null, null);
                            break;
                        case BalanceOffsetType.Exchange:
                            key = _Balance.Key(contractBalance.ContractInfo.ExchangeId, null, null);
                            break;
                    }
                    if (key != null)
                    {
                        _Balance _balance;
                        if (!dict.TryGetValue(key, out _balance))
                        {
                            // A group keeps the configuration of the first contract that created
                            // it, and the switch below applies that configuration to every later
                            // member.
                            _balance = new _Balance() { BalanceConfig = contractBalance.BalanceConfig };
                            dict[key] = _balance;
                        }
                        // Negative groups collect only losses; the other groups net profit against
                        // loss.
                        switch (_balance.BalanceConfig.OffsetType)
                        {
                            case BalanceOffsetType.Contract:
                            case BalanceOffsetType.Goods:
                                _balance.Balance += contractBalance.Positive + contractBalance.Negative;
                                break;
                            case BalanceOffsetType.Negative:
                                _balance.Balance += contractBalance.Negative;
                                break;
                            case BalanceOffsetType.Exchange:
                                _balance.Balance += contractBalance.Positive + contractBalance.Negative;
                                break;
                        }
                    }
                }

                balance = 0;
                foreach (_Balance value in dict.Values)
                {
                    // Example: a Goods group holding Positive 100 and Negative -150 totals -50,
                    // and with ClearingType Negative it adds -50. With a profit of 200 instead,
                    // the group's +50 adds nothing.
                    switch (value.BalanceConfig.ClearingType)
                    {
                        case BalanceClearingType.All:
                            balance += value.Balance;
                            break;
                        case BalanceClearingType.Negative:
                            if (value.Balance < 0)
                                balance += value.Balance;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 结算账户
        /// </summary>
        class _Balance
        {
            /// <summary>
            /// 盈亏算法配置
            /// </summary>
            public BalanceConfig BalanceConfig { get; set; }
            /// <summary>
            /// 盈亏
            /// </summary>
            public long Balance { get; set; }

            public static string Key(string exchangeId, string goodsId, string contractId)
            {
                // Null parts become empty strings joined by '\0', so the goods, exchange and
                // shared keys differ from one another.
                return ((exchangeId ?? string.Empty) + '\0' + (goodsId ?? string.Empty) + '\0' + (contractId ?? string.Empty));
            }
        }

        Dictionary<string, LinkedList<ContractBalance>> curBalances;
        Dictionary<string, LinkedListNode<ContractBalance>> contractBalances;
        object locker = new object();
    }

    /// <summary>
    /// 合约的盈亏记录
    /// </summary>
    internal class ContractBalance
    {
        public ContractBalance(ContractInfo info, BalanceConfig config)
        {
            this.ContractInfo = info;
            this.BalanceConfig = config;
        }

        /// <summary>
        /// 合约信息
        /// </summary>
        public ContractInfo ContractInfo { get; private set; }
        /// <summary>
        /// 盈亏算法配置
        /// </summary>
        public BalanceConfig BalanceConfig { get; private set; }
        /// <summary>
        /// 持仓盈
        /// </summary>
        public long Positive { get; private set; }
        /// <summary>
        /// 持仓亏
        /// </summary>
        public long Negative { get; private set; }

        public void AddPositionDetail(PositionDetail detail)
        {
            // Only details with DepositWay set, or contracts configured as receipts, count. The
            // detail's previous balance is removed from its side and the new balance is added, so
            // repeated updates don't pile up. Example: LastBalance 30 then Balance -20 gives
            // Positive -30 and Negative -20; zero lands in Negative with no effect.
            if (detail.DepositWay || BalanceConfig.IsReceipt)
            {
                long lastBalance = detail.LastBalance;
                long balance = detail.Balance;
                if (lastBalance > 0)
                    this.Positive -= lastBalance;
                else
                    this.Negative -= lastBalance;
                if (balance > 0)
                    this.Positive += balance;
                else
                    this.Negative += balance;
            }
        }

        public static string GetKey(string exchangeId, string contractId)
        {
            return (exchangeId + '\0' + contractId);
        }
    }
}
