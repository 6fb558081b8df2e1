/*
 * Keeps one user's trading state on the client: reference data such as goods, currencies,
 * exchanges, contracts and deposit and fee policies, the account, receipt, position, order and
 * deal collections, and the latest quotation for each contract. Start-up is a counted sequence.
 * Clear resets everything and sets Initing, then each protected loader stores one message type and
 * reports through FireIniting. On the INIT_COUNT-th report, FireIniting raises DataInited and
 * starts forwarding balance-price changes to the AsyncDealer. Quotations that arrive during
 * start-up go through AddQuotationInit until every tradable contract has one and the trade lists
 * are loaded; position balances are then valued once, and later quotations go straight into the
 * collection. After start-up, order, cancel and deal events freeze or release deposit, receipts
 * and positions, and re-derive account balances.
 */
using System;
using System.Text;
using System.Collections.Generic;

using JALRITIA;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Data
{
    public class UserData : UserConfig, IUserData
    {
        /// <summary>
        /// Twenty reports end start-up: the nineteen protected loaders below each call FireIniting
        /// once, and the quotation phase calls it once more. The counter counts calls, not distinct
        /// message types, so calling a loader twice moves the total forward too.
        /// </summary>
        private const int INIT_COUNT = 20;
        /// <summary>
        /// Separator that joins an exchange id and a contract id into one key for
        /// contractQuotationInit and balancePriceCache. A NUL character keeps "AB"+"C" and "A"+"BC"
        /// apart as long as no id itself contains NUL.
        /// </summary>
        private const string MergeChar = "\0";

        #region 内部数据

        /// <summary>
        /// Set by InitDealInfo once deals are loaded. Until then CheckQuotationInitOver does
        /// nothing, so no quotation can end start-up early.
        /// </summary>
        private bool tradeInited;
        private int initCount;
        /// <summary>
        /// Becomes true when every awaited contract has a quotation. It is read and written under
        /// quotationInitLocker, and Clear resets it.
        /// </summary>
        private bool QuotationFired;
        /// <summary>
        /// Target of AddQuotation. It is AddQuotationInit during start-up and QuotaionItems.Add
        /// once the quotation set is complete; Clear puts the start-up target back.
        /// </summary>
        private Action<QuotationInfo> QuotationAction;
        /// <summary>
        /// Built by the LocalExchange setter under localLocker and handed to LocalChanged
        /// subscribers.
        /// </summary>
        private LocalParams localParams;

        private GroupTacticsCollections groupTacticses = new GroupTacticsCollections();
        private PrivilegePolicyCollections privilegePolicies = new PrivilegePolicyCollections();
        private DepositRateCollections depositRates = new DepositRateCollections();
        private FeeRateCollections feeRates = new FeeRateCollections();
        private SysConfigs sysConfigs = new SysConfigs();
        private DepositChangeSeqCollections depositChangedSeqs = new DepositChangeSeqCollections();

        /// <summary>
        /// Per-currency totals of position balances. AddSysConfig seeds it per contract, revalued
        /// position details are added to it, and it is read back to push balance and available
        /// amounts into AccountItems.
        /// </summary>
        private AccountBalanceCache accountBalanceCache = new AccountBalanceCache();
        /// <summary>
        /// Receives balance-price changes through Add and raises QuotationChanged, which is handled
        /// by dealer_QuotationChanged. It is started in the constructor.
        /// </summary>
        private AsyncDealer dealer = new AsyncDealer();
        /// <summary>
        /// Contracts still waiting for their first quotation, keyed by exchange id + MergeChar +
        /// contract id. When it becomes empty, start-up quotation handling ends.
        /// </summary>
        private Dictionary<string, string[]> contractQuotationInit = new Dictionary<string, string[]>();
        private object quotationInitLocker = new object();
        /// <summary>
        /// Last balance price per contract, written by dealer_QuotationChanged and read by
        /// CountBalanceOnDeal. The dictionary itself is the lock object.
        /// </summary>
        private Dictionary<string, long> balancePriceCache = new Dictionary<string, long>();
        private object localLocker = new object();
        #endregion

        #region 属性

        #region 交易信息
        public MemberInfo MemberInfo { get; private set; }
        public CurrentTradeDayCollections CurrentTradeDayItems { get; private set; }
        public GoodsInfoCollections GoodsItems { get; private set; }
        public CurrencyInfoCollections CurrencyItems { get; private set; }
        public ExchangeInfoCollections ExchangeItems { get; private set; }
        public ContractInfoCollections ContractItems { get; private set; }
        public AccountInfoCollections AccountItems { get; private set; }
        public MarketStateCollections MarketStateItems { get; private set; }
        public ReceiptInfoCollections ReceiptItems { get; private set; }
        public PositionCollections PositionItems { get; private set; }
        public PositionDetailCollections PositionDetailItems { get; private set; }
        public OrderInfoCollections OrderItems { get; private set; }
        public DealInfoCollections DealItems { get; private set; }
        public DateTime ServerTime { get; internal set; }
        #endregion

        #region 行情信息
        /// <summary>
        /// Latest quotation per exchange and contract. The property name is used as it stands
        /// throughout the class.
        /// </summary>
        public QuotationInfoCollections QuotaionItems { get; private set; }
        #endregion

        #endregion

        #region 构建销毁

        /// <summary>
        /// Hooks the fuse and recalculation events and starts the dealer straight away. Initing
        /// stays false until Clear runs, so loaders called before Clear raise no progress events
        /// and never complete the count.
        /// </summary>
        public UserData()
        {
            QuotationAction = AddQuotationInit;
            //交易信息
            CurrentTradeDayItems = new CurrentTradeDayCollections();
            GoodsItems = new GoodsInfoCollections();
            CurrencyItems = new CurrencyInfoCollections();
            ExchangeItems = new ExchangeInfoCollections();
            ContractItems = new ContractInfoCollections();
            AccountItems = new AccountInfoCollections();
            MarketStateItems = new MarketStateCollections();
            MarketStateItems.FuseChanged += MarketStateItems_FuseChanged;
            ReceiptItems = new ReceiptInfoCollections();
            PositionItems = new PositionCollections();
            PositionDetailItems = new PositionDetailCollections();
            OrderItems = new OrderInfoCollections();
            DealItems = new DealInfoCollections();
            //行情信息
            QuotaionItems = new QuotationInfoCollections();
            QuotaionItems.NeedCountFused += QuotaionItems_NeedCountFused;
            dealer.QuotationChanged += dealer_QuotationChanged;
            dealer.Start();
        }

        /// <summary>
        /// Removes the two collection handlers added in the constructor, then resets all data
        /// through Clear.
        /// </summary>
        public virtual void Dispose()
        {
            MarketStateItems.FuseChanged -= MarketStateItems_FuseChanged;
            QuotaionItems.NeedCountFused -= QuotaionItems_NeedCountFused;
            Clear();
        }
        #endregion

        #region 交易初始化

        /// <summary>
        /// Progress event carrying the reports made so far, the INIT_COUNT total and the message
        /// type just loaded. Clear raises it with 0 and TicketChecking.
        /// </summary>
        public event EventHandler<DataEventArgs<int, int, MessageType>> DataIniting;
        /// <summary>
        /// Raised once per start-up, with INIT_COUNT, when the last report arrives.
        /// </summary>
        public event EventHandler<DataEventArgs<int>> DataInited;
        public bool Initing { get; private set; }
        
        /// <summary>
        /// Does nothing once Initing is false, so reports after completion are ignored. Example:
        /// the twentieth call makes initCount 20, raises DataIniting with 20 of 20, logs the
        /// contract rates and raises DataInited.
        /// </summary>
        private void FireIniting(MessageType type)
        {
            if (Initing)
            {
                DataIniting(this, new DataEventArgs<int, int, MessageType>(++initCount, INIT_COUNT, type));
                if (initCount == INIT_COUNT)
                {
                    // Writes one log line per contract: its id, then its fee rates after the " ||
                    // " marker.
                    ContractItems.Look(delegate(ICollection<ContractInfo> cs) {
                        StringBuilder sb = new StringBuilder();
                        foreach (ContractInfo c in cs)
                        {
                            sb.Append(c.ContractId);
                            sb.Append(": ");
                            if (c.DepositRate != null)
                            {
                                Console.Write(c.DepositRate.ToString());
                            }
                            sb.Append(" || ");
                            if (c.FeeRate != null)
                            {
                                foreach (FeeRate fr in c.FeeRate.Values)
                                {
                                    sb.Append(fr.ToString());
                                    sb.Append(" ");
                                }
                            }
                            sb.AppendLine();
                        }
                        logger.Info(sb.ToString());
                    });
                    // DataInited is raised while Initing is still true; Initing is cleared only
                    // afterwards.
                    DataInited(this, new DataEventArgs<int>(INIT_COUNT));
                    Initing = false;
                    // Balance-price changes are forwarded to the dealer only from here on. During
                    // start-up, balances come from the single pass in InitPositionDetailBalance.
                    QuotaionItems.BalancePriceChanged += QuotaionItems_BalancePriceChanged;
                }
            }
        }

        /// <summary>
        /// Returns the object to a fresh start-up state so the loaders can run again and the count
        /// restarts at zero. The BalancePriceChanged handler is detached first, so price changes
        /// stop reaching the dealer while the collections are emptied; removing a handler that is
        /// not attached is harmless in C#.
        /// </summary>
        protected void Clear()
        {
            QuotaionItems.BalancePriceChanged -= QuotaionItems_BalancePriceChanged;
            QuotationFired = false;
            // Quotations go back through the start-up path until the awaited set is empty again.
            QuotationAction = AddQuotationInit;
            Initing = true;
            initCount = 0;
            DataIniting(this, new DataEventArgs<int, int, MessageType>(0, INIT_COUNT, MessageType.TicketChecking));
            tradeInited = false;

            CurrentTradeDayItems.Clear();
            GoodsItems.Clear();
            contractQuotationInit.Clear();

            MemberInfo = null;
            CurrencyItems.Clear();
            ExchangeItems.Clear();
            ContractItems.Clear();
            AccountItems.Clear();
            groupTacticses.Clear();
            privilegePolicies.Clear();
            depositRates.Clear();
            feeRates.Clear();
            MarketStateItems.Clear();
            sysConfigs.Clear();
            depositChangedSeqs.Clear();

            ReceiptItems.Clear();
            PositionItems.Clear();
            PositionDetailItems.Clear();
            OrderItems.Clear();
            DealItems.Clear();
            accountBalanceCache.Clear();
        }

        /// <summary>
        /// Like the other loaders, it stores its data and then reports one step through
        /// FireIniting.
        /// </summary>
        protected void InitCurrentTradeDay(Dictionary<string, string> infos)
        {
            CurrentTradeDayItems.Init(infos);
            FireIniting(MessageType.CurrentTradeDay);
        }

        protected void InitGoodsInfo(GoodsInfo[] infos)
        {
            GoodsItems.Init(infos);
            FireIniting(MessageType.GoodsInfo);
        }

        /// <summary>
        /// If exchanges are already loaded, they are handed to the new member record.
        /// InitExchangeInfo calls MemberInfo.SetExchangeInfos on this record, so member info must
        /// be loaded before exchanges.
        /// </summary>
        protected void InitMemberInfo(MemberInfo info)
        {
            MemberInfo = info;
            ExchangeInfo[] es = ExchangeItems.Exchanges;
            if (es != null)
            {
                MemberInfo.SetExchangeInfos(es);
            }
            // A member with no group id uses no group tactics. Clearing them makes InitDeposit and
            // InitFee take their contract-only branch, and listeners are told that the rates
            // changed.
            if (info.GroupId == null)
            {
                groupTacticses.Clear();
                InitDeposit();
                InitFee();
                FireContractDepositAndFeeChanged();
            }
            FireIniting(MessageType.MemberInfo);
        }

        /// <summary>
        /// InitContractRate refreshes the currency and exchange rate on contracts that are already
        /// loaded. InitContractInfo runs it again, so currencies and contracts may load in either
        /// order.
        /// </summary>
        protected void InitCurrencyInfo(CurrencyInfo[] infos)
        {
            CurrencyItems.Init(infos);
            InitContractRate();
            FireIniting(MessageType.CurrencyInfo);
        }

        /// <summary>
        /// Links each exchange to its currency as CurrencyItems holds it at this moment, so
        /// currencies should be loaded first.
        /// </summary>
        protected void InitExchangeInfo(ExchangeInfo[] infos)
        {
            MemberInfo.SetExchangeInfos(infos);
            foreach (var ex in infos)
            {
                ex.CurrencyInfo = CurrencyItems[ex.CurId];
            }
            ExchangeItems.Init(infos);
            FireIniting(MessageType.ExchangeInfo);
        }

        /// <summary>
        /// Sorts the contracts by exchange and then by contract id before storing them. During
        /// start-up it records every valid contract with a non-zero Status and no quotation yet as
        /// one the quotation phase must wait for. It then links each contract to its exchange,
        /// refreshes the local exchange settings and recomputes deposit, fee and exchange rates for
        /// the new contract objects.
        /// </summary>
        protected void InitContractInfo(ContractInfo[] infos)
        {
            Array.Sort(infos, delegate(ContractInfo c1, ContractInfo c2)
            {
                int cmp = c1.ExchangeId.CompareTo(c2.ExchangeId);
                if (cmp == 0)
                {
                    cmp = c1.ContractId.CompareTo(c2.ContractId);
                }
                return cmp;
            });
            foreach (var c in infos)
            {
                if (Initing)
                {
                    // Taken because AddQuotationInit removes entries from the same dictionary
                    // under this lock.
                    lock (quotationInitLocker)
                    {
                        if (QuotaionItems[c.ExchangeId, c.ContractId] == null && c.IsValid && c.Status !=0)
                        {
                            contractQuotationInit[c.ExchangeId + MergeChar + c.ContractId]
                                = new string[] { c.ExchangeId, c.ContractId };
                        }
                    }
                }
                // Needs the exchanges to be loaded already, or the contract gets whatever the
                // indexer returns for an unknown id.
                c.ExchangeInfo = ExchangeItems[c.ExchangeId];
            }
            ContractItems.Init(infos);
            lock (localLocker)
            {
                // Reassigning LocalExchange rebuilds localParams against the newly loaded contract
                // and member data and raises LocalChanged. The setter takes localLocker again,
                // which Monitor allows on the same thread.
                if(localParams!= null)
                    LocalExchange = localParams.ExchangeInfo;
            }
            InitDeposit();
            InitFee();
            InitContractRate();
            FireContractDepositAndFeeChanged();
            FireIniting(MessageType.ContractInfo);
        }

        protected void InitAccountInfo(AccountInfo[] infos)
        {
            AccountItems.Init(infos);
            FireIniting(MessageType.AccountInfo);
        }        

        /// <summary>
        /// Group tactics decide which privilege policy applies to each contract, so both deposit
        /// and fee are recomputed and listeners are notified.
        /// </summary>
        protected void AddGroupTactics(GroupTactics[] infos)
        {
            groupTacticses.Init(infos);
            InitDeposit();
            InitFee();
            FireContractDepositAndFeeChanged();
            FireIniting(MessageType.GroupTactics);
        }

        protected void AddPrivilegePolicy(PrivilegePolicy[] infos)
        {
            privilegePolicies.Init(infos);
            InitDeposit();
            InitFee();
            FireContractDepositAndFeeChanged();
            FireIniting(MessageType.PrivilegePolicy);
        }

        /// <summary>
        /// Only deposit depends on deposit rates, so fees are left untouched.
        /// </summary>
        protected void AddDepositRate(Dictionary<long, Dictionary<int, DepositRate>> infos)
        {
            depositRates.Init(infos);
            InitDeposit();
            FireContractDepositAndFeeChanged();
            FireIniting(MessageType.DepositRate);
        }

        /// <summary>
        /// Only fees depend on fee rates, so deposits are left untouched.
        /// </summary>
        protected void AddFeeRates(Dictionary<long, Dictionary<ItemId, FeeRate>> infos)
        {
            feeRates.Init(infos);
            InitFee();
            FireContractDepositAndFeeChanged();
            FireIniting(MessageType.FeeRate);
        }

        /// <summary>
        /// Adds to the market state collection rather than calling Init on it as most loaders do.
        /// </summary>
        protected void AddMarketState(MarketState[] infos)
        {
            MarketStateItems.Add(infos);
            FireIniting(MessageType.MarketState);
        }

        /// <summary>
        /// Registers every contract loaded so far in accountBalanceCache under its exchange's
        /// currency, together with the contract's balance setting. Contracts and exchanges
        /// therefore need to be loaded before this call; contracts loaded afterwards are not
        /// registered by it.
        /// </summary>
        protected void AddSysConfig(Dictionary<string, string> infos)
        {
            sysConfigs.Init(infos);
            ContractItems.Look(delegate(ICollection<ContractInfo> cs)
            {
                foreach (ContractInfo c in cs)
                {
                    string s = sysConfigs.BalanceConfig(c.ExchangeId, c.GoodsId, c.ContractId);
                    accountBalanceCache.InitAdd(ExchangeItems[c.ExchangeId].CurId, c, s);
                }
            });
            FireIniting(MessageType.SysConfig);
        }

        /// <summary>
        /// The change sequence supplies the index that GetPrivilegeDeposit and GetContractDeposit
        /// use to pick a deposit rate, so deposits are recomputed.
        /// </summary>
        protected void AddDepositChangeSeq(DepositChangeSeq[] infos)
        {
            depositChangedSeqs.Init(infos);
            InitDeposit();
            FireContractDepositAndFeeChanged();
            FireIniting(MessageType.DepositChangeSeq);
        }

        protected void AddReceiptInfo(ReceiptInfo[] infos)
        {
            ReceiptItems.Init(infos);
            FireIniting(MessageType.ReceiptInfo);
        }

        /// <summary>
        /// Sorts the sums by client id and then contract id before they are stored.
        /// </summary>
        protected void InitPosition(PositionSum[] infos)
        {
            Array.Sort(infos, delegate(PositionSum p1, PositionSum p2)
            {
                int cmp = p1.ClientId.CompareTo(p2.ClientId);
                if (cmp == 0)
                {
                    cmp = p1.ContractId.CompareTo(p2.ContractId);
                }
                return cmp;
            });
            PositionItems.Init(infos);
            FireIniting(MessageType.PositionSum);
        }

        /// <summary>
        /// The same details go both to the detail list and to the position sums.
        /// </summary>
        protected void InitPositionDetail(PositionDetail[] infos)
        {
            PositionDetailItems.Init(infos);
            PositionItems.Init(infos);
            FireIniting(MessageType.PositionDetail);
        }

        protected void InitOrderInfo(OrderInfo[] infos)
        {
            OrderItems.Init(infos);
            FireIniting(MessageType.OrderList);
        }

        /// <summary>
        /// Last trade loader. After the deal report it sets tradeInited and, under
        /// quotationInitLocker, checks whether the quotation set is complete.
        /// </summary>
        protected void InitDealInfo(DealInfo[] infos)
        {
            DealItems.Init(infos);
            FireIniting(MessageType.DealList);
            tradeInited = true;
            lock (quotationInitLocker)
            {
                // Can already be true if a quotation completed the set in the gap between
                // tradeInited being set and this lock being taken.
                if (QuotationFired)
                {
                    FireIniting(MessageType.Quotation);
                }
                else
                {
                    // Quotations that arrived before tradeInited was set were stored but never
                    // checked, so they are replayed here. Example: three contracts awaited and two
                    // quotations stored leaves one awaited, and its quotation later completes the
                    // set through AddQuotationInit. If nothing is awaited and no quotation is
                    // stored, nothing completes until the first quotation arrives.
                    QuotaionItems.Look(delegate(ICollection<QuotationInfo> qs)
                    {
                        foreach (QuotationInfo info in qs)
                        {
                            CheckQuotationInitOver(info);
                        }
                    });
                    if (QuotationFired)
                    {
                        FireIniting(MessageType.Quotation);
                    }
                }
            }
        }
        #endregion

        #region 行情初始化
        /// <summary>
        /// Raised after every recomputation of deposit or fee rates, including during start-up.
        /// </summary>
        public event EventHandler ContractDepositAndFeeChanged;
        /// <summary>
        /// Joins the keys for the debug log, leaving ", " after each one, including the last.
        /// </summary>
        private static string AsString(ICollection<string> os)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object o in os)
            {
                sb.Append(o.ToString());
                sb.Append(", ");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Callers hold quotationInitLocker. It works only in the window after trade data is loaded
        /// and before the set is complete. When the last awaited contract is removed, it values all
        /// positions once, switches AddQuotation to plain storage, marks the set complete and
        /// copies each contract's price decimal places onto the quotations stored so far.
        /// </summary>
        private void CheckQuotationInitOver(QuotationInfo info)
        {
            if (tradeInited && (!QuotationFired))
            {
                contractQuotationInit.Remove(info.ExchangeId + MergeChar + info.ContractId);
                // The key list is logged after every removal, so the log shows which contracts are
                // still awaited.
                logger.Debug("Quotation Need {0}", AsString(contractQuotationInit.Keys));
                if (contractQuotationInit.Count == 0)
                {
                    InitPositionDetailBalance();
                    // After the switch, AddQuotation skips both the lock and this check.
                    QuotationAction = new Action<QuotationInfo>(QuotaionItems.Add);
                    QuotationFired = true;
                    QuotaionItems.Look(delegate (ICollection<QuotationInfo> infos)
                    {
                        ContractInfo ci;
                        foreach (QuotationInfo i in infos)
                        {
                            ci = ContractItems[i.ExchangeId, i.ContractId];
                            if (ci != null)
                            {
                                i.PriceDecimalPlaces = ci.PriceDecimalPlaces;
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// For each stored quotation whose contract is loaded, revalues that contract's position
        /// details at the quotation's balance price, converted with the price currency's exchange
        /// rate. It sums the results per client into a BalanceCount and writes them into the
        /// position sums. Last, it pushes the balance and available amounts of every currency in
        /// accountBalanceCache into AccountItems.
        /// </summary>
        private void InitPositionDetailBalance()
        {
            PositionItems.Look(delegate(PositionCollections ps)
            {
                QuotaionItems.Look(delegate(ICollection<QuotationInfo> qs)
                {
                    foreach (QuotationInfo info in qs)
                    {
                        // A fresh dictionary for each quotation, because each sum covers one
                        // client in one contract.
                        Dictionary<string, BalanceCount> dic = new Dictionary<string, BalanceCount>();
                        // A quotation whose contract is not loaded is skipped. A missing currency
                        // counts as an exchange rate of 1.
                        ContractInfo contract = ContractItems[info.ExchangeId, info.ContractId];
                        if (contract == null)
                        {
                            continue;
                        }
                        CurrencyInfo ci = CurrencyItems[contract.PriceUnit];
                        PositionDetailItems.OnBalancePriceChanged(info.ExchangeId, info.ContractId, info.BalancePrice, ci == null ? 1 : ci.ExchangeRate,
                            delegate(PositionDetail detail)
                            {
                                BalanceCount bc;
                                if (!dic.TryGetValue(detail.ClientId, out bc))
                                {
                                    bc = new BalanceCount();
                                    dic[detail.ClientId] = bc;
                                }
                                // There are three buckets: buy positions, sell positions held on
                                // deposit (DepositWay), and the remaining sells. The today
                                // subtotals count only details with TodayPosition set and are also
                                // included in the full totals.
                                if (detail.BuyDirection)
                                {
                                    bc.BuyBalance += detail.Balance;
                                    if (detail.TodayPosition)
                                    {
                                        bc.BuyBalanceToday += detail.Balance;
                                    }
                                }
                                else if (detail.DepositWay)
                                {
                                    bc.SellBalanceDpst += detail.Balance;
                                    if (detail.TodayPosition)
                                    {
                                        bc.SellBalanceDpstToday += detail.Balance;
                                    }
                                }
                                else
                                {
                                    bc.SellBalanceRcpt += detail.Balance;
                                    if (detail.TodayPosition)
                                    {
                                        bc.SellBalanceRcptToday += detail.Balance;
                                    }
                                }
                                // Each revalued detail is also fed into the per-currency cache
                                // that the account balances are read from after the loop.
                                accountBalanceCache.AddPositionDetail(detail);
                            });
                        foreach (KeyValuePair<string, BalanceCount> kv in dic)
                        {
                            ps.SetBalance(kv.Key, info.ExchangeId, info.ContractId, kv.Value);
                        }
                    }
                });
            });
            // Runs after every contract has been revalued, so each currency's account is updated
            // once.
            accountBalanceCache.Foreach(delegate(string curId) {
                long balance, available;
                accountBalanceCache.Balance(curId, out balance, out available);
                AccountItems.OnBalanceChanged(curId, balance, available);
            });
        }

        /// <summary>
        /// The null check makes raising the event without listeners a no-op.
        /// </summary>
        private void FireContractDepositAndFeeChanged()
        {
            if (ContractDepositAndFeeChanged != null)
            {
                ContractDepositAndFeeChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Picks a deposit rate through the contract's change-sequence index. It first tries the
        /// contract's own deposit policy, which is used only when its number of rates equals the
        /// index. Otherwise it tries the given group privilege policy, which returns null when the
        /// index exceeds its number of rates. Example: index 2, with the contract policy holding 3
        /// rates and the group policy holding 2, gives the group's entry 2; index 3 gives null.
        /// With no index, it returns null.
        /// </summary>
        DepositRate GetPrivilegeDeposit(long privilegeId, ContractInfo contract)
        {
            //判断客户等级是否可享用保证金优惠政策
            int? idx = depositChangedSeqs[contract.ExchangeId, contract.ContractId];
            if (idx.HasValue)
            {
                PrivilegePolicy pp = privilegePolicies[contract.PrivilegeId, PrivilegeType.Deposit];
                if (pp != null && idx == depositRates.Count(pp.RefId))
                {
                    return depositRates[pp.RefId, idx.Value];
                }
                pp = privilegePolicies[privilegeId, PrivilegeType.Deposit];
                if (pp != null)
                {
                    if (idx.Value > depositRates.Count(pp.RefId))
                    {
                        return null;
                    }
                    else
                    {
                        return depositRates[pp.RefId, idx.Value];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deposit rate from the contract's own deposit policy, at the contract's change-sequence
        /// index. It returns null when either the policy or the index is missing.
        /// </summary>
        DepositRate GetContractDeposit(ContractInfo contract)
        {
            //不享用任何优惠政策 返回默认案底金
            PrivilegePolicy pp = privilegePolicies[contract.PrivilegeId, PrivilegeType.Deposit];
            if (pp != null)
            {
                int? idx = depositChangedSeqs[contract.ExchangeId, contract.ContractId];
                if (idx.HasValue)
                {
                    return depositRates[pp.RefId, idx.Value];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets DepositRate on every contract. With no group tactics, the contract's own policy is
        /// used. Otherwise the tactic is searched in this order: one for the contract, then one for
        /// its goods walking up the ParentId chain, then the exchange-wide one. A found tactic's
        /// privilege deposit is used, falling back to the contract's own. A null result leaves the
        /// contract's previous DepositRate in place.
        /// </summary>
        void InitDeposit()
        {
            ContractItems.Look(delegate(ICollection<ContractInfo> cs)
            {
                groupTacticses.Look(delegate(GroupTacticsCollections gs)
                {
                    if (gs.Count == 0)
                    {
                        foreach (ContractInfo c in cs)
                        {
                            DepositRate dr = GetContractDeposit(c);
                            if (dr != null)
                            {
                                c.DepositRate = dr;
                            }
                        }
                    }
                    else
                    {
                        foreach (ContractInfo c in cs)
                        {
                            GroupTactics gt = gs[c.ExchangeId, GroupPrivilegeType.Contract, c.ContractId];
                            if (gt == null)
                            {
                                GoodsInfo goods = GoodsItems[c.GoodsId];
                                if (goods != null)
                                {
                                    // Example: a contract of goods G whose parent is P, with no
                                    // tactic for the contract or for G but one for P, uses P's
                                    // tactic. The walk also stops at a goods with no parent or at
                                    // a parent id that is not loaded.
                                    do
                                    {
                                        gt = gs[c.ExchangeId, GroupPrivilegeType.Goods, goods.GoodsId];
                                        if (gt != null || goods.ParentId == null)
                                        {
                                            break;
                                        }
                                        GoodsInfo g = GoodsItems[goods.ParentId];
                                        goods = g;
                                    }
                                    while (goods != null);
                                }
                            }
                            if (gt == null)
                            {
                                gt = gs[c.ExchangeId];
                            }
                            DepositRate dr;
                            if (gt == null)
                            {
                                dr = GetContractDeposit(c);
                            }
                            else
                            {
                                dr = GetPrivilegeDeposit(gt.PrivilegeId, c);
                                if (dr == null)
                                {
                                    dr = GetContractDeposit(c);
                                }
                            }
                            if (dr != null)
                            {
                                c.DepositRate = dr;
                            }
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Fee rates are keyed by the RefId of the privilege's fee policy. With no fee policy for
        /// that privilege, it returns null.
        /// </summary>
        Dictionary<ItemId, FeeRate> GetPrivilegeFee(long privilegeId, ContractInfo contract)
        {
            PrivilegePolicy pp = privilegePolicies[privilegeId, PrivilegeType.Fee];
            if (pp != null)
            {
                return feeRates[pp.RefId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The contract's own fees come from its PrivilegeId through the same lookup.
        /// </summary>
        Dictionary<ItemId, FeeRate> GetContractFee(ContractInfo contract)
        {
            return GetPrivilegeFee(contract.PrivilegeId, contract);
        }

        /// <summary>
        /// Uses the same tactic search as InitDeposit. One difference: without group tactics,
        /// FeeRate is overwritten even when the lookup returns null, while the group branch keeps
        /// the old value on null.
        /// </summary>
        void InitFee()
        {
            ContractItems.Look(delegate(ICollection<ContractInfo> cs)
            {
                groupTacticses.Look(delegate(GroupTacticsCollections gs)
                {
                    if (gs.Count == 0)
                    {
                        foreach (ContractInfo c in cs)
                        {
                            c.FeeRate = GetContractFee(c);
                        }
                    }
                    else
                    {
                        foreach (ContractInfo c in cs)
                        {
                            GroupTactics gt = gs[c.ExchangeId, GroupPrivilegeType.Contract, c.ContractId];
                            if (gt == null)
                            {
                                GoodsInfo goods = GoodsItems[c.GoodsId];
                                if (goods != null)
                                {
                                    do
                                    {
                                        gt = gs[c.ExchangeId, GroupPrivilegeType.Goods, goods.GoodsId];
                                        if (gt != null || goods.ParentId == null)
                                        {
                                            break;
                                        }
                                        GoodsInfo g = GoodsItems[goods.ParentId];
                                        goods = g;
                                    }
                                    while (goods != null);
                                }
                            }
                            if (gt == null)
                            {
                                gt = gs[c.ExchangeId];
                            }
                            Dictionary<ItemId, FeeRate> fee;
                            if (gt == null)
                            {
                                fee = GetContractFee(c);
                            }
                            else
                            {
                                fee = GetPrivilegeFee(gt.PrivilegeId, c);
                                if (fee == null)
                                {
                                    fee = GetContractFee(c);
                                }
                            }
                            if (fee != null)
                            {
                                c.FeeRate = fee;
                            }
                        }
                    }
                });
            });
        }
        /// <summary>
        /// Attaches the price currency and its current and last exchange rates to each contract.
        /// When the currency is unknown, both rates are 1, so amounts are left unconverted.
        /// </summary>
        void InitContractRate()
        { 
            ContractItems.Look(delegate(ICollection<ContractInfo> cs)
            {
                CurrencyInfo ci;
                foreach (ContractInfo c in cs)
                {
                    
                    ci = CurrencyItems[c.PriceUnit];
                    c.CurInfo = ci;
                    if (ci != null)
                    {
                        c.ExchangeRate = ci.ExchangeRate;
                        c.ExchangeRateLast = ci.ExchangeRateLast;
                    }
                    else {
                        c.ExchangeRateLast = 1;
                        c.ExchangeRate = 1;
                    }
                }
            });
        }

        #endregion

        #region 行情更新
        /// <summary>
        /// Subscribed only after start-up completes. Non-null changes are queued on the dealer
        /// rather than handled on the caller's thread.
        /// </summary>
        protected void QuotaionItems_BalancePriceChanged(object sender, DataEventArgs<QuotationInfo> e)
        {
            if (e.Data == null) { return; }
            dealer.Add(e.Data);
        }

        /// <summary>
        /// Start-up path for quotations: store, remove from the awaited set and, if that completed
        /// the set, send the Quotation progress report. All of this happens under the same lock
        /// InitDealInfo uses.
        /// </summary>
        private void AddQuotationInit(QuotationInfo info)
        {
            lock (quotationInitLocker)
            {
                QuotaionItems.Add(info);
                CheckQuotationInitOver(info);
                if (QuotationFired)
                {
                    FireIniting(MessageType.Quotation);
                }
            }
        }

        /// <summary>
        /// Public entry point for quotations. It uses whichever handler QuotationAction currently
        /// holds, so the start-up path and the later path need no branch here.
        /// </summary>
        public void AddQuotation(QuotationInfo info)
        {
            logger.Debug("Received Quotation {0} {1}", info.ExchangeId, info.ContractId);
            QuotationAction(info);
        }

        /// <summary>
        /// Recalculates fuse data on the stored quotation when a market state's fuse changes. A
        /// FuseState of "A", or a contract whose Fuse is 0, gets CountFuse with no arguments;
        /// otherwise the contract's Fuse and MinDiffPrice are passed. Without a stored quotation
        /// nothing happens, and a non-"A" state for an unknown contract is also ignored.
        /// </summary>
        private void MarketStateItems_FuseChanged(object sender, DataEventArgs<MarketState> e)
        {
            QuotaionItems.Look(delegate(QuotationInfoCollections q)
            {
                QuotationInfo qi = q[e.Data.ExchangeId, e.Data.ContractId];
                if (qi != null)
                {
                    if ("A".Equals(e.Data.FuseState))
                    {
                        qi.CountFuse();
                    }
                    else 
                    {
                        ContractInfo ci = ContractItems[e.Data.ExchangeId, e.Data.ContractId];
                        if (ci != null)
                        {
                            if (ci.Fuse == 0)
                            {
                                qi.CountFuse();
                            }
                            else
                            {
                                qi.CountFuse(ci.Fuse, ci.MinDiffPrice);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Same decision as for a fuse change, but starting from the quotation. A contract whose
        /// Fuse is non-zero but has no recorded market state gets no calculation.
        /// </summary>
        private void QuotaionItems_NeedCountFused(object sender, DataEventArgs<QuotationInfo> e)
        {
            ContractInfo ci = ContractItems[e.Data.ExchangeId, e.Data.ContractId];
            if (ci != null)
            {
                if (ci.Fuse == 0)
                {
                    e.Data.CountFuse();
                }
                else
                {
                    MarketState ms = MarketStateItems[e.Data.ExchangeId, e.Data.ContractId];
                    if (ms != null)
                    {
                        if ("A".Equals(ms.FuseState))
                        {
                            e.Data.CountFuse();
                        }
                        else
                        {
                            e.Data.CountFuse(ci.Fuse, ci.MinDiffPrice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dealer callback. It ignores unknown contracts, caches the new balance price for
        /// CountBalanceOnDeal, revalues that contract's position details and writes the per-client
        /// sums. It then refreshes the account balance of the contract's exchange currency only.
        /// </summary>
        private void dealer_QuotationChanged(QuotationInfo quotation)
        {
            if (ContractItems[quotation.ExchangeId, quotation.ContractId] == null)
            {
                return;
            }
            // Cached before revaluing, so a deal handled at the same time already values its new
            // detail at this price.
            lock (balancePriceCache)
            {
                balancePriceCache[quotation.ExchangeId + MergeChar + quotation.ContractId] = quotation.BalancePrice;
            }
            QuotationInfo qinfo = quotation;
            Dictionary<string, BalanceCount> dic = new Dictionary<string, BalanceCount>();
            CurrencyInfo ci = CurrencyItems[ContractItems[qinfo.ExchangeId, qinfo.ContractId].PriceUnit];
            PositionDetailItems.OnBalancePriceChanged(qinfo.ExchangeId, qinfo.ContractId, quotation.BalancePrice, ci == null ? 1 : ci.ExchangeRate,
                delegate(PositionDetail detail)
                {
                    BalanceCount bc;
                    if (!dic.TryGetValue(detail.ClientId, out bc))
                    {
                        bc = new BalanceCount();
                        dic[detail.ClientId] = bc;
                    }
                    if (detail.BuyDirection)
                    {
                        bc.BuyBalance += detail.Balance;
                        if (detail.TodayPosition)
                        {
                            bc.BuyBalanceToday += detail.Balance;
                        }
                    }
                    else if (detail.DepositWay)
                    {
                        bc.SellBalanceDpst += detail.Balance;
                        if (detail.TodayPosition)
                        {
                            bc.SellBalanceDpstToday += detail.Balance;
                        }
                    }
                    else
                    {
                        bc.SellBalanceRcpt += detail.Balance;
                        if (detail.TodayPosition)
                        {
                            bc.SellBalanceRcptToday += detail.Balance;
                        }
                    }
                    accountBalanceCache.AddPositionDetail(detail);
                });
            // The sums are written while the position collection is held through Look.
            PositionItems.Look(delegate(PositionCollections ps)
            {
                foreach (KeyValuePair<string, BalanceCount> kv in dic)
                {
                    ps.SetBalance(kv.Key, qinfo.ExchangeId, qinfo.ContractId, kv.Value);
                }
            });
            string curId = ExchangeItems[qinfo.ExchangeId].CurId;
            long balance, available;
            accountBalanceCache.Balance(curId, out balance, out available);
            AccountItems.OnBalanceChanged(curId, balance, available);
            logger.Info("Count Balance "+ qinfo.ToString());
        }

        #endregion

        #region 成交计算
        /// <summary>
        /// Values one new or changed detail at the last cached balance price of its contract, not
        /// at the deal price. It adds the detail to the balance cache and refreshes the exchange
        /// currency's account balance. If no price has been cached yet, the detail is left as it is
        /// and the account is not touched.
        /// </summary>
        public void CountBalanceOnDeal(long dealPrice, PositionDetail detail)
        {
            long balancePrice;
            // The cache stays locked for the whole update, so the price cannot change between
            // valuation and the account refresh.
            lock (balancePriceCache)
            {
                if (balancePriceCache.TryGetValue(detail.ExchangeId + MergeChar + detail.ContractId, out balancePrice))
                {
                    CurrencyInfo ci = CurrencyItems[ContractItems[detail.ExchangeId, detail.ContractId].PriceUnit];
                    detail.OnBalancePriceChanged(balancePrice, ci == null ? 1 : ci.ExchangeRate);
                    accountBalanceCache.AddPositionDetail(detail);
                    string curId = ExchangeItems[detail.ExchangeId].CurId;
                    long balance, available;
                    accountBalanceCache.Balance(curId, out balance, out available);
                    AccountItems.OnBalanceChanged(curId, balance, available);
                }
            }
        }
        #endregion

        #region 本地设置
        /// <summary>
        /// The getter reads localParams without locking. The setter needs a non-null value, because
        /// it reads ExchangeId from it.
        /// </summary>
        public ExchangeInfo LocalExchange {
            get {
                return localParams == null ? null : localParams.ExchangeInfo;
            }
            set {
                lock (localLocker)
                {
                    localParams = new LocalParams(value, ContractItems[value.ExchangeId], MemberInfo[value.ExchangeId]);
                    if (LocalChanged0 != null)
                    {
                        LocalChanged0(this, new DataEventArgs<LocalParams>(localParams));
                    }
                }
            }
        }

        /// <summary>
        /// Private backing event. The public LocalChanged accessors add the replay-on-subscribe
        /// behaviour on top of it.
        /// </summary>
        private event EventHandler<DataEventArgs<LocalParams>> LocalChanged0;

        /// <summary>
        /// A new handler is called at once with the current localParams and subscribed under the
        /// same lock as the setter, so it cannot miss a change made between the two steps.
        /// </summary>
        public event EventHandler<DataEventArgs<LocalParams>> LocalChanged
        {
            add
            {
                lock (localLocker)
                {
                    value(this, new DataEventArgs<LocalParams>(localParams));
                    LocalChanged0 += value;
                }
            }
            remove
            {
                LocalChanged0 -= value;
            }
        }
        /// <summary>
        /// Replays every market state already known to a new handler and then subscribes it to the
        /// collection's Changed event; the handler is stored on the collection, not here.
        /// </summary>
        public event EventHandler<DataEventArgs<MarketState>> MarketStateChanged {
            add {
                MarketStateItems.Look(delegate(ICollection<MarketState> states) {
                    foreach (MarketState state in states)
                    {
                        value(this, new DataEventArgs<MarketState>(state));
                    }
                });
                MarketStateItems.Changed += value;
            }
            remove {
                MarketStateItems.Changed -= value;
            }
        }
        #endregion

        #region 交易事件

        /// <summary>
        /// Reserves resources before an order is recorded and returns 0 or a code. An opening order
        /// on deposit freezes Deposit(price, LeftQtt, rates, exchange rate) on its exchange
        /// currency, returning 10210 if that fails. A non-deposit opening order freezes receipts of
        /// the goods, returning 10220 if that fails. A closing order reserves LeftQtt on the
        /// opposite side's position, returning 10206 if that fails. Only on 0 is the order stored
        /// as another party's order or an own one.
        /// </summary>
        protected int AddOrdering(bool other, OrderInfo order)
        {
            int ret = 0;
            ExchangeInfo ei = ExchangeItems[order.ExchangeId];
            if (order.OffsetFlag == OffsetFlag.Open)
            {
                ContractInfo ci = ContractItems[order.ExchangeId, order.ContractId];
                if (order.DepositWay)
                {
                    long deposit = TradingUtils.Deposit(order.OrderPrice, order.LeftQtt, order.DepositRate, order.DepositRatio, ci.ExchangeRate);
                    if (!AccountItems.FrzOnOrdering(ei.CurId, deposit))
                    {
                        ret = 10210;
                    }
                }
                else if (!ReceiptItems.FrzOnOrdering(ContractItems[order.ExchangeId, order.ContractId].GoodsId, order.LeftQtt))
                {
                    ret = 10220;
                }
            }
            else if(!PositionItems.OnCloseOrdering(order.ClientId, order.ExchangeId, order.ContractId, !order.BuyDirection,
                order.DepositWay, order.OrderType, order.LeftQtt))
            {
                ret = 10206;
            }
            if (ret == 0)
            {
                if (other)
                {
                    OrderItems.OnOtherOrdered(order);
                }
                else
                {
                    OrderItems.OnOrdering(order);
                }
            }
            return ret;
        }

        /// <summary>
        /// Settles pending orders against the exchange's responses before the order list is
        /// updated. The prices, rates and LeftQtt read here are therefore the ones AddOrdering
        /// reserved with. On success with changed deposit rates, the difference is frozen; for
        /// example, 1,000 under the order's rates and 1,200 under the response's freezes 200 more,
        /// and a fall gives a negative amount. On failure, the reservation is released the same way
        /// it was made.
        /// </summary>
        protected void AddOrderResponse(params OrderResponse[] infos)
        {
            OrderItems.Look(delegate(OrderInfoCollections orders) {
                OrderInfo i;
                ContractInfo ci;
                long frz, unfrz;
                foreach (OrderResponse info in infos)
                {
                    i = orders[info.Sequence];
                    ci = ContractItems[i.ExchangeId, i.ContractId];
                    if (info.ResultCode == 0)
                    {
                        if (i.OffsetFlag == OffsetFlag.Open && i.DepositWay &&
                            (info.DepositRate != i.DepositRate || info.DepositRatio != i.DepositRatio))
                        {
                            frz = TradingUtils.Deposit(i.OrderPrice, i.LeftQtt, info.DepositRate, info.DepositRatio, ci.ExchangeRate) -
                                TradingUtils.Deposit(i.OrderPrice, i.LeftQtt, i.DepositRate, i.DepositRatio, ci.ExchangeRate);
                            AccountItems.FrzOnOrdered(ExchangeItems[i.ExchangeId].CurId, frz);
                        }
                    }
                    else {
                        if (i.OffsetFlag == OffsetFlag.Open)
                        {
                            if (i.DepositWay)
                            {
                                unfrz = TradingUtils.Deposit(i.OrderPrice, i.LeftQtt, i.DepositRate, i.DepositRatio, ci.ExchangeRate);
                                AccountItems.UnFrzOnOrderFail(ExchangeItems[i.ExchangeId].CurId, unfrz);
                            }
                            else
                            {
                                ReceiptItems.UnFrzOnOrderFail(ContractItems[i.ExchangeId, i.ContractId].GoodsId, i.LeftQtt);
                            }
                        }
                        else
                        {
                            PositionItems.OnCloseOrderFail(i.ClientId, i.ExchangeId, i.ContractId, !i.BuyDirection, i.DepositWay, i.OrderType,
                                i.LeftQtt);
                        }
                    }
                }
                orders.OnOrderResponse(infos);
            });
        }

        /// <summary>
        /// Only the order list is updated here; nothing is released until the cancel bulletin
        /// arrives.
        /// </summary>
        internal void OrderCanceling(CancelOrderRequest request)
        {
            OrderItems.OnCanceling(request);
        }

        protected void CancelResponse(params CancelOrderResponse[] infos)
        {
            OrderItems.OnCancelResponse(infos);
        }

        /// <summary>
        /// For each cancelled order, releases what its remaining LeftQtt still holds: deposit,
        /// receipts or reserved closing position. OnOrderCanceled runs after the loop, so LeftQtt
        /// is still the pre-cancel quantity while the releases are computed.
        /// </summary>
        internal void OnCancelBulletin(bool force, params CancelBulletin[] infos)
        {
            long unfrz;
            OrderInfo i;
            ContractInfo ci;
            foreach (CancelBulletin info in infos)
            {
                i = OrderItems[info.CancelOrderId];
                ci = ContractItems[i.ExchangeId, i.ContractId];
                if (i.OffsetFlag == OffsetFlag.Open)
                {
                    if (i.DepositWay)
                    {
                        unfrz = TradingUtils.Deposit(i.OrderPrice, i.LeftQtt, i.DepositRate, i.DepositRatio, ci.ExchangeRate);
                        AccountItems.UnFrzOnCancelOrder(ExchangeItems[i.ExchangeId].CurId, unfrz);
                    }
                    else
                    {
                        ReceiptItems.UnFrzOnOrderCanceled(ContractItems[i.ExchangeId, i.ContractId].GoodsId, i.LeftQtt);
                    }
                }
                else
                {
                    PositionItems.OnCloseOrderCanceled(i.ClientId, i.ExchangeId, i.ContractId, !i.BuyDirection, i.DepositWay, i.OrderType,
                        i.LeftQtt);
                }
            }
            OrderItems.OnOrderCanceled(force, infos);
        }

        /// <summary>
        /// Applies each deal. An open deal creates a today position detail at the deal price,
        /// values it at the cached balance price and adds it to details and positions. A close deal
        /// reduces details and records the result in the position sums. Receipts and the account
        /// are updated in both cases. The order is updated afterwards, because the deposit split
        /// below reads its pre-deal LeftQtt.
        /// </summary>
        internal void OnDealBulletin(bool hasOrder, params DealInfoBulletin[] infos)
        {
            ContractInfo ci;
            OrderInfo oi;
            long frz, unfrz;
            foreach (DealInfoBulletin info in infos)
            {
                ci = ContractItems[info.ExchangeId, info.ContractId];
                if (info.OffsetFlag == OffsetFlag.Open)
                {
                    PositionDetail detail = new PositionDetail(info.DetailSeq, info.ClientId, info.ClearingClientId, info.ExchangeId, info.ContractId,
                        info.BuyDirection, info.DepositWay, info.DealPrice, info.DealPrice, info.DealQtt, info.DealQtt,
                        info.DepositRate, info.DepositRadio, info.DepositType, true, info.DealTime, 0, 0, 0, ci.ExchangeRate);
                    QuotaionItems.Look(delegate(QuotationInfoCollections q)
                    {
                        CountBalanceOnDeal(info.DealPrice, detail);
                    });
                    PositionDetailItems.OnOpenDealed(detail);
                    PositionItems.OnOpenDealed(detail);
                    frz = 0;
                    unfrz = 0;
                    if (info.DepositWay)
                    {
                        if (hasOrder)
                        {
                            oi = OrderItems[info.OrderId];
                            // Share of the order's frozen deposit that belongs to the dealt
                            // quantity, as deposit for LeftQtt minus deposit for LeftQtt −
                            // DealQtt. Example: LeftQtt 10 and DealQtt 4 gives Deposit(10) −
                            // Deposit(6). Without an order it stays 0.
                            frz = TradingUtils.Deposit(oi.OrderPrice, oi.LeftQtt, oi.DepositRate, oi.DepositRatio, ci.ExchangeRate)
                                - TradingUtils.Deposit(oi.OrderPrice, oi.LeftQtt - info.DealQtt, oi.DepositRate, oi.DepositRatio, ci.ExchangeRate);
                        }
                        // Deposit for the dealt quantity at the deal price and the deal's own
                        // rates. It goes to OnOpenDealed together with the order share above.
                        unfrz = TradingUtils.Deposit(info.DealPrice, info.DealQtt, info.DepositRate, info.DepositRadio, ci.ExchangeRate);
                    }
                    else
                    {
                        ReceiptItems.OnOpenDealed(ContractItems[info.ExchangeId, info.ContractId].GoodsId, hasOrder, info.DealQtt);
                    }
                    AccountItems.OnOpenDealed(hasOrder, ExchangeItems[info.ExchangeId].CurId, info.Poundage, frz, unfrz, info.DepositReal);
                }
                else 
                {
                    PositionDetailItems.Look(delegate(PositionDetailCollections detailItems) {
                        bool maxOpen;
                        // maxOpen comes back from the detail lookup. When it is set, the default
                        // close path passes the quantity, cost, deposit, balance change and
                        // turnover a second time; otherwise it passes zeros in those places.
                        PositionDetail detail = PositionDetailItems.OnCloseDeal(info.DetailSeq, !info.BuyDirection, info.DepositWay, info.DealPrice, info.DealQtt, out maxOpen);
                        QuotaionItems.Look(delegate(QuotationInfoCollections q)
                        {
                            CountBalanceOnDeal(info.DealPrice, detail);
                        });
                        // Turnover is valued at the detail's open price, not at the deal price;
                        // Math.Abs makes the deal quantity's sign irrelevant.
                        long turnover = detail.OpenPrice * Math.Abs(info.DealQtt);
                        if (info.OrderType == OrderType.CloseToday)
                        {
                            PositionItems.OnCloseDealToday(hasOrder, info.ClientId, info.ExchangeId, info.ContractId, !info.BuyDirection, info.DepositWay, info.DealQtt, info.OpenCost, info.Deposit, detail.Balance - detail.LastBalance, turnover);
                        }
                        else {
                            PositionItems.OnCloseDealDefault(hasOrder, info.ClientId, info.ExchangeId, info.ContractId, !info.BuyDirection, info.DepositWay, info.DealQtt, 
                                maxOpen ? info.DealQtt : 0, info.OpenCost, maxOpen ? info.OpenCost : 0, info.Deposit, maxOpen ? info.Deposit : 0, detail.Balance - detail.LastBalance, 
                                maxOpen ? detail.Balance - detail.LastBalance : 0, turnover, maxOpen ? turnover : 0);
                        }
                        if (!info.DepositWay)
                        {
                            ReceiptItems.OnCloseDealed(ContractItems[info.ExchangeId, info.ContractId].GoodsId, info.DealQtt);
                        }
                        AccountItems.OnCloseDealed(ExchangeItems[info.ExchangeId].CurId, info.Poundage, info.Deposit, info.Balance, info.DepositReal);
                    });
                }
                if (hasOrder)
                {
                    OrderItems.OnOrderDealed(info);
                }
                // Every deal is recorded, whether or not it belonged to a known order.
                DealItems.Add(info);
            }
        }
        #endregion
    }
}
