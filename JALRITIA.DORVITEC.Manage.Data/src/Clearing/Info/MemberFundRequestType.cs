namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 资金查询请求包类型定义
    /// </summary>
    public class MemberFundRequestType
    {
        /// <summary>
        /// 资金查询请求类型
        /// </summary>
        public const string QUERY = "490";
    }
}
