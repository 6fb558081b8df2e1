using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 持仓集合, one Position per client and contract. The per-position rules live in Position;
    /// each method here finds the position under the lock, applies the change and raises Changed
    /// with it. A change for a position that does not exist is ignored (a close ordering on it
    /// fails), except an open deal, which creates the position.
    /// </summary>
    public class PositionCollections
    {
        private object locker = new object();
        private Dictionary<string, Position> keyMap = new Dictionary<string, Position>();
        private Dictionary<string, List<Position>> clientMap = new Dictionary<string, List<Position>>();

        public event EventHandler<DataEventArgs<Position>> Changed;

        private static string Key(string clientId, string exchangeId, string contractId)
        {
            return clientId + "\0" + exchangeId + "\0" + contractId;
        }

        private Position Get(string clientId, string exchangeId, string contractId)
        {
            Position p;
            keyMap.TryGetValue(Key(clientId, exchangeId, contractId), out p);
            return p;
        }

        private Position GetOrAdd(string clientId, string clearingClientId, string exchangeId, string contractId)
        {
            Position p = Get(clientId, exchangeId, contractId);
            if (p == null)
            {
                p = new Position(clientId, clearingClientId, exchangeId, contractId);
                Add0(p);
            }
            return p;
        }

        private void Add0(Position p)
        {
            List<Position> list;
            if (!clientMap.TryGetValue(p.ClientId, out list))
            {
                list = new List<Position>();
                clientMap[p.ClientId] = list;
            }
            list.Add(p);
            keyMap[Key(p.ClientId, p.ExchangeId, p.ContractId)] = p;
        }

        private void FireChanged(Position p)
        {
            if (p != null && Changed != null)
                Changed(this, new DataEventArgs<Position>(p));
        }

        /// <summary>
        /// Runs the change on an existing position and reports it; false when there is none.
        /// </summary>
        private bool Change(string clientId, string exchangeId, string contractId, Action<Position> change)
        {
            lock (locker)
            {
                Position p = Get(clientId, exchangeId, contractId);
                if (p == null)
                    return false;
                change(p);
                FireChanged(p);
                return true;
            }
        }

        /// <summary>
        /// 持仓汇总初始化
        /// </summary>
        internal void Init(PositionSum[] infos)
        {
            lock (locker)
            {
                foreach (PositionSum info in infos)
                {
                    GetOrAdd(info.ClientId, info.ClearingClientId, info.ExchangeId, info.ContractId).InitAdd(info);
                }
            }
        }

        /// <summary>
        /// 持仓明细初始化: the details are summed into positions of their own and merged into the
        /// summed positions (Position.MergerTo checks that both agree); a detail position with no
        /// summed position is kept as it is.
        /// </summary>
        internal void Init(PositionDetail[] infos)
        {
            lock (locker)
            {
                var details = new Dictionary<string, Position>();
                var order = new List<Position>();
                foreach (PositionDetail info in infos)
                {
                    Position dp;
                    string key = Key(info.ClientId, info.ExchangeId, info.ContractId);
                    if (!details.TryGetValue(key, out dp))
                    {
                        dp = new Position(info.ClientId, info.ClearingClientId, info.ExchangeId, info.ContractId);
                        details[key] = dp;
                        order.Add(dp);
                    }
                    dp.InitAdd(info);
                }
                foreach (Position dp in order)
                {
                    Position sum = Get(dp.ClientId, dp.ExchangeId, dp.ContractId);
                    if (sum == null)
                        Add0(dp);
                    else
                        dp.MergerTo(sum);
                }
            }
        }

        internal void Clear()
        {
            lock (locker)
            {
                keyMap.Clear();
                clientMap.Clear();
            }
        }

        public Position this[string clientId, string exchangeId, string contractId]
        {
            get
            {
                lock (locker)
                {
                    return Get(clientId, exchangeId, contractId);
                }
            }
        }

        public void Look(Action<PositionCollections> action)
        {
            lock (locker)
                action(this);
        }

        /// <summary>
        /// 查看客户持仓; a null client sees every position, an unknown one an empty list.
        /// </summary>
        public void Look(string clientId, Action<ICollection<Position>> action)
        {
            lock (locker)
            {
                List<Position> list;
                if (clientId == null)
                    action(new List<Position>(keyMap.Values));
                else if (clientMap.TryGetValue(clientId, out list))
                    action(list);
                else
                    action(new List<Position>());
            }
        }

        internal void SetBalance(string clientId, string exchangeId, string contractId, BalanceCount bc)
        {
            Change(clientId, exchangeId, contractId, p => p.SetBalance(bc));
        }

        internal void OnOpenDealed(PositionDetail info)
        {
            lock (locker)
            {
                Position p = GetOrAdd(info.ClientId, info.ClearingClientId, info.ExchangeId, info.ContractId);
                p.OnOpenDealed(info);
                FireChanged(p);
            }
        }

        internal bool OnCloseOrdering(string clientId, string exchangeId, string contractId, bool buyDirection, bool depositWay, OrderType type, long qtt)
        {
            bool ok = false;
            Change(clientId, exchangeId, contractId, p => ok = p.OnCloseOrdering(buyDirection, depositWay, type, qtt));
            return ok;
        }

        internal void OnCloseOrderFail(string clientId, string exchangeId, string contractId, bool buyDirection, bool depositWay, OrderType type, long qtt)
        {
            Change(clientId, exchangeId, contractId, p => p.OnCloseOrderFail(buyDirection, depositWay, type, qtt));
        }

        internal void OnCloseOrderCanceled(string clientId, string exchangeId, string contractId, bool buyDirection, bool depositWay, OrderType type, long qtt)
        {
            Change(clientId, exchangeId, contractId, p => p.OnCloseOrderCanceled(buyDirection, depositWay, type, qtt));
        }

        internal void OnCloseDealToday(bool hasOrder, string clientId, string exchangeId, string contractId, bool buyDirection, bool depositWay, long qtt, long cost, long deposit, long balancePlus, long costOpen)
        {
            Change(clientId, exchangeId, contractId, p => p.OnCloseDealToday(hasOrder, buyDirection, depositWay, qtt, cost, deposit, balancePlus, costOpen));
        }

        internal void OnCloseDealDefault(bool hasOrder, string clientId, string exchangeId, string contractId, bool buyDirection, bool depositWay, long qtt, long todayQtt, long cost, long todayCost, long deposit, long todayDeposit, long balancePlus, long balancePlusToday, long costOpen, long costOpenToday)
        {
            Change(clientId, exchangeId, contractId, p => p.OnCloseDealDefault(hasOrder, buyDirection, depositWay, qtt, todayQtt, cost, todayCost, deposit, todayDeposit, balancePlus, balancePlusToday, costOpen, costOpenToday));
        }

        internal void OnFrzOrUn(string clientId, string exchangeId, string contractId, bool buyDirection, bool depositWay, bool todayPosition, long qtt)
        {
            Change(clientId, exchangeId, contractId, p => p.OnFrzOrUn(buyDirection, depositWay, todayPosition, qtt));
        }

        internal void OnDeliveryApply(string clientId, string exchangeId, string contractId, bool buyDirection, long qtt, long todayQtt)
        {
            Change(clientId, exchangeId, contractId, p => p.OnDeliveryApply(buyDirection, qtt, todayQtt));
        }

        internal void OnDeliveryOver(string clientId, string exchangeId, string contractId, bool buyDirection, long qtt, long todayQtt)
        {
            Change(clientId, exchangeId, contractId, p => p.OnDeliveryOver(buyDirection, qtt, todayQtt));
        }

        internal void OnDeliveryStateChanged(bool rollback, bool ahead, string clientId, string exchangeId, string contractId, bool buyDirection, long qtt, long todayQtt, long deposit, long depositToday, long cost, long costToday, long balancePlus, long balancePlusToday, long costOpen, long costOpenToday)
        {
            Change(clientId, exchangeId, contractId, p => p.OnDeliveryStateChanged(rollback, ahead, buyDirection, qtt, todayQtt, deposit, depositToday, cost, costToday, balancePlus, balancePlusToday, costOpen, costOpenToday));
        }

        internal void OnDepositReceiptExchange(string clientId, string exchangeId, string contractId, bool depositToReceipt, long qtt, long todayQtt, long deposit, long depositToday, long cost, long costToday, long costOpen, long costOpenToday)
        {
            Change(clientId, exchangeId, contractId, p => p.OnDepositReceiptExchange(depositToReceipt, qtt, todayQtt, deposit, depositToday, cost, costToday, costOpen, costOpenToday));
        }
    }
}
