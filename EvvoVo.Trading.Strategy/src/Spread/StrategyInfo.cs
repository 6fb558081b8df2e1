using JALRITIA.DORVITEC.Trade;

namespace EvvoVo.Trading.Strategy.Spread
{
    /// <summary>
    /// 比值套利策略: when the ratio of its side (active price x 100 / passive price) meets the
    /// target, the active leg is ordered and its fills are hedged on the passive leg. Quantities
    /// are in ratio units: active lots x PassiveRateQty = passive lots x ActiveRateQty.
    /// </summary>
    public class StrategyInfo
    {
        /// <summary>
        /// 列表键, given by StrategyInfoCollections.Add.
        /// </summary>
        public string Key { get; set; }

        public string ActiveExchangeId { get; set; }
        public string ActiveContractId { get; set; }
        public string PassiveExchangeId { get; set; }
        public string PassiveContractId { get; set; }

        /// <summary>
        /// 被动腿追价跳数
        /// </summary>
        public short PassiveJumpPriceNum { get; set; }

        /// <summary>
        /// 买比值 (active ask / passive bid) or 卖比值 (active bid / passive ask)
        /// </summary>
        public bool IsBuySpread { get; set; }
        /// <summary>
        /// 主动腿买卖方向
        /// </summary>
        public bool IsBuyDirection { get; set; }
        public bool IsCloseOnly { get; set; }
        public bool IsValid { get; set; }

        public CompareUnit Compare { get; set; }
        /// <summary>
        /// 目标比值 x 100, in storage units
        /// </summary>
        public long Spread { get; set; }
        /// <summary>
        /// 计划量
        /// </summary>
        public long PlanQtt { get; set; }
        public long MinDiffQtt { get; set; }
        public long ActiveMinDiffQty { get; set; }
        public long PassiveMinDiffQty { get; set; }
        /// <summary>
        /// Active fills times PassiveRateQty not yet hedged on the passive leg.
        /// </summary>
        public long NeedDo { get; set; }
        public long ActiveRateQty { get; set; }
        public long PassiveRateQty { get; set; }

        /// <summary>
        /// 可套利量: plan left, less what the active orders hold
        /// </summary>
        public long CanDoQtt { get; internal set; }
        /// <summary>
        /// 成交量 of the active leg
        /// </summary>
        public long AllDoneQtt { get; internal set; }
        /// <summary>
        /// 对冲成交次数
        /// </summary>
        public long DoneCount { get; internal set; }
        /// <summary>
        /// 平仓盈亏 of both legs
        /// </summary>
        public long CnyBalance { get; internal set; }
        public long Poundage { get; internal set; }
        /// <summary>
        /// Ratio of the hedged fills, weighted by the passive quantity.
        /// </summary>
        public double AverageDoneSpread { get; internal set; }
        /// <summary>
        /// Passive lots filled by the hedges, the weight of AverageDoneSpread.
        /// </summary>
        internal long HedgedQtt { get; set; }

        /// <summary>
        /// Starts the strategy afresh: the whole plan can be done, nothing is done.
        /// </summary>
        public void Reset()
        {
            Reset(PlanQtt);
            AllDoneQtt = DoneCount = CnyBalance = Poundage = NeedDo = HedgedQtt = 0;
            AverageDoneSpread = 0;
        }

        public void Reset(long canDoQtt)
        {
            CanDoQtt = canDoQtt;
        }

        /// <summary>
        /// Does the spread of the strategy's side meet its target?
        /// </summary>
        internal bool Meets(long spread)
        {
            return Compare == CompareUnit.GREATER_EQUAL ? spread >= Spread : spread <= Spread;
        }

        public override string ToString()
        {
            return string.Format("{0}{1}{2} {3}{4} {5}{6}{7}", StrategyUtils.GetIsBuySpread(IsBuySpread).Text, StrategyUtils.GetCompare(Compare).Text, Spread.AsMoney(),
                StrategyUtils.GetIsBuy(IsBuyDirection).Text, ActiveContractId, StrategyUtils.GetIsBuy(!IsBuyDirection).Text, PassiveContractId, IsCloseOnly ? " 仅平仓" : string.Empty);
        }
    }
}
