namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 委托单状态取值
    /// </summary>
    public enum OrderState
    {
        /// <summary>
        /// 待成交
        /// </summary>
        WaitDeal = 0,
        /// <summary>
        /// 未成交
        /// </summary>
        NotDeal = 1,
        /// <summary>
        /// 部分成交
        /// </summary>
        PartDeal = 2,
        /// <summary>
        /// 完全成交
        /// </summary>
        Dealed = 3,
        /// <summary>
        /// 待撤销
        /// </summary>
        WaitCancel = 4,
        /// <summary>
        /// 撤单中
        /// </summary>
        Canceling = 5,
        /// <summary>
        /// 已经撤单
        /// </summary>
        Canceled = 6
        ,
        // Other names of the same values, used by the trade controls.
        REPORTED_UNPROCESSED = WaitDeal, UNDONE = NotDeal, PARTIALLY = PartDeal, DONE = Dealed,
        WITHDRAWED_UNPROCESSED = WaitCancel, WITHDRAWING = Canceling, WITHDRAWED = Canceled,
        Unknown = WaitDeal, NoTrade = NotDeal, PartTrade = PartDeal, AllTraded = Dealed,
        CancelPrepared = WaitCancel, CancelSubmitted = Canceling,
        Calling = NotDeal, Called = PartDeal, Removed = Dealed
    }
}
