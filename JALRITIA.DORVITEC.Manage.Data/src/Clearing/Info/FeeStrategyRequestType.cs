using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Message type codes sent as the request type when building fee-strategy packets.
    /// </summary>
    public class FeeStrategyRequestType
    {
        // 新增交易费率策略（手续费、保证金）
        public const string ADD = "472";
        // 查询全部交易费率策略（手续费、保证金）
        public const string QUERY_ALL = "473";
        // 根据费率策略ID查询具体费率策略（手续费、保证金）
        public const string QUERY_BY_ID = "474";
        // 编辑交易费率策略（手续费、保证金）
        public const string EDIT = "475";
        // 删除交易费率策略（手续费、保证金）
        public const string DELETE = "476";
        // 获取费类型
        public const string FEE_TYPE_QUERY = "477";
    }
}
