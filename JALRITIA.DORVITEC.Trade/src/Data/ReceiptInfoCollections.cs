using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 仓单集合, one receipt account per goods id. Changes are applied under the lock and then
    /// reported through Changed; a goods id with no receipt account is ignored.
    /// </summary>
    public class ReceiptInfoCollections
    {
        private Dictionary<string, ReceiptInfo> goodsMap = new Dictionary<string, ReceiptInfo>();

        public event EventHandler<DataEventArgs<ReceiptInfo>> Changed;

        internal void Init(ReceiptInfo[] infos)
        {
            lock (goodsMap)
            {
                foreach (ReceiptInfo info in infos)
                {
                    goodsMap[info.GoodsId] = info;
                }
            }
        }

        internal void Clear()
        {
            lock (goodsMap)
            {
                goodsMap.Clear();
            }
        }

        public void Look(Action<ICollection<ReceiptInfo>> action)
        {
            lock (goodsMap)
            {
                action(goodsMap.Values);
            }
        }

        public ReceiptInfo this[string goodsId]
        {
            get
            {
                ReceiptInfo ret;
                lock (goodsMap)
                {
                    goodsMap.TryGetValue(goodsId ?? string.Empty, out ret);
                }
                return ret;
            }
        }

        private bool Change(string goodsId, Action<ReceiptInfo> change)
        {
            ReceiptInfo info;
            lock (goodsMap)
            {
                if (goodsId == null || !goodsMap.TryGetValue(goodsId, out info))
                    return false;
                change(info);
            }
            if (Changed != null)
                Changed(this, new DataEventArgs<ReceiptInfo>(info));
            return true;
        }

        internal void OnRegist(ReceiptRegist[] regists)
        {
            foreach (var regist in regists)
                Change(regist.GoodsId, r => r.OnRegist(regist));
        }

        internal void OnCancel(ReceiptCancel[] cancels)
        {
            foreach (var cancel in cancels)
                Change(cancel.GoodsId, r => r.OnCancel(cancel));
        }

        internal bool FrzOnOrdering(string goodsId, long qtt)
        {
            bool ok = false;
            Change(goodsId, r => ok = r.FrzOnOrdering(qtt));
            return ok;
        }

        internal void UnFrzOnOrderFail(string goodsId, long qtt)
        {
            Change(goodsId, r => r.UnFrzOnOrderFail(qtt));
        }

        internal void UnFrzOnOrderCanceled(string goodsId, long qtt)
        {
            Change(goodsId, r => r.UnFrzOnOrderCanceled(qtt));
        }

        internal void OnOpenDealed(string goodsId, bool hasOrder, long qtt)
        {
            Change(goodsId, r => r.OnOpenDealed(hasOrder, qtt));
        }

        internal void OnCloseDealed(string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnCloseDealed(qtt));
        }

        internal void OnFrzOrUn(string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnFrzOrUn(qtt));
        }

        internal void OnFrzDelivery(string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnFrzDelivery(qtt));
        }

        internal void OnDeliveryStateChanged(bool rollback, bool ahead, string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnDeliveryStateChanged(rollback, ahead, qtt));
        }

        internal void OnDeliveryOver(string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnDeliveryOver(qtt));
        }

        internal void OnDeliveryIllegal(string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnDeliveryIllegal(qtt));
        }

        internal void OnDepositReceiptExchange(string goodsId, long qtt)
        {
            Change(goodsId, r => r.OnDepositReceiptExchange(qtt));
        }
    }
}
