using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 资金账户集合, one account per currency. Each change is applied to the account of its
    /// currency under the lock and then reported through AccountChanged with a copy of the
    /// account; a currency with no account is ignored.
    /// </summary>
    public class AccountInfoCollections
    {
        private Dictionary<string, AccountInfo> curMap = new Dictionary<string, AccountInfo>();

        /// <summary>
        /// 资金变化
        /// </summary>
        public event EventHandler<DataEventArgs<AccountInfo>> AccountChanged;

        internal void Init(AccountInfo[] infos)
        {
            lock (curMap)
            {
                foreach (AccountInfo info in infos)
                {
                    curMap[info.CurId] = info;
                }
            }
        }

        internal void Clear()
        {
            lock (curMap)
            {
                curMap.Clear();
            }
        }

        /// <summary>
        /// 查看; the action runs under the lock and must not keep the collection.
        /// </summary>
        public void Look(Action<ICollection<AccountInfo>> action)
        {
            lock (curMap)
            {
                action(curMap.Values);
            }
        }

        public AccountInfo this[string curId]
        {
            get
            {
                AccountInfo ret;
                lock (curMap)
                {
                    curMap.TryGetValue(curId ?? string.Empty, out ret);
                }
                return ret;
            }
        }

        /// <summary>
        /// Runs the change on the currency's account and reports the account; returns false when
        /// no account has that currency.
        /// </summary>
        private bool Change(string curId, Action<AccountInfo> change)
        {
            AccountInfo info;
            lock (curMap)
            {
                if (curId == null || !curMap.TryGetValue(curId, out info))
                    return false;
                change(info);
                info = info.Clone();
            }
            if (AccountChanged != null)
                AccountChanged(this, new DataEventArgs<AccountInfo>(info));
            return true;
        }

        internal void OnAdjust(AccountAdjust[] adjusts)
        {
            foreach (var adjust in adjusts)
                Change(adjust.CurId, a => a.OnAdjuest(adjust));
        }

        /// <summary>
        /// 入金审核通过; only the member's own account counts.
        /// </summary>
        internal void OnInsReview(string memberId, string curId, long fund)
        {
            Change(curId, a => { if (memberId == null || memberId.Equals(a.MemberId)) a.OnInsReview(fund); });
        }

        internal void OnOutsApply(string curId, long fund)
        {
            Change(curId, a => a.OnOutsApply(fund));
        }

        internal void OnOutsChecked(string curId, long fund)
        {
            Change(curId, a => a.OnOutsChecked(fund));
        }

        internal void OnFundTransfer(string curId, string transferIn, string transferOut, ItemId itemId, long amount)
        {
            Change(curId, a => a.OnFundTransfer(transferIn, transferOut, itemId, amount));
        }

        /// <summary>
        /// 融资; a fee, when given, is taken from the account of its own currency.
        /// </summary>
        internal void OnFinancing(string curId, long amount, string feeCurId, long feeMoney)
        {
            Change(curId, a => a.OnFinancing(amount));
            if (feeCurId != null && feeMoney != 0)
                Change(feeCurId, a => a.OnFinancingFee(feeMoney));
        }

        /// <summary>
        /// 下单冻结保证金; false when the currency has no account or too little available fund.
        /// </summary>
        internal bool FrzOnOrdering(string curId, long deposit)
        {
            bool ok = false;
            Change(curId, a => ok = a.FrzOnOrdering(deposit));
            return ok;
        }

        internal void FrzOnOrdered(string curId, long deposit)
        {
            Change(curId, a => a.FrzOnOrdered(deposit));
        }

        internal void UnFrzOnOrderFail(string curId, long deposit)
        {
            Change(curId, a => a.UnFrzOnOrderFail(deposit));
        }

        internal void UnFrzOnCancelOrder(string curId, long deposit)
        {
            Change(curId, a => a.UnFrzOnCancelOrder(deposit));
        }

        internal void OnOpenDealed(bool hasOrder, string curId, long poundage, long orderFrzDeposit, long depositOccp, long depositOccpReal)
        {
            Change(curId, a => a.OnOpenDealed(hasOrder, poundage, orderFrzDeposit, depositOccp, depositOccpReal));
        }

        internal void OnCloseDealed(string curId, long poundage, long depositOccp, long balance, long depositOccpReal)
        {
            Change(curId, a => a.OnCloseDealed(poundage, depositOccp, balance, depositOccpReal));
        }

        internal void OnBalanceChanged(string curId, long balance, long absoluteBalance)
        {
            Change(curId, a => a.OnBalanceChanged(balance, absoluteBalance));
        }

        internal void OnFundFrzOrUn(string curId, long fund)
        {
            Change(curId, a => a.OnFundFrzOrUn(fund));
        }

        internal void OnDelivery(string curId, bool buyDirection, long frzDelivery, long avlbFund, long poundage, long doMoney, long realDoMoney,
            long backAndReuse, long illegalMoney, long deliveryBalance, long deposit, long depositReal)
        {
            Change(curId, a => a.OnDelivery(buyDirection, frzDelivery, avlbFund, poundage, doMoney, realDoMoney, backAndReuse, illegalMoney, deliveryBalance, deposit, depositReal));
        }

        internal void OnDepositReceiptExchange(string curId, long deposit, long depositReal)
        {
            Change(curId, a => a.OnDepositReceiptExchange(deposit, depositReal));
        }
    }
}
