namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// Tags of the trading hours messages, the same as TradingTagInfo.TradingHourTag.
    /// </summary>
    public class TradingHoursTag
    {
        public const string TRADING_HOURS_ID = TradingTagInfo.TradingHourTag.ID;
        public const string TRADING_HOURS_NAME = TradingTagInfo.TradingHourTag.NAME;
        public const string TIME_BEGIN = TradingTagInfo.TradingHourTag.START_TIME;
        public const string TIME_END = TradingTagInfo.TradingHourTag.END_TIME;
        public const string STATUS = TradingTagInfo.TradingHourTag.STATUS;
    }
}
