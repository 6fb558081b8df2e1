namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    ///  撮合查询（对账单）请求报文标签定义
    /// </summary>
    public static class MatchQueryRequest
    {
        /// <summary>
        ///请求消息类型
        /// </summary>
        public const string MESSAGE_TAG = "1121";
        /// <summary>
        ///交易品种ID
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        ///交收商品ID
        /// </summary>
        public const string GOOD_ID = "2";
        /// <summary>
        ///状态
        /// </summary>
        public const string STATUS = "5";
        /// <summary>
        ///当前位置
        /// </summary>
        public const string CUR_POSITION = "3";
        /// <summary>
        ///每页大小
        /// </summary>
        public const string PER_PAGE = "4";
        /// <summary>
        ///买方会员
        /// </summary>
        public const string BUY_ID = "6";
        /// <summary>
        ///卖方会员
        /// </summary>
        public const string SELL_ID = "7";
        /// <summary>
        ///起始时间
        /// </summary>
        public const string START_TIME = "8";
        /// <summary>
        ///截止时间
        /// </summary>
        public const string END_TIME = "9";
    }
}
