namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 交易费率策略（手续费、保证金） 的 数据项
    /// </summary>
    public class FeeStrategyTag
    {
        // 费率策略ID
        public const string FEE_STRATEGY_ID = "1";
        // 策略名称
        public const string FEE_STRATEGY_NAME = "2";
        /// <summary>
        /// Tags "3" to "9" describe one fee rate, and each row of a strategy message carries one
        /// rate.
        /// </summary>
        public const string FEE_RATE_TYPE = "3";
        public const string FEE_RATE_BUY = "4";
        public const string FEE_RATE_BUY_RATE = "5";
        public const string FEE_RATE_SELL = "6";
        public const string FEE_RATE_SELL_RATE = "7";
        /// <summary>
        /// The value tag is optional in requests, since it is written only when a value is set.
        /// </summary>
        public const string FEE_RATE_VALUE = "8";
        public const string FEE_RATE_UNIT = "9";
        public const string ID = FEE_STRATEGY_ID;
        public const string NAME = FEE_STRATEGY_NAME;
        public const string TYPE = FEE_RATE_TYPE;
        public const string BUY = FEE_RATE_BUY;
        public const string BUY_RATE = FEE_RATE_BUY_RATE;
        public const string SELL = FEE_RATE_SELL;
        public const string SELL_RATE = FEE_RATE_SELL_RATE;
        public const string VALUE = FEE_RATE_VALUE;
        public const string UNIT = FEE_RATE_UNIT;
    }
}
