namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 保证金总占用查询返回报文
    /// </summary>
    public static class MemberDepositLimitQueryReponse
    {
        /// <summary>
        ///起始位置
        /// </summary>
        public const string START = "1";
        /// <summary>
        ///每页大小
        /// </summary>
        public const string LIMIT = "2";
        /// <summary>
        ///总条数
        /// </summary>
        public const string TOTAL_SIZE = "3";
        /// <summary>
        ///限额外层重复组
        /// </summary>
        public const string LIMIT_GROUP = "4";
        /// <summary>
        ///会员ID
        /// </summary>
        public const string MEMBER_ID = "1";
        /// <summary>
        ///名称
        /// </summary>
        public const string FULL_NAME = "2";
        /// <summary>
        ///总额度
        /// </summary>
        public const string FUND_TOTLA = "3";
        /// <summary>
        ///剩余额度
        /// </summary>
        public const string FUND_LEFT = "4";
        /// <summary>
        ///已占用额度
        /// </summary>
        public const string FUND_IN_ALREADY = "5";
    }
}
