namespace JALRITIA.DORVITEC.Trade
{
    public enum ItemId : int
    {
        /// <summary>
        /// 开仓手续费
        /// </summary>
        OpenPoundage = 1,

        /// <summary>
        /// 平今手续费
        /// </summary>
        CloseTodayPoundage = 2,

        /// <summary>
        /// 平仓手续费
        /// </summary>
        ClosePoundage = 3,

        /// <summary>
        /// 持仓实际盈亏，
        /// 产生持仓品种实际盈亏，增减持仓品种的现金账户
        /// </summary>
        PositionRealBalance = 4,

        /// <summary>
        /// 持仓浮动盈亏
        /// </summary>
        PositionBalance = 5,

        /// <summary>
        /// 人民币实际盈亏,
        /// 产生人民币实际盈亏，增减“CNY”账户
        /// </summary>
        CnyRealBalance = 6,

        /// <summary>
        /// 人民币浮动盈亏
        /// </summary>
        CnyBalance = 7,

        /// <summary>
        /// 保证金及冻结金
        /// </summary>
        Deposit = 8,

        /// <summary>
        /// 交收实际盈亏
        /// </summary>
        DeliveryRealBalance = 9,

        /// <summary>
        /// 交收浮动盈亏
        /// </summary>
        DeliveryBalance = 10,

        /// <summary>
        /// 货款，扣买方，给卖方
        /// </summary>
        PaidPayment = 11,

        /// <summary>
        /// 货款，扣卖方，给买方
        /// </summary>
        BuyPaymentBack = 12,

        /// <summary>
        /// 交收手续费
        /// </summary>
        DeliveryPoundage = 13,

        /// <summary>
        /// 浮亏补仓款
        /// </summary>
        Liquidated = 14,

        /// <summary>
        /// 质量补偿金
        /// </summary>
        Quality = 15,

        /// <summary>
        /// 违约金
        /// </summary>
        Penalty = 16,

        /// <summary>
        /// 延期补偿金
        /// </summary>
        DeferredCompensation = 17,

        /// <summary>
        /// 滞纳金
        /// </summary>
        OverdueFees = 18,

        /// <summary>
        /// 升贴水
        /// </summary>
        SwapBalance = 19,

        /// <summary>
        /// 出金
        /// </summary>
        Outs = 20,

        /// <summary>
        /// 入金
        /// </summary>
        Ins = 21,

        /// <summary>
        /// 保证金利息
        /// </summary>
        DepositoryInterest = 22,

        /// <summary>
        /// 质押金
        /// </summary>
        PledgedFunds = 23,

        /// <summary>
        /// 质押手续费
        /// </summary>
        PledgedPoundage = 24,

        /// <summary>
        /// 质押利息
        /// </summary>
        PledgedInterest = 25,

        /// <summary>
        /// 质押退还
        /// </summary>
        PledgedBack = 26,

        /// <summary>
        /// 风险冻结
        /// </summary>
        RiskFrz = 27,

        /// <summary>
        /// 风险准备金
        /// </summary>
        RiskReserve = 28,

        /// <summary>
        /// 会员费
        /// </summary>
        MemberFees = 29,

        /// <summary>
        /// 结算手续费
        /// </summary>
        ClearingPoundage = 30,

        /// <summary>
        /// 交易手续费退还
        /// </summary>
        TradePoundageBack = 31,

        /// <summary>
        /// 交收手续费退还
        /// </summary>
        DeliveryPoundageBack = 32,

        /// <summary>
        /// 佣金
        /// </summary>
        Commission = 33,

        /// <summary>
        /// 代理费
        /// </summary>
        AgencyFees = 34,

        /// <summary>
        /// 其他费用
        /// </summary>
        OtherFees = 35,

        /// <summary>
        /// 可用资金
        /// </summary>
        AvlbFund = 36,

        /// <summary>
        /// 融资资金
        /// </summary>
        FinancingFunds = 37,

        /// <summary>
        /// Values 38 and 39 are not used; these two pair with PaidPayment and BuyPaymentBack as the
        /// receiving side of payments.
        /// </summary>
        GotPayment = 40,
        SellPaymentBack = 41
        ,
        // Other names of the same values, used by the trade controls.
        OpenPosition = OpenPoundage, ClosePosition = ClosePoundage, CloseTodayPosition = CloseTodayPoundage
    }
}
