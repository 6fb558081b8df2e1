namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    /// <summary>
    /// 保证金策略标签
    /// </summary>
    public class DepositStrategyTag
    {
         /// <summary>
        /// 保证金策略ID
        /// </summary>
        public const string DEPOSIT_STRATEGY_ID = "1";
        /// <summary>
        /// 保证金策略名称
        /// </summary>
        public const string DEPOSIT_STRATEGY_NAME = "2";
        /// <summary>
        /// 保证金策略档位列表
        /// </summary>
        public const string DEPOSIT_STRATEGY_RATE_LIST = "3";
        /// <summary>
        /// 保证金策略档位买出列表
        /// </summary>
        public const string DEPOSIT_RATE_BUY= "3";
        /// <summary>
        /// 保证金策略档位档位列表
        /// </summary>
        public const string DEPOSIT_RATE_SEQ= "4";
        /// <summary>
        /// 保证金策略档位卖出列表
        /// </summary>
        public const string DEPOSIT_RATE_SELL = "5";
        /// <summary>
        /// 保证金策略档位买倍率开关
        /// </summary>
        public const string DEPOSIT_BUY_RATE = "6";
        /// <summary>
        /// 保证金策略档位卖倍率开关
        /// </summary>
        public const string DEPOSIT_SELL_RATE = "7";
        /// <summary>
        /// 保证金策略档位比率类型
        /// </summary>
        public const string DEPOSIT_RATE_TYPE = "8";
        /// <summary>
        /// 保证金策略档位列表
        /// </summary>
        public const string DEPOSIT_STRATEGY_LIST = "9";

    }
}
