namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 成交明细操作方式取值
    /// </summary>
    public enum OperateType
    {
        /// <summary>
        /// Values start at one; zero matches no operation.
        /// </summary>
        PactOpen = 0x01,
        PactClose = 0x02,
        PactExchange = 0x03,
        ForceCat = 0x04,
        Cash = 0x05
        ,
        // Other names of the same values, used by the trade controls.
        NEW = PactOpen, EQUAL = PactClose, TRANSFER = PactExchange, COMPULSION = ForceCat, DELIVERY = Cash
    }
}
