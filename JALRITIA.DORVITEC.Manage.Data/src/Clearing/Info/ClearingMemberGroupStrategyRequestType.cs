namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Request type codes that are passed as the packet type for group-strategy operations. The
    /// code 488 is not used here.
    /// </summary>
    public class ClearingMemberGroupStrategyRequestType
    {
        /// <summary>
        /// 绑定
        /// </summary>
        public const string BIND = "486";

        /// <summary>
        /// 解绑
        /// </summary>
        public const string UNBIND = "487";

        /// <summary>
        /// 查询
        /// </summary>
        public const string QUERY = "489";
    }
}
