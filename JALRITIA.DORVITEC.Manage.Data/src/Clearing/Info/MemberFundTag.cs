namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Tags for the fund query request. They are numbered apart from MemberFundRecordTag, so the
    /// same name can carry a different tag there.
    /// </summary>
    public class MemberFundTag
    {
        #region 资金查询请求包 TAG
        /// <summary>
        /// 会员代码
        /// </summary>
        public const string MEMBER_ID = "1";

        /// <summary>
        /// 会员名称
        /// </summary>
        public const string FULL_NAME = "2";

        /// <summary>
        /// 会员级别
        /// </summary>
        public const string MEMBER_LEVEL_ID = "3";

        /// <summary>
        /// 账户名
        /// </summary>
        public const string ACCOUNT_NAME = "4";

        /// <summary>
        /// 账户
        /// </summary>
        public const string BANK_ACCOUNT = "5";

        /// <summary>
        /// 银行ID
        /// </summary>
        public const string BANK_ID = "6";

        /// <summary>
        /// 开仓日起
        /// </summary>
        public const string START_OPEN_DAY = "7";

        /// <summary>
        /// 开仓日止
        /// </summary>
        public const string END_OPEN_DAY = "8";

        /// <summary>
        /// 起始
        /// </summary>
        public const string START = "9";

        /// <summary>
        /// 限制
        /// </summary>
        public const string LIMIT = "10";
        #endregion
    }
}
