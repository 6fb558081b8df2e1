/*
 * Keeps the in-memory set of orders, indexed both by order key and by client, and turns trading
 * responses and bulletins into order state changes followed by events. Each order sits as a node
 * in its client's linked list, and orderIdMap points at that same node, so an order can be found
 * by key and unlinked from its client list without a search. A pending order is keyed by Seqeunce
 * until a successful order response rekeys it to the OrderId it was assigned. Every public and
 * internal entry point takes locker, and events are raised while that lock is still held, so
 * handlers run on the calling thread inside the lock.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 订单信息集合
    /// </summary>
    public class OrderInfoCollections
    {
        /// <summary>
        /// Maps OrderId, or Seqeunce while OrderId is still null, to the order's node inside its
        /// client list in clientMap.
        /// </summary>
        Dictionary<string, LinkedListNode<OrderInfo>> orderIdMap;
        /// <summary>
        /// Per-client order lists with the newest additions first; a list is created on first use
        /// and is not removed when it becomes empty.
        /// </summary>
        Dictionary<string, LinkedList<OrderInfo>> clientMap;
        /// <summary>
        /// 订单信息正在下单
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> Ordering;
        /// <summary>
        /// 订单信息下单失败
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> OrderFailed;
        /// <summary>
        /// 订单信息已下单
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> Ordered;
        /// <summary>
        /// 订单下单避回报
        /// </summary>
        public event EventHandler<DataEventArgs<OrderResponse[]>> OrderResponsed;
        /// <summary>
        /// 订单信息正在下撤单
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo[]>> Canceling;
        /// <summary>
        /// 订单信息撤单失败
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> CancelFailed;
        /// <summary>
        /// 订单信息已撤单
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> Canceled;
        /// <summary>
        /// 订单撤单避回报
        /// </summary>
        public event EventHandler<DataEventArgs<CancelOrderResponse[]>> CancelResponsed;
        /// <summary>
        /// 订部撤单通知
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> OrderCancelBulletin;
        /// <summary>
        /// 订部成交通知
        /// </summary>
        public event EventHandler<DataEventArgs<OrderInfo>> OrderDealBulletin;
        /// <summary>
        /// Guards both maps; a Monitor lock is reentrant, so methods already holding it may still
        /// call the locking indexer.
        /// </summary>
        object locker = new object();
        /// <summary>
        /// 创建订单信息集合
        /// </summary>
        public OrderInfoCollections()
        {
            this.orderIdMap = new Dictionary<string, LinkedListNode<OrderInfo>>();
            this.clientMap = new Dictionary<string, LinkedList<OrderInfo>>();
        }
        /// <summary>
        /// Callers must hold locker. Adding a second order under a key already present repoints
        /// orderIdMap to the new node, while the earlier node stays in the client's list.
        /// </summary>
        void Add0(OrderInfo info)
        {
            LinkedList<OrderInfo> list;
            if (!this.clientMap.TryGetValue(info.ClientId, out list))
            {
                list = new LinkedList<OrderInfo>();
                this.clientMap[info.ClientId] = list;
            }
            // The key falls back to Seqeunce because an order built for placing has no OrderId
            // until the order response assigns one.
            this.orderIdMap[info.OrderId ?? info.Seqeunce] = list.AddFirst(info);
        }
        /// <summary>
        /// 获取指定订单
        /// </summary>
        /// <param name="id">委托号</param>
        /// <returns></returns>
        public OrderInfo this[string id]
        {
            get
            {
                LinkedListNode<OrderInfo> node;
                // Returns null for an unknown key instead of throwing.
                lock(this.locker)
                    return this.orderIdMap.TryGetValue(id, out node) ? node.Value : null;
            }
        }
        internal void Init(OrderInfo[] infos)
        {
            // Sorting ascending by OrderId before each AddFirst leaves every client list in
            // descending order: ids A1, A2, A3 are added in that order and end up as A3, A2, A1.
            // Existing entries are kept, not cleared first.
            Array.Sort(infos, (order1, order2) =>
            {
                return order1.OrderId.CompareTo(order2.OrderId);
            });
            lock (this.locker)
            {
                foreach (var info in infos)
                    this.Add0(info);
            }
        }
        /// <summary>
        /// Callers must hold locker. Unlinks the node from its client list and drops the key,
        /// returning the removed order, or null when the key is absent.
        /// </summary>
        OrderInfo Remove0(string id)
        {
            LinkedListNode<OrderInfo> node;
            if (this.orderIdMap.TryGetValue(id, out node))
            {
                LinkedList<OrderInfo> list;
                if (this.clientMap.TryGetValue(node.Value.ClientId, out list))
                    list.Remove(node);
                this.orderIdMap.Remove(id);
                return node.Value;
            }
            return null;
        }
        /// <summary>
        /// 清理失效委托
        /// </summary>
        public void ClearInvaid()
        {
            lock (this.locker)
            {
                foreach (var kv in this.clientMap)
                {
                    for (var node = kv.Value.First; node != null; )
                    {
                        // next is read before the current node may be unlinked, because
                        // LinkedList.Remove detaches the node and its Next then becomes null.
                        var next = node.Next;
                        // Only Canceled and Dealed orders are dropped; WaitCancel, Canceling,
                        // PartDeal and the other states stay. Client lists may be left empty but
                        // remain in clientMap.
                        if (node.Value.State == OrderState.Canceled || node.Value.State == OrderState.Dealed)
                        {
                            // The map entry is removed by OrderId, the key an order carries once
                            // its order response has succeeded.
                            this.orderIdMap.Remove(node.Value.OrderId);
                            kv.Value.Remove(node);
                        }
                        node = next;
                    }
                }
            }
        }
        internal void Clear()
        {
            lock (this.locker)
            {
                this.orderIdMap.Clear();
                this.clientMap.Clear();
            }
        }
        /// <summary>
        /// Runs action with the lock held, so a caller can read or change the collection in several
        /// steps without other threads interleaving; the action receives the live collection.
        /// </summary>
        internal void Look(Action<OrderInfoCollections> action)
        {
            lock (this.locker)
                action(this);
        }
        /// <summary>
        /// 查看订单
        /// </summary>
        /// <param name="clientId">客户号</param>
        /// <param name="action"></param>
        public void Look(string clientId, Action<ICollection<OrderInfo>> action)
        {
            LinkedList<OrderInfo> list;
            lock (this.locker)
            {
                // The action gets the live client list, not a copy, and must finish with it before
                // the lock is released. For an unknown client it gets a fresh empty list that is
                // not stored, so anything added to it is lost.
                if (!this.clientMap.TryGetValue(clientId, out list))
                {
                    list = new LinkedList<OrderInfo>();
                }
                action(list);
            }
        }
        void FireOrdering(OrderInfo info)
        {
            // Copying the delegate to a local means a handler that unsubscribes on another thread
            // between the null check and the call cannot cause a null invocation; the other Fire
            // methods follow the same pattern.
            var e = this.Ordering;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        void FireOrdered(OrderInfo info)
        {
            var e = this.Ordered;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        void FireOrderFailed(OrderInfo info)
        {
            var e = this.OrderFailed;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        void FireCanceling(params OrderInfo[] infos)
        {
            var e = this.Canceling;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo[]>(infos));
        }
        void FireCanceled(OrderInfo info)
        {
            var e = this.Canceled;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        void FireCancelFailed(OrderInfo info)
        {
            var e = this.CancelFailed;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        void FireOrderCancelBulletin(OrderInfo info)
        {
            var e = this.OrderCancelBulletin;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        void FireOrderDealBulletin(OrderInfo info)
        {
            var e = this.OrderDealBulletin;
            if (e != null)
                e(this, new DataEventArgs<OrderInfo>(info));
        }
        /// <summary>
        /// Registers a locally placed order, keyed by Seqeunce, and raises Ordering;
        /// OnOrderResponse later finds it by that Seqeunce.
        /// </summary>
        internal void OnOrdering(OrderInfo info)
        {
            lock (this.locker)
            {
                this.Add0(info);
                this.FireOrdering(info);
            }
        }
        /// <summary>
        /// Registers an order reported as already placed and raises Ordering then Ordered back to
        /// back, the same pair a local order produces across OnOrdering and OnOrderResponse.
        /// </summary>
        internal void OnOtherOrdered(OrderInfo info)
        {
            lock (this.locker)
            {
                this.Add0(info);
                this.FireOrdering(info);
                this.FireOrdered(info);
            }
        }
        internal void OnOrderResponse(OrderResponse[] infos)
        {
            lock (this.locker)
            {
                foreach (var rspInfo in infos)
                {
                    // Per-item events fire in batch order, and OrderResponsed fires once after the
                    // whole batch.
                    if (rspInfo.ResultCode == ResultCodeDefine.SUCCESS)
                    {
                        // The Dictionary indexer throws KeyNotFoundException when no pending order
                        // has this Sequence.
                        var node = this.orderIdMap[rspInfo.Sequence];
                        node.Value.OnOrdered(rspInfo);
                        // Rekeys the same node from Sequence to OrderId, so the order keeps its
                        // place in the client list; later cancel responses and bulletins find it
                        // by OrderId.
                        this.orderIdMap.Remove(rspInfo.Sequence);
                        this.orderIdMap[rspInfo.OrderId] = node;
                        this.FireOrdered(node.Value);
                    }
                    else
                    {
                        // A rejected order is dropped from both maps; OrderFailed receives the
                        // removed order, or null when the Sequence was unknown.
                        var node = this.Remove0(rspInfo.Sequence);
                        this.FireOrderFailed(node);
                    }
                }
                var e = this.OrderResponsed;
                if (e != null)
                    e(this, new DataEventArgs<OrderResponse[]>(infos));
            }
        }
        internal void OnCanceling(CancelOrderRequest request)
        {
            lock (this.locker)
            {
                // The array is sized from request.Count and filled in the request's enumeration
                // order; each order is moved towards WaitCancel before one Canceling event carries
                // them all.
                var orderInfoArray = new OrderInfo[request.Count];
                int index = 0;
                foreach (string orderId in request)
                {
                    // Uses the locking indexer, which re-enters the lock already held here.
                    var orderInfo = this[orderId];
                    orderInfo.OnCanceling(request);
                    orderInfoArray[index++] = orderInfo;
                }
                this.FireCanceling(orderInfoArray);
            }
        }
        internal void OnCancelResponse(CancelOrderResponse[] infos)
        {
            lock (this.locker)
            {
                foreach (var info in infos)
                {
                    // Looks up the order by CancleOrderId; success moves it from WaitCancel to
                    // Canceling, failure rebuilds its state from its quantities, and
                    // CancelResponsed fires once after all items.
                    var orderInfo = this[info.CancleOrderId];
                    if (info.ResultCode == ResultCodeDefine.SUCCESS)
                    {
                        orderInfo.OnCanceled(info);
                        this.FireCanceled(orderInfo);
                    }
                    else
                    {
                        orderInfo.OnCancelFail(info);
                        this.FireCancelFailed(orderInfo);
                    }
                }
                var e = this.CancelResponsed;
                if (e != null)
                    e(this, new DataEventArgs<CancelOrderResponse[]>(infos));
            }
        }
        internal void OnOrderCanceled(bool force, CancelBulletin[] infos)
        {
            lock (this.locker)
            {
                foreach (var info in infos)
                {
                    LinkedListNode<OrderInfo> node;
                    // Bulletins for orders not in the collection are skipped without any event.
                    if (this.orderIdMap.TryGetValue(info.CancelOrderId, out node))
                    {
                        node.Value.OnCancelBulletin(info);
                        // force applies to every bulletin in the batch and is set after the state
                        // change, so OrderCancelBulletin handlers already see it.
                        node.Value.ForceCancel = force;
                        this.FireOrderCancelBulletin(node.Value);
                    }
                }
            }
        }
        internal void OnOrderDealed(DealInfoBulletin info)
        {
            lock (this.locker)
            {
                LinkedListNode<OrderInfo> node;
                // Deal bulletins for unknown orders are ignored; a known order has its remaining
                // quantity reduced before OrderDealBulletin fires.
                if (this.orderIdMap.TryGetValue(info.OrderId, out node))
                {
                    node.Value.OnDealBulletin(info);
                    this.FireOrderDealBulletin(node.Value);
                }
            }
        }
    }
}
