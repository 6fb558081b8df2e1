/*
 * Groups deal records per client in linked lists, newest insert at the head, and indexes each
 * record's list node by deal id plus detail sequence. One lock guards both maps. Init loads a
 * batch silently, Add inserts one record and raises Dealed, and Look lends a client's live list to
 * a callback.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    public class DealInfoCollections
    {
        public event EventHandler<DataEventArgs<DealInfo>> Dealed;

        private object locker = new object();
        Dictionary<string, LinkedListNode<DealInfo>> dealKeyMap;
        Dictionary<string, LinkedList<DealInfo>> clientMap;

        public DealInfoCollections()
        {
            dealKeyMap = new Dictionary<string, LinkedListNode<DealInfo>>();
            clientMap = new Dictionary<string, LinkedList<DealInfo>>();
        }

        private string GetKey(string dealId, string detailSeq)
        {
            // Joins the two parts with a NUL character, so pairs such as ("A","BC") and ("AB","C")
            // get distinct keys.
            return dealId + "\0" + detailSeq;
        }

        private void FireDealed(DealInfo info)
        {
            if (Dealed != null)
                Dealed(this, new DataEventArgs<DealInfo>(info));
        }

        private void Add0(DealInfo info)
        {
            LinkedList<DealInfo> list;
            if (!clientMap.TryGetValue(info.ClientId, out list))
            {
                //此客户编号无前成交记录，新增之
                list = new LinkedList<DealInfo>();
                clientMap[info.ClientId] = list;
            }
            // A repeated key replaces the index entry, but the earlier node stays in the client
            // list.
            dealKeyMap[GetKey(info.DealId, info.DetailSeq)] = list.AddFirst(info);
        }

        public void Clear()
        {
            lock (locker)
            {
                dealKeyMap.Clear();
                clientMap.Clear();
            }
        }

        internal void Init(DealInfo[] infos)
        {
            lock (locker)
            {
                // Sorts the caller's array in place; inserting ascending ids at the head leaves
                // the highest id first.
                Array.Sort(infos, (d1, d2) => d1.DealId.CompareTo(d2.DealId));
                foreach (var info in infos)
                    Add0(info);
            }
        }

        internal void Add(DealInfo info)
        {
            lock (locker)
            {
                Add0(info);
                // Handlers run while the lock is held.
                FireDealed(info);
            }
        }

        public void Look(string clientId, Action<ICollection<DealInfo>> action)
        {
            LinkedList<DealInfo> list;
            lock (locker)
            {
                if (!clientMap.TryGetValue(clientId, out list))
                    list = new LinkedList<DealInfo>();
                // The callback runs under the lock on the live list. An unknown client gets a
                // fresh empty list that is not stored.
                action(list);
            }
        }
    }
}
