namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 结算入账方式银行
    /// </summary>
    enum BalanceClearingType
    {
        /// <summary>
        /// 全面净额结算
        /// </summary>
        All = 0x01,

        /// <summary>
        /// 负数拨入结算
        /// </summary>
        Negative = 0x02
    }
}
