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
    }
}
