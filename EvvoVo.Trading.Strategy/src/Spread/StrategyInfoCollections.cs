using System;
using System.Collections.Generic;
using System.IO;
using JALRITIA.DORVITEC.Trade.Data;

namespace EvvoVo.Trading.Strategy.Spread
{
    /// <summary>
    /// 策略引擎: the strategies of one contract pair, their files, the triggering on the ratio and
    /// the following of the orders, cancels and deals of both legs. Orders are tracked by sequence
    /// until acknowledged, then by order id. Called from the UI and from the data thread, so every
    /// member locks.
    /// </summary>
    public class StrategyInfoCollections
    {
        private class OrderItem
        {
            public StrategyInfo Info;
            public bool IsActive;
            public long LeftQtt;
            public long ActiveDealPrice;
            public double BalancePer;
            public DateTime DealTime;
        }

        private readonly object locker = new object();
        private readonly List<StrategyInfo> infos = new List<StrategyInfo>();
        private readonly Dictionary<string, OrderItem> orders = new Dictionary<string, OrderItem>();
        private long buyCanDoQtt;
        private long sellCanDoQtt;
        private int keySeed;

        public event Action<StrategyInfo> Added;
        public event Action<StrategyInfo> Changed;
        public event Action<string> Removed;
        /// <summary>
        /// 策略可开量 of each side: CanDoQtt summed over the valid strategies that may open.
        /// </summary>
        public event Action<long> BuyCanDoQttChanged;
        public event Action<long> SellCanDoQttChanged;

        public StrategyInfoCollections()
        {
        }

