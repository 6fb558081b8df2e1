/*
 * Defines the option lists behind the risk query settings and a per-key group of positions that
 * simulates forced closing. Formula, PriceType and PriceUnitType each hold a fixed array of code
 * and label pairs. _PositionSumInfo stores _PositionInfo entries that share one hedge key and sums
 * their fields. Close routes non-hedge groups to Close0 and hedge groups to Close1. Both
 * repeatedly pick a position, price it from the shared quotation dictionary and add to CloseQtt
 * and CloseQttSuggest until the negative fund reaches zero or nothing is left to close.
 * CountHedgeDepositReal reads the CloseQtt and ClosePrice that Close writes, so its figures
 * reflect a close only after Close has run.
 */
using JALRITIA.DORVITEC.Trade.Quotation;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Base;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Runtime;
using static JALRITIA.DORVITEC.Resources;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Risk
{
    public partial class MemberRiskControl
    {
        #region 查询条件

        /// <summary>
        /// A plain bag of query inputs with no checks; groupId and value are nullable, so callers
        /// can leave them unset.
        /// </summary>
        public class QueryCondition
        {
            public string memberid { get; set; }
            public long? groupId { get; set; }
            public string memberName { get; set; }
            //风险公式
            public string riskFormula { get; set; }
            //价格浏览方式
            public string unit { get; set; }
            //浏览单位
            public string type { get; set; }
            //可用资金分界线
            public double riskExcept { get; set; }
            //值
            public long? value { get; set; }

            public QueryCondition()
            {
            }
        }

        #endregion

        #region NameText

        /// <summary>
        /// Pairs a code in Name with a label in Text; both are set only through the constructor, so
        /// an instance never changes after creation.
        /// </summary>
        public class NameText
        {
            public string Text { get; private set; }
            public string Name { get; private set; }
            public NameText(string name, string text)
            {
                Name = name;
                Text = text;
            }

            public override string ToString()
            {
                // A null Text and an empty Text both give string.Empty, so ToString never returns
                // null.
                if (!string.IsNullOrEmpty(Text))
                    return Text;
                return string.Empty;
            }
        }

        /// <summary>
        /// The risk formula choices: Name holds the code and Text the formula shown. The array
        /// starts with code "4", so a code's position in the array is not its value, and lookups
        /// must match Name.
        /// </summary>
        public class Formula : NameText
        {
            public Formula(string name, string text)
                : base(name, text)
            {
            }

            private static Formula[] formulas;
            /// <summary>
            /// Returns the shared static array itself, so writing an element through it changes the
            /// list for every caller.
            /// </summary>
            public static Formula[] Formulas
            {
                get { return formulas; }
            }

            /// <summary>
            /// Runs once, before the first use of Formulas, so the array is filled whenever the
            /// property is read.
            /// </summary>
            static Formula()
            {
                formulas = new Formula[] { new Formula("4", "占用/(占用+可用)"),
                new Formula("1", "(可用+报单冻结+可负债金额)/(占用保证金-可负债金额)"),
                new Formula("2", "占用/(可用+占用+报单冻结-(负的账面盈亏*0.17/1.17))"),
                new Formula("3", "占用/(可用+占用+报单冻结)"),
                new Formula("5","∑(订货量*最新价*定金率)/权益"),
                new Formula("6","(占用-可用)/占用")};              
            }
        }

        /// <summary>
        /// Price source choices; the codes run 5, 1, 2, 3 in array order, so match on Name rather
        /// than index.
        /// </summary>
        public class PriceType : NameText
        {
            public PriceType(string name, string text)
                : base(name, text)
            {
            }

            private static PriceType[] priceTypes;
            public static PriceType[] PriceTypes
            {
                get { return priceTypes; }
            }

            /// <summary>
            /// Fills the shared array once, before the first read of PriceTypes.
            /// </summary>
            static PriceType()
            {
                priceTypes = new PriceType[] { new PriceType("5", "结算价"), new PriceType("1", "最新价"), new PriceType("2", "前N笔/分钟/小时/日"), new PriceType("3", "指定价格") };
            }
        }

        /// <summary>
        /// Unit choices for price browsing, with codes 1 to 4 in array order.
        /// </summary>
        public class PriceUnitType : NameText
        {
            public PriceUnitType(string name, string text)
                : base(name, text)
            {
            }

            private static PriceUnitType[] priceUnitTypes;
            public static PriceUnitType[] PriceUnitTypes
            {
                get { return priceUnitTypes; }
            }

            /// <summary>
            /// Fills the shared array once, before the first read of PriceUnitTypes.
            /// </summary>
            static PriceUnitType()
            {
                priceUnitTypes = new PriceUnitType[] { new PriceUnitType("1", "笔"), new PriceUnitType("2", "分钟"), new PriceUnitType("3", "小时"), new PriceUnitType("4", "日") };
            }
        }

        #endregion

        /// <summary>
        /// Connected and ConnectInited both show as connected.
        /// </summary>
        private static Dictionary<QuotationState, string> qstates = new Dictionary<QuotationState, string> {
            {QuotationState.Connecting,"连接中..."},
            {QuotationState.Connected,"已连接."},
            {QuotationState.ConnectIniting,"连接初始化..."},
            {QuotationState.ConnectInited,"已连接."},
            {QuotationState.ConnectFailed,"连接失败."},
            {QuotationState.DisConnected,"连接已断开."}
        };

        #region 持仓列表

        private partial class _PositionSumInfo
        {
            /// <summary>
            /// The position GetClosePositionInfo1 last chose for buying, reused while it still has
            /// room to close. It is replaced only when a new pick is made.
            /// </summary>
            private _PositionInfo lastBuy;
            /// <summary>
            /// The same cache as lastBuy, for the selling side.
            /// </summary>
            private _PositionInfo lastSell;
            /// <summary>
            /// Guards dic in the sum properties, Add, Remove and Look.
            /// </summary>
            private object Locker = new object();
            /// <summary>
            /// Holds one entry per _PositionInfo.Key; adding a position with an existing key
            /// replaces the earlier entry.
            /// </summary>
            private Dictionary<string, _PositionInfo> dic = new Dictionary<string, _PositionInfo>();

            /// <summary>
            /// The hedge values are fixed at construction. HedgeDepositReal is the base that
            /// CountHedgeDepositReal subtracts the recomputed deposit from.
            /// </summary>
            public _PositionSumInfo(string key, bool isHedge, long hedgeDepositRate, long hedgeDepositReal)
            {
                Key = key;
                IsHedge = isHedge;
                HedgeDepositRate = hedgeDepositRate;
                HedgeDepositReal = hedgeDepositReal;
            }

            public string Key { get; private set; }
            public bool IsHedge { get; private set; }
            public long HedgeDepositRate { get; private set; }
            public long HedgeDepositReal { get; private set; }

            /// <summary>
            /// Sums _Balance over all entries under Locker. An empty group gives 0.
            /// </summary>
            public long BalanceSum
            {
                get
                {
                    long sum = 0;

                    lock (Locker)
                    {
                        foreach (var info in dic)
                        {
                            sum += info.Value._Balance;
                        }
                    }

                    return sum;
                }
            }

            /// <summary>
            /// Total quantity the close simulation has marked for closing, summed under Locker.
            /// </summary>
            public long CloseQttSum
            {
                get
                {
                    long sum = 0;

                    lock (Locker)
                    {
                        foreach (var info in dic)
                        {
                            sum += info.Value.CloseQtt;
                        }
                    }

                    return sum;
                }
            }

            /// <summary>
            /// Total suggested close quantity, taken from CloseQttSuggest, which the close methods
            /// add to separately from CloseQtt.
            /// </summary>
            public long CloseQttSuggestSum
            {
                get
                {
                    long sum = 0;

                    lock (Locker)
                    {
                        foreach (var info in dic)
                        {
                            sum += info.Value.CloseQttSuggest;
                        }
                    }

                    return sum;
                }
            }

            /// <summary>
            /// Total deposit-available quantity, the ceiling each position's CloseQtt is checked
            /// against when picking what to close.
            /// </summary>
            public long DepositAvlbQttSum
            {
                get
                {
                    long sum = 0;

                    lock (Locker)
                    {
                        foreach (var info in dic)
                        {
                            sum += info.Value.DepositAvailableQtt;
                        }
                    }

                    return sum;
                }
            }

            /// <summary>
            /// Accepts a position only when its KeyHedge equals this group's Key; any other
            /// position is ignored without error. A position with a repeated Key overwrites the
            /// earlier one.
            /// </summary>
            public void Add(_PositionInfo _info)
            {
                if (!_info.KeyHedge.Equals(Key))
                    return;

                lock (Locker)
                {
                    dic[_info.Key] = _info;
                }
            }

            /// <summary>
            /// Removing a key that is absent does nothing.
            /// </summary>
            public void Remove(_PositionInfo _info)
            {
                lock (Locker)
                {
                    if (dic.ContainsKey(_info.Key))
                        dic.Remove(_info.Key);
                }
            }

            /// <summary>
            /// Runs the action on each entry under Locker. The action must not add to or remove
            /// from this group, because changing dic during the enumeration throws.
            /// </summary>
            public void Look(Action<_PositionInfo> action)
            {
                if (action == null)
                    return;

                lock (Locker)
                {
                    foreach (var info in dic)
                    {
                        action(info.Value);
                    }
                }
            }

            /// <summary>
            /// Gives three totals after a close. ablvBalance sums floating losses on the closed
            /// quantity. balanceFree sums, per position, that loss plus the after-tax result of
            /// closing at ClosePrice. depositFree is the deposit the close releases.
            /// </summary>
            public void CountHedgeDepositReal(out long depositFree, out long balanceFree, out double ablvBalance)
            {
                ablvBalance = 0;

                if (IsHedge)
                {
                    depositFree = 0;
                    balanceFree = 0;

                    double buyDepositSum = 0;
                    double sellDepositSum = 0;
                    double depositDif = 0;

                    foreach (var info in dic)
                    {
                        // The deposit left on this position once CloseQtt lots at the average
                        // deposit are taken out, added to the total for its direction.
                        depositDif = (info.Value.DepositSum - info.Value._AvgDeposit * info.Value.CloseQtt);
                        if (info.Value.BuyDirection)
                            buyDepositSum += depositDif;
                        else
                            sellDepositSum += depositDif;

                        //计算X总可用资金
                        double balance = (info.Value.BuyDirection ? 1 : -1) * (info.Value._BalancePrice - info.Value._AvgPrice) * (info.Value.ExchangeRate == 0 ? 1 : info.Value.ExchangeRate);
                        // Only a floating loss counts here. For example, a buy with _AvgPrice 100,
                        // _BalancePrice 95 and ExchangeRate 0 (treated as 1) has balance -5; with
                        // CloseQtt 10, it adds 50.
                        if (balance < 0)
                            ablvBalance += (balance < 0 ? -balance : 0) * info.Value.CloseQtt;

                        //计算平仓实时可用资金
                        double balance1 = (info.Value.BuyDirection ? 1 : -1) * (info.Value.ClosePrice - info.Value._AvgPrice) * (info.Value.ExchangeRate == 0 ? 1 : info.Value.ExchangeRate);
                        // The close result is divided by TaxRate, as in CloseQtt0, so balanceFree
                        // and the close simulation use the same after-tax figure.
                        balance1 = balance1 / info.Value.TaxRate;
                        //可负债资金
                        var _balanceFree = Round((balance < 0 ? -balance : 0) * info.Value.CloseQtt + balance1 * info.Value.CloseQtt);

                        //合计
                        balanceFree += _balanceFree;
                    }

                    // Recomputes the hedge deposit from the remaining buy and sell deposit totals.
                    var depositReal = GetDepositReal(buyDepositSum, sellDepositSum);
                    // The released deposit is the stored HedgeDepositReal minus the recomputed
                    // value, so it grows as more lots are marked closed.
                    depositFree = HedgeDepositReal - depositReal;
                }
                else
                {
                    depositFree = 0;
                    balanceFree = 0;

                    double depositSum = 0;

                    foreach (var info in dic)
                    {
                        // Without hedging, each closed lot releases its full average deposit, so
                        // the freed deposit is a plain sum of _AvgDeposit times CloseQtt.
                        depositSum += info.Value._AvgDeposit * info.Value.CloseQtt;

                        //计算X总可用资金
                        double balance = (info.Value.BuyDirection ? 1 : -1) * (info.Value._BalancePrice - info.Value._AvgPrice) * (info.Value.ExchangeRate == 0 ? 1 : info.Value.ExchangeRate);
                        if (balance < 0)
                            ablvBalance += (balance < 0 ? -balance : 0) * info.Value.CloseQtt;

                        //计算平仓实时可用资金
                        double balance1 = (info.Value.BuyDirection ? 1 : -1) * (info.Value.ClosePrice - info.Value._AvgPrice) * (info.Value.ExchangeRate == 0 ? 1 : info.Value.ExchangeRate);
                        balance1 = balance1 / info.Value.TaxRate;
                        //可负债资金
                        var _balanceFree = Round((balance < 0 ? -balance : 0) * info.Value.CloseQtt + balance1 * info.Value.CloseQtt);

                        //合计
                        balanceFree += _balanceFree;
                    }

                    depositFree = Round(depositSum);
                }
            }

            /// <summary>
            /// Returns at most one contract per goods ID, chosen by the first-close rule. Only
            /// contracts with a position that still has room, meaning 0 &lt;= CloseQtt &lt;
            /// DepositAvailableQtt, are considered. Any other type leaves the list empty.
            /// </summary>
            private List<string> GetFirstCloseContracts(Dictionary<string, QuotationInfo> qs, FirstCloseType type)
            {
                List<string> contracts = new List<string>();

                List<string> contractIds = new List<string>();

                //为所有持仓列表中的基础合约数量执行“可用订货量的总和”然后再计算“结算订货量”
                foreach (var info in dic)
                {
                    // Collects distinct contract IDs, so two positions on one contract, such as a
                    // buy and a sell, yield one entry.
                    if (info.Value.CloseQtt < info.Value.DepositAvailableQtt && info.Value.CloseQtt >= 0 && !contractIds.Contains(info.Value.ContractId))
                    {
                        contractIds.Add(info.Value.ContractId);
                    }
                }

                // Near keeps, for each goods ID, the contract that delivers earliest and has not
                // yet expired.
                if (type == FirstCloseType.Near)
                {

                    var _goods = new Dictionary<string, Contract>();
                    foreach (var c in contractIds)
                    {
                        var contract = DataInit.GetContractInfo(RuntimeValues.ActiveMarketId, c);
                        if (contract != null)
                        {
                            //最新日期
                            var dt = DateTime.Now.ToString("yyyyMMdd").PadRight(12, '0');

                            var goodsId = contract.GoodsID;
                            // The first contract seen for a goods ID is stored without the expiry
                            // check. A later one replaces it only if its EndDay is not before
                            // today and is earlier than the stored EndDay.
                            if (_goods.ContainsKey(goodsId))
                            {
                                //未过期且交割日期更早的合约,为近交割合约
                                if (string.Compare(dt, contract.EndDay) <= 0 && string.Compare(contract.EndDay,_goods[goodsId].EndDay)<0)
                                {
                                    _goods[goodsId] = contract;
                                }
                            }
                            else
                            {
                                _goods[goodsId] = contract;
                            }
                        }
                    }

                    foreach (var c in _goods)
                    {
                        contracts.Add(c.Value.ContractID);
                    }
                }
                else if (type == FirstCloseType.Position)
                {
                    // Position keeps, for each goods ID, the contract whose quotation shows the
                    // largest Position.
                    var _goods = new Dictionary<string, QuotationInfo>();
                    foreach (var c in contractIds)
                    {
                        var contract = DataInit.GetContractInfo(RuntimeValues.ActiveMarketId, c);
                        QuotationInfo quotation;
                        lock (qs)
                        {
                            // Uses the dictionary indexer, so a contract with no entry in qs
                            // throws rather than being skipped.
                            quotation = qs[QuotationKey(RuntimeValues.ActiveMarketId, c)];
                        }
                        if (contract != null && quotation != null)
                        {
                            var goodsId = contract.GoodsID;
                            // On equal Position the earlier contract stays, because only a
                            // strictly larger value replaces it.
                            if (_goods.ContainsKey(goodsId))
                            {
                                //当前持仓大于上一个时,为持仓量最大合约
                                if (_goods[goodsId].Position < quotation.Position)
                                {
                                    _goods[goodsId] = quotation;
                                }
                            }
                            else
                            {
                                _goods[goodsId] = quotation;
                            }
                        }
                    }

                    foreach (var c in _goods)
                    {
                        contracts.Add(c.Value.ContractId);
                    }
                }

                return contracts;
            }

            /// <summary>
            /// On return, fund holds the amount still short, or a value of zero or more if the
            /// simulated closes covered it. avlbBalance is the floating loss the closes realised.
            /// </summary>
            public void Close(ref long fund, Dictionary<string, QuotationInfo> qs, FirstCloseType type, out double avlbBalance)
            {
                if (!IsHedge)
                {
                    Close0(ref fund, qs, out avlbBalance);
                }
                else
                {
                    Close1(ref fund, qs, type, out avlbBalance);
                }
            }
            /// <summary>
            /// Picks, among positions with CloseQtt below DepositAvailableQtt, the one with the
            /// smallest _Balance. On a tie the first one found stays. Returns null when every
            /// position is used up.
            /// </summary>
            private _PositionInfo GetClosePositionInfo0()
            {
                _PositionInfo position = null;

                foreach (var info in dic)
                {
                    if (info.Value.CloseQtt < info.Value.DepositAvailableQtt)
                    {
                        if (position == null)
                        {
                            position = info.Value;
                        }
                        else if (position._Balance > info.Value._Balance)
                        {
                            position = info.Value;
                        }
                    }
                }

                return position;
            }
            /// <summary>
            /// Closes in steps, one position per pass, working on a copy of fund that is written
            /// back at the end.
            /// </summary>
            private void Close0(ref long fund, Dictionary<string, QuotationInfo> qs, out double avlbBalance)
            {
                var _fund = fund;
                avlbBalance = 0;
                _PositionInfo position = null;

                // Stops once fund is no longer negative or once no position has quantity left, so
                // the fund may still be negative after the loop.
                while (_fund < 0 && (position = GetClosePositionInfo0()) != null)
                {
                    //获取行情
                    QuotationInfo quotation;
                    lock (qs)
                    {
                        quotation = qs[QuotationKey(RuntimeValues.ActiveMarketId, position.ContractId)];
                    }

                    //计算平仓价格
                    long closePrice = 0;
                    // A buy closes by selling, so it takes the best bid if that level has volume
                    // and otherwise the down limit. A sell takes the best ask or the up limit.
                    if (position.BuyDirection)
                    {
                        if (quotation.Buy[0][1] > 0)
                        {
                            closePrice = quotation.Buy[0][0];
                        }
                        else
                        {
                            closePrice = quotation.DownLimit;
                        }
                    }
                    else
                    {
                        if (quotation.Sell[0][1] > 0)
                        {
                            closePrice = quotation.Sell[0][0];
                        }
                        else
                        {
                            closePrice = quotation.UpLimit;
                        }
                    }

                    double blance = 0;
                    // MaxQtt is passed as maxQtt, so the cap inside CloseQtt0 comes from the
                    // position's own limits.
                    CloseQtt0(ref _fund, closePrice, position.MaxQtt, position, out blance);

                    if (blance > 0)
                    {
                        //余额
                        avlbBalance += blance;
                    }
                }

                fund = _fund;
            }
            /// <summary>
            /// Adds to position.CloseQtt the quantity that lifts fund toward zero and adds to
            /// CloseQttSuggest a matching suggested amount. It returns with no change when fund is
            /// already zero or more, or when position is null.
            /// </summary>
            private void CloseQtt0(ref long fund, long closePrice, long maxQtt, _PositionInfo position, out double avlbBalance)
            {
                var _fund = fund;
                avlbBalance = 0;

                if (_fund >= 0 || position == null)
                    return;

                //平仓前盈利
                double balanceBefore = (position.BuyDirection ? 1 : -1) * (position._BalancePrice - position._AvgPrice) * (position.ExchangeRate == 0 ? 1 : position.ExchangeRate);
                double balanceAfter = (position.BuyDirection ? 1 : -1) * (closePrice - position._AvgPrice) * (position.ExchangeRate == 0 ? 1 : position.ExchangeRate);
                balanceAfter = balanceAfter / position.TaxRate;

                // The fund gained per MinQtt lot: the floating loss given back, the average
                // deposit released and the after-tax result of closing at closePrice.
                double addfund = (balanceBefore < 0 ? -balanceBefore : 0) * position.MinQtt + position._AvgDeposit * position.MinQtt + balanceAfter * position.MinQtt;

                // The most this step may close: the smaller of maxQtt, the room left under
                // DepositAvailableQtt and MaxQtt.
                var _maxQtt = Math.Min(Math.Min(maxQtt, position.DepositAvailableQtt - position.CloseQtt), position.MaxQtt);
                var addfund1 = (balanceBefore < 0 ? -balanceBefore : 0) * _maxQtt + position._AvgDeposit * _maxQtt + balanceAfter * _maxQtt;
                // If closing the whole capped quantity still leaves fund at or below zero, all of
                // it is closed. Otherwise only enough lots to cover the shortfall are closed.
                if (_fund + addfund1 <= 0)
                {
                    _fund = Round(_fund + addfund1);
                    avlbBalance = (balanceBefore < 0 ? -balanceBefore : 0) * _maxQtt;
                    position.CloseQtt += _maxQtt;
                    // A buy records the highest close price it was given and a sell the lowest. A
                    // ClosePrice of 0 means none is set yet.
                    if (position.ClosePrice == 0)
                    {
                        position.ClosePrice = closePrice;
                    }
                    else if (position.BuyDirection && position.ClosePrice < closePrice)
                    {
                        position.ClosePrice = closePrice;
                    }
                    else if (!position.BuyDirection && position.ClosePrice > closePrice)
                    {
                        position.ClosePrice = closePrice;
                    }
                }
                else
                {
                    // Rounds the lot count up. With fund -2500, addfund 1000 and MinQtt 5,
                    // 2500/1000 gives 2, plus 1 for the remainder makes 3, so k = 15.
                    var k = ((long)(Math.Abs(_fund) / Math.Abs(addfund)) + (Math.Abs(_fund) % Math.Abs(addfund) == 0 ? 0 : 1)) * position.MinQtt;
                    _fund = Round(_fund + (balanceBefore < 0 ? -balanceBefore : 0) * k + position._AvgDeposit * k + balanceAfter * k);
                    avlbBalance = (balanceBefore < 0 ? -balanceBefore : 0) * k;
                    position.CloseQtt += k;
                    if (position.ClosePrice == 0)
                    {
                        position.ClosePrice = closePrice;
                    }
                    else if (position.BuyDirection && position.ClosePrice < closePrice)
                    {
                        position.ClosePrice = closePrice;
                    }
                    else if (!position.BuyDirection && position.ClosePrice > closePrice)
                    {
                        position.ClosePrice = closePrice;
                    }

                }

                // The suggestion repeats the sizing from the fund passed in, not the updated one.
                // Its cap uses DepositTotalQtt less CloseQttSuggest, so it can differ from
                // CloseQtt.
                var _fund1 = fund;
                _maxQtt = Math.Min(Math.Min(maxQtt, position.DepositTotalQtt - position.CloseQttSuggest), position.MaxQtt);
                addfund1 = Round((balanceBefore < 0 ? -balanceBefore : 0) * _maxQtt + position._AvgDeposit * _maxQtt + balanceAfter * _maxQtt);
                if (_fund1 + addfund1 <= 0)
                {
                    position.CloseQttSuggest += _maxQtt;
                }
                else
                {
                    var k = ((long)(Math.Abs(_fund1) / Math.Abs(addfund)) + (Math.Abs(_fund1) % Math.Abs(addfund) == 0 ? 0 : 1)) * position.MinQtt;
                    position.CloseQttSuggest += k;
                }

                // Only the real close changes the caller's fund; the suggested quantity leaves it
                // unchanged.
                fund = _fund;
            }

            /// <summary>
            /// Chooses the next position to close on one side in the hedge path. It first reuses
            /// the cached pick while it still has room. Next it takes, among the first-close
            /// contracts, the position with the largest _Balance. If none qualifies, it takes the
            /// position with the smallest _Balance from the whole group. The result, null included,
            /// becomes the new cache.
            /// </summary>
            private _PositionInfo GetClosePositionInfo1(bool buyDirection, Dictionary<string, QuotationInfo> qs, FirstCloseType type)
            {
                _PositionInfo position = null;

                //上一个一致
                if (buyDirection)
                {
                    if (lastBuy != null && lastBuy.CloseQtt < lastBuy.DepositAvailableQtt && lastBuy.CloseQtt >= 0)
                    {
                        return lastBuy;
                    }
                }
                else
                {
                    if (lastSell != null && lastSell.CloseQtt < lastSell.DepositAvailableQtt && lastSell.CloseQtt >= 0)
                    {
                        return lastSell;
                    }
                }

                // Computed across both directions, so the key built below may have no matching
                // position on this side.
                List<string> contracts = GetFirstCloseContracts(qs, type);

                if (contracts != null && contracts.Count > 0)
                {
                    string _key;

                    foreach (var c in contracts)
                    {
                        _key = _PositionInfo.GetKey(c, buyDirection);
                        if (dic.ContainsKey(_key))
                        {
                            // Uses <=, so on equal _Balance the later contract in the list wins.
                            if (dic[_key].CloseQtt < dic[_key].DepositAvailableQtt && dic[_key].CloseQtt >= 0)
                            {
                                if (position == null)
                                {
                                    position = dic[_key];
                                }
                                else if (position._Balance <= dic[_key]._Balance)
                                {
                                    position = dic[_key];
                                }
                            }
                        }
                    }
                }

                // Fallback when no first-close contract has a usable position on this side, or
                // when the type matched no rule.
                if (position == null)
                {
                    //持仓表中的基础合约 < 可用订货量的总和：    按持仓表中的基础合约为依据计算 “结算订货量” 
                    foreach (var info in dic)
                    {
                        if (info.Value.CloseQtt < info.Value.DepositAvailableQtt && info.Value.CloseQtt >= 0 && buyDirection == info.Value.BuyDirection)
                        {
                            //要平的仓位
                            if (position == null)
                            {
                                position = info.Value;
                            }
                            else if (position._Balance > info.Value._Balance)
                            {
                                position = info.Value;
                            }
                        }
                    }

                }

                // Caching null here makes the next call search again instead of reusing an
                // exhausted position.
                if (buyDirection)
                {
                    lastBuy = position;
                }
                else
                {
                    lastSell = position;
                }

                return position;
            }

            /// <summary>
            /// Works in two phases. First it closes the side with the larger deposit total until
            /// the sides match or fund is covered. Then it takes one buy and one sell position per
            /// pass through CloseQtt1 until fund is no longer negative or both sides are used up.
            /// </summary>
            private void Close1(ref long fund, Dictionary<string, QuotationInfo> qs, FirstCloseType type, out double avlbBalance)
            {
                var _fund = fund;
                avlbBalance = 0;
                _PositionInfo positionBuy = null;
                _PositionInfo positionSell = null;

                long depositSumBuy = 0;
                long depositSumSell = 0;
                long depositSumBuyQtt = 0;
                long depositSumSellQtt = 0;
                // Totals each side's deposit so the gap between them and the current hedge deposit
                // can be tracked while closing.
                foreach (var p in dic)
                {
                    if (p.Value.BuyDirection)
                    {
                        depositSumBuy += p.Value.DepositSum;
                        depositSumBuyQtt += p.Value.DepositTotalQtt;
                    }
                    else
                    {
                        depositSumSell += p.Value.DepositSum;
                        depositSumSellQtt += p.Value.DepositTotalQtt;
                    }
                }


                //持仓差1
                var depositReal = GetDepositReal(depositSumBuy, depositSumSell);
                // Phase one runs only when the two deposit totals differ, and it closes on the
                // heavier side.
                if (depositSumBuy != depositSumSell)
                {
                    bool buyDirection = depositSumBuy > depositSumSell;
                    var _depositDif = Math.Abs(depositSumBuy - depositSumSell);

                    _PositionInfo position = null;
                    // Each pass may shrink _depositDif and raise _fund, both by reference. It also
                    // ends when no position on that side has room left.
                    while (_fund < 0 && _depositDif > 0 && (position = GetClosePositionInfo1(buyDirection, qs, type)) != null)
                    {
                        //获取行情
                        QuotationInfo quotation;
                        lock (qs)
                        {
                            quotation = qs[QuotationKey(RuntimeValues.ActiveMarketId, position.ContractId)];
                        }

                        //计算平仓价格
                        long closePrice = 0;
                        if (position.BuyDirection)
                        {
                            if (quotation.Buy[0][1] > 0)
                            {
                                closePrice = quotation.Buy[0][0];
                            }
                            else
                            {
                                closePrice = quotation.DownLimit;
                            }
                        }
                        else
                        {
                            if (quotation.Sell[0][1] > 0)
                            {
                                closePrice = quotation.Sell[0][0];
                            }
                            else
                            {
                                closePrice = quotation.UpLimit;
                            }
                        }



                        double blance = 0;
                        CloseDepositDifQtt1(ref _fund, ref _depositDif, ref depositReal, ref depositSumBuy, ref depositSumSell, closePrice, position.MaxQtt, position, out blance);

                        if (blance > 0)
                        {
                            //余额
                            avlbBalance += blance;
                        }
                    }
                }

                //持仓表中的基础合约 = “可用订货量的总和”按持仓表中的基础合约为依据计算 “结算订货量” 
                while (_fund < 0)
                {
                    // Phase two picks a position on each side. When one side is null, its close
                    // price stays 0 and CloseQtt1 receives the null position.
                    positionBuy = GetClosePositionInfo1(true, qs, type);
                    positionSell = GetClosePositionInfo1(false, qs, type);
                    // Ends the loop when neither side has room, so fund may stay negative.
                    if (positionBuy == null && positionSell == null)
                        break;

                    long buyClosePrice = 0, sellClosePrice = 0;
                    if (positionBuy != null)
                    {
                        QuotationInfo _quotation;
                        lock (qs)
                        {
                            _quotation = qs[QuotationKey(RuntimeValues.ActiveMarketId, positionBuy.ContractId)];
                        }


                        if (_quotation.Buy[0][1] > 0)
                        {
                            buyClosePrice = _quotation.Buy[0][0];
                        }
                        else
                        {
                            buyClosePrice = _quotation.DownLimit;
                        }
                    }
                    if (positionSell != null)
                    {
                        QuotationInfo _quotation;
                        lock (qs)
                        {
                            _quotation = qs[QuotationKey(RuntimeValues.ActiveMarketId, positionSell.ContractId)];
                        }


                        if (_quotation.Sell[0][1] > 0)
                        {
                            sellClosePrice = _quotation.Sell[0][0];
                        }
                        else
                        {
                            sellClosePrice = _quotation.UpLimit;
                        }
                    }

                    double blance = 0;
                    // depositReal and the side totals carry over from phase one, so phase two
                    // starts from the state phase one left.
                    CloseQtt1(ref _fund, ref depositReal, ref depositSumBuy, ref depositSumSell, buyClosePrice, positionBuy, sellClosePrice, positionSell, out blance);

                    if (blance > 0)
                    {
                        //余额
                        avlbBalance = avlbBalance + blance;
                    }
                }

                fund = _fund;
            }
            /// <summary>
            /// Closes on one side to narrow the deposit gap between buy and sell. It updates the
            /// fund, the gap, the hedge deposit and the side totals by reference and adds to
            /// CloseQtt and CloseQttSuggest. Intermediate maths is done in double, and the results
            /// are rounded back to long at the end.
            /// </summary>
            private void CloseDepositDifQtt1(ref long avlbFund, ref long depositDif, ref long depositReal, ref long buyDepositSum, ref long sellDepositSum, long closePrice, long maxQtt, _PositionInfo position, out double avlbBalance)
            {
                avlbBalance = 0;

                // A fund of exactly zero still runs; only a positive fund or a null position
                // returns early.
                if (avlbFund > 0 || position == null)
                    return;

                double _avlbFund = avlbFund;
                double _depositDif = depositDif;
                double _depositReal = depositReal;
                double _buyDepositSum = buyDepositSum;
                double _sellDepositSum = sellDepositSum;

                //平仓前盈利
                double balanceBefore = (position.BuyDirection ? 1 : -1) * (position._BalancePrice - position._AvgPrice) * (position.ExchangeRate == 0 ? 1 : position.ExchangeRate);
                double balanceAfter = (position.BuyDirection ? 1 : -1) * (closePrice - position._AvgPrice) * (position.ExchangeRate == 0 ? 1 : position.ExchangeRate);
                balanceAfter = balanceAfter / position.TaxRate;

                // The per-MinQtt gain with its sign flipped; only its absolute value is used
                // below, for the lot count.
                double addfund = -(balanceBefore < 0 ? -balanceBefore : 0) * position.MinQtt - position._AvgDeposit * position.MinQtt - balanceAfter * position.MinQtt;

                var _maxQtt = Math.Min(Math.Min(maxQtt, position.DepositAvailableQtt - position.CloseQtt), position.MaxQtt);

                // When the capped quantity covers the whole gap, it is cut to the gap divided by
                // the average deposit, rounded up to whole MinQtt lots. For example, a rounded
                // quotient of 3 with MinQtt 2 gives 3/2 = 1, plus 1 for the remainder, so 4 lots.
                if (_maxQtt * position._AvgDeposit >= _depositDif)
                {
                    _maxQtt = Round(_depositDif / position._AvgDeposit);
                    _maxQtt = Math.Abs(_maxQtt);
                    _maxQtt = (_maxQtt / position.MinQtt + (_maxQtt % position.MinQtt == 0 ? 0 : 1)) * position.MinQtt;
                    _depositDif = 0;
                }
                else
                {
                    _depositDif = _depositDif - _maxQtt * position._AvgDeposit;
                }
                // The released deposit comes off only the closed side's total, which narrows the
                // gap used by GetDepositReal.
                if (position.BuyDirection)
                {
                    _buyDepositSum = _buyDepositSum - position._AvgDeposit * _maxQtt;
                }
                else
                {
                    _sellDepositSum = _sellDepositSum - position._AvgDeposit * _maxQtt;
                }

                // The fund gain counts the floating loss and after-tax close result per lot. It
                // also adds the drop in hedge deposit that the smaller side total brings, rather
                // than a flat deposit per lot.
                double addfund1 = (balanceBefore < 0 ? -balanceBefore : 0) * _maxQtt + balanceAfter * _maxQtt + _depositReal - GetDepositReal(_buyDepositSum, _sellDepositSum);

                // If the fund stays at or below zero, the whole quantity is taken and the new
                // hedge deposit kept.
                if (_avlbFund + addfund1 <= 0)
                {
                    //正常持仓下单
                    _avlbFund = _avlbFund + addfund1;

                    avlbBalance = (balanceBefore < 0 ? -balanceBefore : 0) * _maxQtt;
                    position.CloseQtt += _maxQtt;
                    _depositReal = GetDepositReal(_buyDepositSum, _sellDepositSum);
                }
                else
                {
                    // Restores the side totals and the gap before sizing a smaller close that only
                    // covers the shortfall.
                    _buyDepositSum = buyDepositSum;
                    _sellDepositSum = sellDepositSum;
                    _depositDif = depositDif;

                    // Scales the shortfall by the display value of HedgeDepositRate divided by 100
                    // before the lot count. A rate of 0 uses 1, so the shortfall is left as it is.
                    var k1 = Round(_avlbFund / (position.HedgeDepositRate == 0 ? 1d : DespositTransfer.DepositToDisplay(true, position.HedgeDepositRate) / 100d));

                    // Rounds up to whole MinQtt lots, as in CloseQtt0.
                    var k = ((long)(Math.Abs(k1) / Math.Abs(addfund)) + (Math.Abs(k1) % Math.Abs(addfund) == 0 ? 0 : 1)) * position.MinQtt;

                    _depositDif = _depositDif - k * position._AvgDeposit;
                    if (position.BuyDirection)
                    {
                        _buyDepositSum = _buyDepositSum - position._AvgDeposit * k;
                    }
                    else
                    {
                        _sellDepositSum = _sellDepositSum - position._AvgDeposit * k;
                    }

                    addfund1 = (balanceBefore < 0 ? -balanceBefore : 0) * k + balanceAfter * k + _depositReal - GetDepositReal(_buyDepositSum, _sellDepositSum);
                    _depositReal = GetDepositReal(_buyDepositSum, _sellDepositSum);

                    _avlbFund = _avlbFund + addfund1;
                    avlbBalance = (balanceBefore < 0 ? -balanceBefore : 0) * k;
                    position.CloseQtt += k;
                }

                //记录平仓价格
                if (position.ClosePrice == 0)
                {
                    position.ClosePrice = closePrice;
                }
                else if (position.BuyDirection && position.ClosePrice < closePrice)
                {
                    position.ClosePrice = closePrice;
                }
                else if (!position.BuyDirection && position.ClosePrice > closePrice)
                {
                    position.ClosePrice = closePrice;
                }

                //下面是计算持仓列表的可用数量
                double _avlbFund1 = avlbFund;
                // The suggested quantity starts again from the values passed in, so it does not
                // depend on the close just recorded.
                double _depositDif1 = depositDif;
                double _depositReal1 = depositReal;
                double _buyDepositSum1 = buyDepositSum;
                double _sellDepositSum1 = sellDepositSum;


                // The suggestion is capped by DepositTotalQtt less CloseQttSuggest instead of the
                // available quantity.
                _maxQtt = Math.Min(Math.Min(maxQtt, position.DepositTotalQtt - position.CloseQttSuggest), position.MaxQtt);

                if (_maxQtt * position._AvgDeposit >= _depositDif1)
                {
                    _maxQtt = Round(_depositDif1 / position._AvgDeposit);
                    _maxQtt = Math.Abs(_maxQtt);
                    _maxQtt = (_maxQtt / position.MinQtt + (_maxQtt % position.MinQtt == 0 ? 0 : 1)) * position.MinQtt;
                }
                if (position.BuyDirection)
                {
                    _buyDepositSum1 = _buyDepositSum1 - position._AvgDeposit * _maxQtt;
                }
                else
                {
                    _sellDepositSum1 = _sellDepositSum1 - position._AvgDeposit * _maxQtt;
                }

                //持仓差1
                addfund1 = (balanceBefore < 0 ? -balanceBefore : 0) * _maxQtt + balanceAfter * _maxQtt + _depositReal1 - GetDepositReal(_buyDepositSum1, _sellDepositSum1);
                // If the whole suggested quantity keeps the fund at or below zero, all of it is
                // suggested; otherwise a lot count sized from the shortfall is added.
                if (_avlbFund1 + addfund1 <= 0)
                {
                    position.CloseQttSuggest += _maxQtt;
                }
                else
                {
                    _buyDepositSum1 = buyDepositSum;
                    _sellDepositSum1 = sellDepositSum;
                    _depositReal1 = depositReal;

                    var k1 = Round(_avlbFund1 / (position.HedgeDepositRate == 0 ? 1d : DespositTransfer.DepositToDisplay(true, position.HedgeDepositRate) / 100d));
                    var k = ((long)(Math.Abs(k1) / Math.Abs(addfund)) + (Math.Abs(k1) % Math.Abs(addfund) == 0 ? 0 : 1)) * position.MinQtt;

                    addfund1 = (balanceBefore < 0 ? -balanceBefore : 0) * k + balanceAfter * k + _depositReal1 - GetDepositReal(_buyDepositSum1, _sellDepositSum1);
                    position.CloseQttSuggest += k;
                }

                //记录平仓价格
                if (position.ClosePrice == 0)
                {
                    position.ClosePrice = closePrice;
                }
                else if (position.BuyDirection && position.ClosePrice < closePrice)
                {
                    position.ClosePrice = closePrice;
                }
                else if (!position.BuyDirection && position.ClosePrice > closePrice)
                {
                    position.ClosePrice = closePrice;
                }

                // Writes back only the values from the real close; the suggestion leaves the
                // caller's fund, gap and totals unchanged.
                avlbFund = Round(_avlbFund);
                depositDif = Round(_depositDif);
                depositReal = Round(_depositReal);
                buyDepositSum = Round(_buyDepositSum);
                sellDepositSum = Round(_sellDepositSum);
            }
        }

        #endregion
    }
}
