using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    public class QuotationInfoCollections
    {

        /// <summary>
        /// This event indicates that a quotation has been added or changed.
        /// </summary>
        public event EventHandler<DataEventArgs<QuotationInfo>> QuotationChanged
        {
            // A new subscriber is first handed every cached quotation, under the lock so no Add0
            // update can slip between that replay and the subscription.
            add
            {
                lock (locker)
                {
                    foreach (var info in infos.Values)
                        value(this, new DataEventArgs<QuotationInfo>(info));
                    QuotationChanged0 += value;
                }
            }
            remove
            {
                QuotationChanged0 -= value;
            }
        }
        private event EventHandler<DataEventArgs<QuotationInfo>> QuotationChanged0;

        /// <summary>
        /// Same replay-then-subscribe rule as QuotationChanged, so a late listener still sees every
        /// current balance price.
        /// </summary>
        internal event EventHandler<DataEventArgs<QuotationInfo>> BalancePriceChanged
        {
            add
            {
                lock (locker)
                {
                    foreach (var info in infos.Values)
                        value(this, new DataEventArgs<QuotationInfo>(info));
                    BalancePriceChanged0 += value;
                }
            }
            remove
            {
                BalancePriceChanged0 -= value;
            }
        }
        private event EventHandler<DataEventArgs<QuotationInfo>> BalancePriceChanged0;

        internal event EventHandler<DataEventArgs<QuotationInfo>> NeedCountFused;

        /// <summary>
        /// This is locker object for list locker.
        /// </summary>
        private object locker = new object();

        private AsyncDealer dealer = new AsyncDealer();

        /// <summary>
        /// Quotations by key.
        /// </summary>
        private Dictionary<string, QuotationInfo> infos;

        /// <summary>
        /// Initialize a new QuotationCollections instance.
        /// </summary>
        public QuotationInfoCollections()
        {
            infos = new Dictionary<string, QuotationInfo>();
            dealer.QuotationChanged += Add0;
            dealer.Start();
        }

        /// <summary>
        /// Get quotation collection unique key.
        /// </summary>
        public string GetKey(string exchangeId, string contractId)
        {
            // The "\0" separator keeps pairs like ("ab","c") and ("a","bc") from sharing a key;
            // AsyncDealer.Add builds the same key and the two must stay identical.
            return exchangeId + "\0" + contractId;
        }

        /// <summary>
        /// Add a quotation to collections asynchronously.
        /// </summary>
        public void Add(QuotationInfo info)
        {
            dealer.Add(info);
        }

        /// <summary>
        /// This method is Add() processing.
        /// </summary>
        private void Add0(QuotationInfo info)
        {
            // Storing and raising the event under one lock keeps each listener's view in the same
            // order as the cache.
            lock (locker)
            {
                this[info.ExchangeId, info.ContractId] = info;
                if (QuotationChanged0 != null)
                    QuotationChanged0(this, new DataEventArgs<QuotationInfo>(info));
            }
        }

        /// <summary>
        /// Get a quotation by exchange id, and contract id.
        /// </summary>
        public QuotationInfo this[string exchangeId, string contractId]
        {
            get
            {
                lock (locker)
                {
                    QuotationInfo info;
                    infos.TryGetValue(GetKey(exchangeId, contractId), out info);
                    return info;
                }
            }
            // Runs on the dealer thread through Add0. NeedCountFused is raised without a null
            // check, so it must have a subscriber before the first quotation arrives.
            private set
            {
                lock (locker)
                {
                    var oldInfo = this[exchangeId, contractId];
                    // A first quotation for a contract always raises NeedCountFused and
                    // BalancePriceChanged.
                    if (oldInfo == null)
                    {
                        NeedCountFused(this, new DataEventArgs<QuotationInfo>(value));
                        if (BalancePriceChanged0 != null)
                            BalancePriceChanged0(this, new DataEventArgs<QuotationInfo>(value));
                    }
                    else
                    {
                        if (oldInfo.BalancePrice != value.BalancePrice
                            && BalancePriceChanged0 != null)
                            BalancePriceChanged0(this, new DataEventArgs<QuotationInfo>(value));
                        // Changed price limits ask for a fresh fuse count; unchanged limits carry
                        // the old count state over into the new object instead.
                        if (oldInfo.UpLimit != value.UpLimit || oldInfo.DownLimit != value.DownLimit)
                        {
                            NeedCountFused(this, new DataEventArgs<QuotationInfo>(value));
                        }
                        else
                        {
                            oldInfo.CountFuseCopyTo(value);
                        }
                    }
                    // The new object replaces the old one, so callers holding the old reference
                    // stop seeing updates.
                    infos[GetKey(exchangeId, contractId)] = value;
                }
            }
        }

        /// <summary>
        /// Clear collection
        /// </summary>
        internal void Clear()
        {
            lock (locker)
            {
                infos.Clear();
            }
        }

        /// <summary>
        /// See QuotationInfo collection
        /// </summary>
        internal void Look(Action<QuotationInfoCollections> action)
        {
            lock (locker)
            {
                action(this);
            }
        }

        /// <summary>
        /// The values collection is live and only guarded while the action runs; it must not be
        /// kept or enumerated after the action returns.
        /// </summary>
        public void Look(Action<ICollection<QuotationInfo>> action)
        {
            lock (locker)
            {
                action(infos.Values);
            }
        }
    }

    class ClearingMemberOutsReview
    {
        public long Id { get; set; }

        public string MemberId { get; set; }

        public long BankId { get; set; }

        public string Type { get; set; }

        public long Fund { get; set; }

        public string CurId { get; set; }

        public string Remark { get; set; }

        public MemberOutsStates Status { get; set; }
    }
}
