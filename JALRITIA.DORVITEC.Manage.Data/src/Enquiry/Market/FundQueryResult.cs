namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 资金查询结果类
    /// </summary>
    public class FundQueryResult
    {   
        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberId { get; set; }

        /// <summary>
        /// 可用资金
        /// </summary>
        public long AvlbFund { get; set; }

        /// <summary>
        /// 出金
        /// </summary>
        public long Outs { get; set; }

        /// <summary>
        /// 入金
        /// </summary>
        public long Ins { get; set; }

        /// <summary>
        /// 交易手续费
        /// </summary>
        public long TradePoundage { get; set; }

        /// <summary>
        /// 结算手续费
        /// </summary>
        public long clearingPoundage { get; set; }

        /// <summary>
        /// 交割手续费
        /// </summary>
        public long DeliveryPoundage { get; set; }

        /// <summary>
        /// 滞纳金
        /// </summary>
        public long DelayPoundage { get; set; }

        /// <summary>
        /// 隔夜互抵
        /// </summary>
        public long SwapBalance { get; set; }

        /// <summary>
        /// 保证金比例调整
        /// </summary>
        public long DepositRateChange { get; set; }

        /// <summary>
        /// 持仓价差调整
        /// </summary>
        public long CloseSpread { get; set; }

        /// <summary>
        /// 交割价差
        /// </summary>
        public long DeliveryBalance { get; set; }

        /// <summary>
        /// 盯市损益
        /// </summary>
        public long RealTimeBalance { get; set; }

        /// <summary>
        /// 待支付资金
        /// </summary>
        public long PaidPayment { get; set; }

        /// <summary>
        /// 可提取资金
        /// </summary>
        public long GotPayment { get; set; }

        /// <summary>
        /// 冻结风险度资金
        /// </summary>
        public long FrzRisk { get; set; }

        /// <summary>
        /// 其它
        /// </summary>
        public long Other { get; set; }

        /// <summary>
        /// 上日可用资金
        /// </summary>
        public long LastAvlbFund { get; set; }

        /// <summary>
        /// 上日静态权益
        /// </summary>
        public long LastStaticRights { get; set; }

        /// <summary>
        /// 动态权益
        /// </summary>
        public long LastDynamicRight { get; set; }

        /// <summary>
        /// 上日结存
        /// </summary>
        public long LastDeposit { get; set; }

        /// <summary>
        /// 保证金
        /// </summary>
        public long Deposit { get; set; }

        /// <summary>
        /// 对冲保证金
        /// </summary>
        public long HedgingDeposit { get; set; }

        /// <summary>
        /// 上日盯市损益
        /// </summary>
        public long LastRealtimeBalance { get; set; }

        /// <summary>
        /// 上日结算日
        /// </summary>
        public string OpenDay { get; set; }
        /// <summary>
        /// 交易手续费返还
        /// </summary>
        public long TradePoundageBack { get; set; }

        /// <summary>
        /// 交割手续费返还
        /// </summary>
        public long DeliveryPoundageBack { get; set; }

        /// <summary>
        /// 代支付资金
        /// </summary>
        public long PayMentFill { get; set; }

        /// <summary>
        /// 冲正资金
        /// </summary>
        public long PayMentBack { get; set; }

        /// <summary>
        /// 持仓盈亏
        /// </summary>
        public long PositionBalance { get; set; }
    }
}
