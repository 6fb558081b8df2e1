namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 报文类型
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Values are wire codes and must match the server exactly; the early codes are single bits
        /// apart from ChangePassword.
        /// </summary>
        ConnectInit = 0x0001,
        Login = 0x0002,
        TicketChecking = 0x0004,
        ForceOut = 0x0008,
        ChangePassword = 0x000A,
        #region 信息及报表查询
        /// <summary>
        /// Query codes run contiguously from 0x33 to 0x46, except that 0x41 is skipped.
        /// </summary>
        CurrencyInfo = 0x0033,
        ExchangeInfo = 0x0034,
        MemberInfo = 0x0035,
        ContractInfo = 0x0036,
        AccountInfo = 0x0037,
        ReceiptInfo = 0x0038,
        PositionSum = 0x0039,
        PositionDetail = 0x003A,
        OrderList = 0x003B,
        DealList = 0x003C,
        GroupTactics = 0x003D,
        PrivilegePolicy = 0x003E,
        DepositRate = 0x003F,
        FeeRate = 0x0040,
        MarketState = 0x0042,
        SysConfig = 0x0043,
        DepositChangeSeq = 0x0044,
        CurrentTradeDay = 0x0045,
        GoodsInfo = 0x0046,
        #endregion

        /// <summary>
        /// Order and cancel are adjacent codes.
        /// </summary>
        Order = 0x0050,
        CancelOrder = 0x0051,

        ServerTime = 0x005B,

        #region 资金出入金
        /// <summary>
        /// Codes here are not in numeric order; AccountAdjust 0x214 comes before FundTransfer 0x224
        /// in value.
        /// </summary>
        FundTransfer = 0x0224,
        AccountAdjust = 0x0214,
        ClearingMemberInReview = 0x021C,
        ClearingMemberOutsApply = 0x021D,
        ClearingMemberOutsReview = 0x021E,
        MemberInsReview = 0x0220,
        MemberOutsReview = 0x0222,

        /// <summary>
        /// Written without leading zeros, these are 0x0280 and 0x0282.
        /// </summary>
        FinancingAdd = 0x280,
        FinancingBack = 0x282,
        #endregion

        #region 交收
        ReceiptRegist = 0x035A,
        ReceiptCancel = 0x035C,
        #endregion

        #region 交易场外操作
        /// <summary>
        /// 市场状态改变
        /// </summary>
        MarketStateChanged = 0x035D,

        /// <summary>
        /// 持仓类型转换
        /// </summary>
        PositionStyleExchange = 0x035E,

        /// <summary>
        /// 持仓类型转换撤回
        /// </summary>
        PositionStyleExchangeBack = 0x0360,

        /// <summary>
        /// 自动出入金
        /// </summary>
        FundTransferManual = 0x0365,
        #endregion

        #region 交易收交收推送
        /// <summary>
        /// 交收撤销
        /// </summary>
        DeliveryCancel = 0x0369,

        /// <summary>
        /// 交收状态改变
        /// </summary>
        DeliveryStateChanged = 0x036A,

        /// <summary>
        /// 交收完成
        /// </summary>
        DeliveryOver = 0x036B,

        /// <summary>
        /// 交收违约
        /// </summary>
        DeliveryIllegal = 0x036C,

        /// <summary>
        /// 出入金
        /// </summary>
        FundFrzOrUn = 0x0370,

        /// <summary>
        /// 持仓冻结/解冻
        /// </summary>
        PositionFrzOrUn = 0x0371,

        /// <summary>
        /// 仓单冻结/解冻
        /// </summary>
        ReceiptFrzOrUn = 0x0372,

        /// <summary>
        /// 提前交收
        /// </summary>
        DeliveryAhead = 0x0378,
        #endregion

        #region 交易收公告推送
        /// <summary>
        /// 撤单公告
        /// </summary>
        CancelBulletin = 0x037E,

        /// <summary>
        /// 风险处理撤单公告
        /// </summary>
        RiskCancelBulletin = 0x0380,

        /// <summary>
        /// 交易所通知
        /// </summary>
        ExchangeBulletin = 0x038E,
        #endregion

        #region 交易收成交委托推送
        /// <summary>
        /// 收到活跃单
        /// </summary>
        OtherOrder = 0x03B7,

        /// <summary>
        /// 收到撤单成交回报
        /// </summary>
        DealBulletin = 0x03B9,

        /// <summary>
        /// 收到对方的撤单成交回报
        /// </summary>
        OtherDealBulletin = 0x03BB,
        #endregion

        #region 背景服务
        /// <summary>
        /// The largest code here, 0x03E8, equals decimal 1000.
        /// </summary>
        Quotation = 0x03E8,
        #endregion

        #region 现金调配
        /// <summary>
        /// 可调入可调出查询
        /// </summary>
        AdjustAllotQuery = 0x7E,
        /// <summary>
        /// 调入调出
        /// </summary>
        AdjustAllot = 0x7F,
        /// <summary>
        /// 配置计划新增/修改
        /// </summary>
        AllotPlanSave = 0x80,
        /// <summary>
        /// 配置计划删除
        /// </summary>
        AllotPlanDelete = 0x81,
        /// <summary>
        /// 融资申请调整
        /// </summary>
        FinancingAdd_1218 = 0x4C2,
        /// <summary>
        /// 融资归还调整
        /// </summary>
        FinancingBack_1219 = 0x4C3,
        #endregion

        #region 瞬时盈亏管理
        /// <summary>
        /// 资金账户收支明细查询
        /// </summary>
        FinancingAllotQuery = 0xA1,
        /// <summary>
        /// 资金调拨
        /// </summary>
        FinancingAllot = 0xA2,
        /// <summary>
        /// 融资申请调整
        /// </summary>
        FinancingAdd_1265 = 0x4F1,
        /// <summary>
        /// 融资归还调整
        /// </summary>
        FinancingBack_1266 = 0x4F2,
        #endregion

        #region 公告
        /// <summary>
        /// 公告查询（同管理端 416）
        /// </summary>
        BulletinQuery = 0x1A0,
        /// <summary>
        /// 公告不再弹出（417 follows the query）
        /// </summary>
        BulletinUnPop = 0x1A1,
        #endregion
    }
}