        /// <summary>
        /// The folder of the strategy set files; the ratio files of the contract pairs sit in its
        /// parent.
        /// </summary>
        public static DirectoryInfo GetRootDirectoryInfo()
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(UserConfig.HOME, "Strategy", "Spread") + Path.DirectorySeparatorChar);
            if (!dir.Exists)
                dir.Create();
            return dir;
        }

        #region 策略维护
        public void Add(StrategyInfo info)
        {
            lock (locker)
            {
                info.Key = (++keySeed).ToString();
                infos.Add(info);
            }
            if (Added != null)
                Added(info);
            CanDoQttPlusd(info.IsBuySpread, info.IsValid, info.IsCloseOnly, info.CanDoQtt);
        }

        public void Modify(StrategyInfo info)
        {
            if (Changed != null)
                Changed(info);
            Recount();
        }

        public void Remove(string key)
        {
            lock (locker)
            {
                if (infos.RemoveAll(i => i.Key == key) == 0)
                    return;
            }
            if (Removed != null)
                Removed(key);
            Recount();
        }

        /// <summary>
        /// Adds v to the side's openable quantity when the strategy counts there (valid, not
        /// close-only).
        /// </summary>
        public void CanDoQttPlusd(bool isBuySpread, bool isValid, bool isCloseOnly, long v)
        {
            if (!isValid || isCloseOnly)
                return;
            long total;
            lock (locker)
            {
                total = isBuySpread ? (buyCanDoQtt += v) : (sellCanDoQtt += v);
            }
            Action<long> changed = isBuySpread ? BuyCanDoQttChanged : SellCanDoQttChanged;
            if (changed != null)
                changed(total);
        }

        private void Recount()
        {
            long buy = 0, sell = 0;
            lock (locker)
            {
                foreach (StrategyInfo info in infos)
                {
                    if (info.IsValid && !info.IsCloseOnly)
                    {
                        if (info.IsBuySpread) buy += info.CanDoQtt;
                        else sell += info.CanDoQtt;
                    }
                }
                buyCanDoQtt = buy;
                sellCanDoQtt = sell;
            }
            if (BuyCanDoQttChanged != null)
                BuyCanDoQttChanged(buy);
            if (SellCanDoQttChanged != null)
                SellCanDoQttChanged(sell);
        }

        private void ForSide(bool isBuySpread, Action<StrategyInfo> action)
        {
            List<StrategyInfo> side;
            lock (locker)
            {
                side = infos.FindAll(i => i.IsBuySpread == isBuySpread);
                side.ForEach(action);
            }
            if (Changed != null)
                side.ForEach(Changed);
            Recount();
        }

        public void BuyCloseOnly(bool closeOnly) { ForSide(true, i => i.IsCloseOnly = closeOnly); }
        public void SellCloseOnly(bool closeOnly) { ForSide(false, i => i.IsCloseOnly = closeOnly); }
        public void BuyValid(bool valid) { ForSide(true, i => i.IsValid = valid); }
        public void SellValid(bool valid) { ForSide(false, i => i.IsValid = valid); }

        /// <summary>
        /// The active and passive contracts change roles: a buy ratio r becomes a sell ratio 1/r,
        /// so every strategy turns side, direction and comparison and takes the reciprocal target.
        /// </summary>
        public void Swap()
        {
            List<StrategyInfo> all;
            lock (locker)
            {
                foreach (StrategyInfo i in infos)
                {
                    string s = i.ActiveExchangeId; i.ActiveExchangeId = i.PassiveExchangeId; i.PassiveExchangeId = s;
                    s = i.ActiveContractId; i.ActiveContractId = i.PassiveContractId; i.PassiveContractId = s;
                    long q = i.ActiveRateQty; i.ActiveRateQty = i.PassiveRateQty; i.PassiveRateQty = q;
                    q = i.ActiveMinDiffQty; i.ActiveMinDiffQty = i.PassiveMinDiffQty; i.PassiveMinDiffQty = q;
                    i.IsBuySpread = !i.IsBuySpread;
                    i.IsBuyDirection = !i.IsBuyDirection;
                    i.Compare = i.Compare == CompareUnit.GREATER_EQUAL ? CompareUnit.LESS_EQUAL : CompareUnit.GREATER_EQUAL;
                    if (i.Spread != 0)
                        i.Spread = (long)(10000.0 / i.Spread + 0.5);
                }
                all = new List<StrategyInfo>(infos);
            }
            if (Changed != null)
                all.ForEach(Changed);
            Recount();
        }
        #endregion 策略维护

        #region 策略文件
        /// <summary>
        /// Writes the strategies, one a line, to the named file of the root folder.
        /// </summary>
        public void Save(string name)
        {
            List<string> lines = new List<string>();
            lock (locker)
            {
                foreach (StrategyInfo i in infos)
                {
                    lines.Add(string.Join(",", i.IsBuySpread, (int)i.Compare, i.Spread, i.IsBuyDirection, i.PlanQtt, i.IsCloseOnly, i.MinDiffQtt,
                        i.PassiveJumpPriceNum, i.ActiveRateQty, i.PassiveRateQty, i.ActiveMinDiffQty, i.PassiveMinDiffQty, i.IsValid));
                }
            }
            File.WriteAllLines(Path.Combine(GetRootDirectoryInfo().FullName, name), lines.ToArray());
        }

        /// <summary>
        /// Replaces the strategies by those of the file, set on the given contracts; the minimum
        /// quantities are raised to the contracts' minimum order quantities.
        /// </summary>
        public void Load(string file, string activeExchangeId, string activeContractId, int activeMinQtt,
            string passiveExchangeId, string passiveContractId, int passiveMinQtt, long passiveMinDiffPrice)
        {
            List<StrategyInfo> loaded = new List<StrategyInfo>();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] v = line.Split(',');
                if (v.Length < 13)
                    continue;
                StrategyInfo info = new StrategyInfo()
                {
                    ActiveExchangeId = activeExchangeId,
                    ActiveContractId = activeContractId,
                    PassiveExchangeId = passiveExchangeId,
                    PassiveContractId = passiveContractId,
                    IsBuySpread = bool.Parse(v[0]),
                    Compare = (CompareUnit)int.Parse(v[1]),
                    Spread = long.Parse(v[2]),
                    IsBuyDirection = bool.Parse(v[3]),
                    PlanQtt = long.Parse(v[4]),
                    IsCloseOnly = bool.Parse(v[5]),
                    MinDiffQtt = long.Parse(v[6]),
                    PassiveJumpPriceNum = short.Parse(v[7]),
                    ActiveRateQty = long.Parse(v[8]),
                    PassiveRateQty = long.Parse(v[9]),
                    ActiveMinDiffQty = Math.Max(long.Parse(v[10]), activeMinQtt),
                    PassiveMinDiffQty = Math.Max(long.Parse(v[11]), passiveMinQtt),
                    IsValid = bool.Parse(v[12]),
                };
                info.Reset();
                loaded.Add(info);
            }
            List<string> keys = new List<string>();
            lock (locker)
            {
                infos.ForEach(i => keys.Add(i.Key));
            }
            keys.ForEach(Remove);
            loaded.ForEach(Add);
        }

        /// <summary>
        /// Takes the spread positions held (in active lots) as done by the loaded strategies: each
        /// side's position fills the plans of that side's opening strategies in turn; the side's
        /// deals (closing count, balance, poundage) go to its first strategy.
        /// </summary>
        public void LoadWidthPosition(bool withPosition,
            long buyQtt, long buyAvlbQtt, double buyCost, long buyPostingCount, long buyBalance, long buyPoundage,
            long sellQtt, long sellAvlbQtt, double sellCost, long sellPostingCount, long sellBalance, long sellPoundage)
        {
            if (!withPosition)
                return;
            List<StrategyInfo> all;
            lock (locker)
            {
                LoadSide(true, buyQtt, buyPostingCount, buyBalance, buyPoundage);
                LoadSide(false, sellQtt, sellPostingCount, sellBalance, sellPoundage);
                all = new List<StrategyInfo>(infos);
            }
            if (Changed != null)
                all.ForEach(Changed);
            Recount();
        }

        private void LoadSide(bool isBuySpread, long qtt, long postingCount, long balance, long poundage)
        {
            bool first = true;
            foreach (StrategyInfo i in infos)
            {
                if (i.IsBuySpread != isBuySpread || i.IsCloseOnly)
                    continue;
                long done = Math.Min(i.PlanQtt, qtt * i.PassiveRateQty);
                qtt -= done / i.PassiveRateQty;
                i.AllDoneQtt = done;
                i.Reset(i.PlanQtt - done);
                if (first)
                {
                    first = false;
                    i.DoneCount = postingCount;
                    i.CnyBalance = balance;
                    i.Poundage = poundage;
                }
            }
        }
        #endregion 策略文件

        #region 触发与跟单
        /// <summary>
        /// The valid strategies with quantity left whose side's ratio meets their target; a null
        /// ratio (no quantity on that side) triggers nothing.
        /// </summary>
        public List<StrategyInfo> OnSpreadChanged(long? buySpread, long? sellSpread)
        {
            lock (locker)
            {
                return infos.FindAll(i => i.IsValid && i.CanDoQtt > 0 &&
                    (i.IsBuySpread ? buySpread.HasValue && i.Meets(buySpread.Value) : sellSpread.HasValue && i.Meets(sellSpread.Value)));
            }
        }

        /// <summary>
        /// An active order of qtt lots was sent: its quantity is held from the strategy's CanDoQtt.
        /// </summary>
        public void OnActiveOrdering(StrategyInfo info, string seq, long qtt, bool isOpen)
        {
            lock (locker)
            {
                orders[seq] = new OrderItem() { Info = info, IsActive = true, LeftQtt = qtt };
                info.CanDoQtt -= qtt * info.PassiveRateQty;
            }
            if (Changed != null)
                Changed(info);
            CanDoQttPlusd(info.IsBuySpread, info.IsValid, info.IsCloseOnly, -qtt * info.PassiveRateQty);
        }

        /// <summary>
        /// A hedge order on the passive leg was sent for a fill of the active leg at activeDealPrice.
        /// </summary>
        public void OnPassiveOrdering(StrategyInfo info, string seq, long price, long leftQtt, long activeDealPrice, double balancePer, DateTime dealTime)
        {
            lock (locker)
            {
                orders[seq] = new OrderItem() { Info = info, LeftQtt = leftQtt, ActiveDealPrice = activeDealPrice, BalancePer = balancePer, DealTime = dealTime };
            }
        }

        /// <summary>
        /// The order of seq was acknowledged as orderId. True for an active order (to be cancelled
        /// at once); isPrint when the order is one of the strategies'.
        /// </summary>
        public bool OnOrdered(string seq, string orderId, long qtt, ref bool isPrint)
        {
            lock (locker)
            {
                OrderItem item;
                if (seq == null || !orders.TryGetValue(seq, out item))
                    return false;
                orders.Remove(seq);
                item.LeftQtt = qtt;
                orders[orderId] = item;
                isPrint = true;
                return item.IsActive;
            }
        }

        /// <summary>
        /// The order of seq was refused: an active order gives its quantity back. Null when the
        /// order is not the strategies'.
        /// </summary>
        public bool? OnOrderFailed(string seq)
        {
            OrderItem item;
            lock (locker)
            {
                if (!orders.TryGetValue(seq, out item))
                    return null;
                orders.Remove(seq);
            }
            if (item.IsActive)
                GiveBack(item);
            return true;
        }

        /// <summary>
        /// The order was cancelled: the unfilled rest of an active order goes back to the strategy.
        /// True for an active order.
        /// </summary>
        public bool OnActiveCanceled(string orderId, bool isOpen, ref bool isPrint)
        {
            OrderItem item;
            lock (locker)
            {
                if (orderId == null || !orders.TryGetValue(orderId, out item))
                    return false;
                orders.Remove(orderId);
            }
            isPrint = true;
            if (item.IsActive)
                GiveBack(item);
            return item.IsActive;
        }

        private void GiveBack(StrategyInfo info, long units)
        {
            lock (locker)
            {
                info.CanDoQtt += units;
            }
            if (Changed != null)
                Changed(info);
            CanDoQttPlusd(info.IsBuySpread, info.IsValid, info.IsCloseOnly, units);
        }

        private void GiveBack(OrderItem item)
        {
            GiveBack(item.Info, item.LeftQtt * item.Info.PassiveRateQty);
        }

        /// <summary>
        /// A deal of an order: an active fill counts as done and comes back with isPassive, to be
        /// hedged; a hedge fill gives the ratio it reached (subQtt), its pair's balance and the time
        /// of the active fill. Null when the order is not the strategies'.
        /// </summary>
        public StrategyInfo OnDealed(string orderId, long price, long qtt, long poundage, long balance, bool isOpen, bool isLog,
            ref long subQtt, ref bool logFlag, ref long pairBalance, ref DateTime secondTime, out bool isPassive)
        {
            isPassive = false;
            StrategyInfo info;
            lock (locker)
            {
                OrderItem item;
                if (!orders.TryGetValue(orderId, out item))
                    return null;
                info = item.Info;
                if ((item.LeftQtt -= qtt) <= 0)
                    orders.Remove(orderId);
                info.Poundage += poundage;
                info.CnyBalance += balance;
                if (item.IsActive)
                {
                    info.AllDoneQtt += qtt * info.PassiveRateQty;
                    isPassive = true;
                }
                else
                {
                    subQtt = (long)(item.ActiveDealPrice * 100.0 / price + 0.50000001);
                    info.AverageDoneSpread = (info.AverageDoneSpread * info.HedgedQtt + subQtt * qtt) / (info.HedgedQtt + qtt);
                    info.HedgedQtt += qtt;
                    info.DoneCount++;
                    pairBalance = balance + (long)(item.BalancePer * qtt * info.ActiveRateQty / info.PassiveRateQty);
                    secondTime = item.DealTime;
                }
                logFlag = isLog;
            }
            if (Changed != null)
                Changed(info);
            return info;
        }
        #endregion 触发与跟单
    }
}
