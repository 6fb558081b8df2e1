namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 订单类型取值
    /// </summary>
    public enum OrderType
    {
        /// <summary>
        /// Default is zero, so an unset order type is Default.
        /// </summary>
        Default = 0,
        CloseToday = 1,
        CloseHist = 2
        ,
        // Other names of the same values, used by the trade controls.
        NORMAL = Default, FlatPosition = Default, COVERED = Default,
        CLOSE_TODAY = CloseToday, TODAY = CloseToday, UNCOVERED = CloseToday
    }
}
