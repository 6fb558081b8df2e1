namespace JALRITIA.DORVITEC.Trade
{
    public enum OffsetFlag
    {
        /// <summary>
        /// Open and close values start at one, so zero matches no flag.
        /// </summary>
        Open = 0x01,
        Close = 0x02,
        ForceClose = 0x03
        ,
        // Other names of the same values, used by the trade controls.
        OPEN = Open, O = Open,
        CLOSE = Close, C = Close, CloseOrLocal = Close, CloseTodayOrLocal = Close, CloseToday = Close,
        FORCE = ForceClose
    }
}
