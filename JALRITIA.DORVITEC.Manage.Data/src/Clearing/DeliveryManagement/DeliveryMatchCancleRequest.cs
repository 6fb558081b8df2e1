using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 交割撤消请求类
    /// </summary>
    public static class DeliveryMatchCancleRequest
    {
        /// <summary>
        /// 关键字
        /// </summary>
        public const string MESSAGE_TAG = "1124";

        /// <summary>
        /// 交割ID
        /// </summary>
        public const string ID = "1";
    }

    /// <summary>
    /// 交割撤消应答
    /// </summary>
    public static class DeliveryMatchCancleResponse
    {
        /// <summary>
        /// 交割撤消ID
        /// </summary>
        public const string ID = "2";

        /// <summary>
        /// 状态
        /// </summary>
        public const string STATUS = "3";

        /// <summary>
        /// 信息
        /// </summary>
        public const string INFO = "4";
    }
}
