namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 结算抵扣保证金的方式
    /// </summary>
    enum BalanceOffsetType
    {
        /// <summary>
        /// 按自营单边冻结额抵扣
        /// </summary>
        Contract = 0x01,

        /// <summary>
        /// 按自营商品冻结额抵扣
        /// </summary>
        Goods = 0x02,

        /// <summary>
        /// 按委托商品冻结额抵扣
        /// </summary>
        Negative = 0x03,

        /// <summary>
        /// 按交易所冻结额抵扣
        /// </summary>
        Exchange = 0x04
    }
}
