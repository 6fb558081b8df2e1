using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 持仓明细集合, keyed by detail sequence, direction and deposit way, grouped by client with
    /// the newest first. Every change raises Changed with the detail. The "today" flags handed
    /// back by the On* methods tell whether the detail is a today position, so callers can split
    /// their totals into the today share.
    /// </summary>
    public class PositionDetailCollections
    {
        private object locker = new object();
        private Dictionary<string, LinkedListNode<PositionDetail>> keyMap = new Dictionary<string, LinkedListNode<PositionDetail>>();
        private Dictionary<string, LinkedList<PositionDetail>> clientMap = new Dictionary<string, LinkedList<PositionDetail>>();

        public event EventHandler<DataEventArgs<PositionDetail>> Changed;

        private static string Key(string detailSeq, bool buyDirection, bool depositWay)
        {
            return detailSeq + "\0" + buyDirection + "\0" + depositWay;
        }

        private void Add0(PositionDetail info)
        {
            LinkedList<PositionDetail> list;
            if (!clientMap.TryGetValue(info.ClientId, out list))
            {
                list = new LinkedList<PositionDetail>();
                clientMap[info.ClientId] = list;
            }
            keyMap[Key(info.DetailSeq, info.BuyDirection, info.DepositWay)] = list.AddFirst(info);
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown detail, as the callers dereference the result.
        /// </summary>
        private PositionDetail Get(string detailSeq, bool buyDirection, bool depositWay)
        {
            return keyMap[Key(detailSeq, buyDirection, depositWay)].Value;
        }

        private void FireChanged(PositionDetail info)
        {
            if (Changed != null)
                Changed(this, new DataEventArgs<PositionDetail>(info));
        }

        internal void Init(PositionDetail[] infos)
        {
            lock (locker)
            {
                foreach (PositionDetail info in infos)
                    Add0(info);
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

        public void Look(Action<PositionDetailCollections> action)
        {
            lock (locker)
                action(this);
        }

        /// <summary>
        /// 查看客户持仓明细; a null client sees every detail, an unknown one an empty list.
        /// </summary>
        public void Look(string clientId, Action<ICollection<PositionDetail>> action)
        {
            lock (locker)
            {
                LinkedList<PositionDetail> list;
                if (clientId == null)
                {
                    var all = new List<PositionDetail>();
                    foreach (var node in keyMap.Values)
                        all.Add(node.Value);
                    action(all);
                }
                else if (clientMap.TryGetValue(clientId, out list))
                    action(list);
                else
                    action(new LinkedList<PositionDetail>());
            }
        }

        /// <summary>
        /// 结算价变化: revalues every detail of the contract and hands each to the action.
        /// </summary>
        internal void OnBalancePriceChanged(string exchangeId, string contractId, long balancePrice, double exchangeRate, Action<PositionDetail> action)
        {
            lock (locker)
            {
                foreach (var list in clientMap.Values)
                {
                    foreach (PositionDetail info in list)
                    {
                        if (info.ExchangeId == exchangeId && info.ContractId == contractId)
                        {
                            info.OnBalancePriceChanged(balancePrice, exchangeRate);
                            action(info);
                            FireChanged(info);
                        }
                    }
                }
            }
        }

        internal void OnOpenDealed(PositionDetail info)
        {
            lock (locker)
            {
                Add0(info);
                FireChanged(info);
            }
        }

        /// <summary>
        /// 平仓成交: the closed quantity leaves the detail.
        /// </summary>
        internal PositionDetail OnCloseDeal(string detailSeq, bool buyDirection, bool depositWay, long price, long qtt, out bool todayPosition)
        {
            lock (locker)
            {
                PositionDetail info = Get(detailSeq, buyDirection, depositWay);
                info.PositionQtt -= qtt;
                todayPosition = info.TodayPosition;
                FireChanged(info);
                return info;
            }
        }

        /// <summary>
        /// 交割申报: qtt (negative when applying) moves between the held and the delivery-frozen
        /// quantity.
        /// </summary>
        internal void OnDeliveryApply(string detailSeq, bool buyDirection, bool depositWay, long qtt, out bool todayPosition)
        {
            lock (locker)
            {
                PositionDetail info = Get(detailSeq, buyDirection, depositWay);
                info.PositionQtt += qtt;
                info.FrzDelivery -= qtt;
                todayPosition = info.TodayPosition;
                FireChanged(info);
            }
        }

        /// <summary>
        /// 交割完成/违约: the delivered quantity (negative) leaves the delivery freeze.
        /// </summary>
        internal void OnDeliveryOver(string detailSeq, bool buyDirection, bool depositWay, long qtt, out bool todayPosition)
        {
            lock (locker)
            {
                PositionDetail info = Get(detailSeq, buyDirection, depositWay);
                info.FrzDelivery += qtt;
                todayPosition = info.TodayPosition;
                FireChanged(info);
            }
        }

        /// <summary>
        /// 交割状态变化: qtt (negative for a delivery, positive for a rollback) changes the
        /// delivery freeze for an early delivery and the held quantity otherwise. deposit and cost
        /// are the deposit and the position-price cost of that quantity.
        /// </summary>
        internal PositionDetail OnDeliveryStateChanged(bool rollback, bool ahead, string detailSeq, bool buyDirection, bool depositWay, long qtt, out bool todayPosition, out long deposit, out long cost)
        {
            lock (locker)
            {
                PositionDetail info = Get(detailSeq, buyDirection, depositWay);
                if (ahead)
                    info.FrzDelivery += qtt;
                else
                    info.PositionQtt += qtt;
                todayPosition = info.TodayPosition;
                deposit = info.Deposit(Math.Abs(qtt));
                cost = Math.Abs(qtt) * info.PositionPrice;
                FireChanged(info);
                return info;
            }
        }

        /// <summary>
        /// 风控冻结/解冻: a negative qtt freezes, a positive one releases.
        /// </summary>
        internal void OnFrzOrUn(string detailSeq, bool buyDirection, bool depositWay, long qtt)
        {
            lock (locker)
            {
                PositionDetail info = Get(detailSeq, buyDirection, depositWay);
                info.FrzRisk -= qtt;
                FireChanged(info);
            }
        }

        /// <summary>
        /// 保证金/收取持仓互换, the sell side only: qtt leaves the detail of the old way
        /// (deposit way when going to receipt). deposit and cost are those of the moved quantity.
        /// </summary>
        internal PositionDetail OnDepositReceiptExchange(string detailSeq, bool depositToReceipt, long qtt, out bool todayPosition, out long deposit, out long cost)
        {
            lock (locker)
            {
                PositionDetail info = Get(detailSeq, false, depositToReceipt);
                info.PositionQtt -= qtt;
                todayPosition = info.TodayPosition;
                deposit = info.DepositWay ? info.Deposit(qtt) : 0;
                cost = qtt * info.PositionPrice;
                FireChanged(info);
                return info;
            }
        }

        /// <summary>
        /// Adds the detail of the new way, or its quantity to the one already held under that
        /// key, and returns the detail kept.
        /// </summary>
        internal PositionDetail OnDepositReceiptExchange(PositionDetail info)
        {
            lock (locker)
            {
                LinkedListNode<PositionDetail> node;
                if (keyMap.TryGetValue(Key(info.DetailSeq, info.BuyDirection, info.DepositWay), out node))
                {
                    node.Value.PositionQtt += info.PositionQtt;
                    info = node.Value;
                }
                else
                {
                    Add0(info);
                }
                FireChanged(info);
                return info;
            }
        }
    }
}
