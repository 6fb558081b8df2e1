namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Field tags for the group-strategy content row. They must match what the server reads for
    /// each request type above.
    /// </summary>
    public class ClearingMemberGroupStrategyTag
    {
        /// <summary>
        /// 组id
        /// </summary>
        public const string GROUP_ID = "1";

        /// <summary>
        /// 权限ID
        /// </summary>
        public const string PROVILEGE_ID = "2";

        /// <summary>
        ///  类型
        /// </summary>
        public const string TYPE = "3";

        /// <summary>
        /// 交易所ID
        /// </summary>
        public const string EXCHANGE_ID = "4";

        /// <summary>
        /// 参考标识
        /// </summary>
        public const string REF_ID = "5";
    }
}
