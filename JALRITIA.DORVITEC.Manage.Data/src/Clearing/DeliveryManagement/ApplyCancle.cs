using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 撤消申请请求
    /// </summary>
    public static class ApplyCancleRequest
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public const string MESSAGE_TAG = "1120";

        /// <summary>
        /// 信息列表
        /// </summary>
        public const string INFO_LIST = "1";

        /// <summary>
        /// 原因
        /// </summary>
        public const string REASON = "2";

        /// <summary>
        /// 交割申请信息
        /// </summary>
        public const string APPLY_ID = "1";
    }

    /// <summary>
    /// 撤消应答类
    /// </summary>
    public static class ApplyCancleResponse
    {
        /// <summary>
        /// 交割申请ID
        /// </summary>
        public const string APPLY_ID = "1";

        /// <summary>
        /// 错误碼
        /// </summary>
        public const string ERROR_CODE = "2";
    }
}
