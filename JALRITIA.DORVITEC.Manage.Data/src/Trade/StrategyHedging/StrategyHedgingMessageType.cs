namespace JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging
{
    /// <summary>
    /// 消息类型标签
    /// </summary>
    public static class StrategyHedgingMessageType
    {
        /// <summary>
        ///策略管理查询消息类
        /// </summary>
        public const string QUERY = "420";

        /// <summary>
        /// 策略管理添加消息类
        /// </summary>
        public const string ADD = "421";

        /// <summary>
        /// 策略管理删除消息类
        /// </summary>
        public const string DELETE = "422";

        /// <summary>
        /// 策略管理修改消息类
        /// </summary>
        public const string EDIT = "423";

        /// <summary>
        /// 绑定策略会员查询消息类
        /// </summary>
        public const string BINDMEMBERQUERY = "424";

        /// <summary>
        /// 绑定策略会员修改消息类
        /// </summary>
        public const string BINDMEMBEREDIT = "425";

        /// <summary>
        /// 会员信息查询消息类
        /// </summary>
        public const string MEMBERQUERY = "426";
    }

    /// <summary>
    /// 操作标签
    /// </summary>
    public static class StrategyHedgingOperateTag
    {
        /// <summary>
        ///策略ID标签
        /// </summary>
        public const string ID = "1";

        /// <summary>
        /// 策略名称标签
        /// </summary>
        public const string NAME = "2";

        /// <summary>
        /// 对冲比例标签
        /// </summary>
        public const string RATE = "3";

        /// <summary>
        /// 保证金比例标签
        /// </summary>
        public const string LIMIT = "4";

        /// <summary>
        ///品种标志,Y-全部
        /// </summary>
        public const string ISALL = "5";

        /// <summary>
        ///品种ID标签
        /// </summary>
        public const string GOODSID = "6";

        /// <summary>
        ///品种名称标签
        /// </summary>
        public const string GOODSNAME = "7";

        /// <summary>
        /// 起始位置标签
        /// </summary>
        public const string PAGE_START = "100";

        /// <summary>
        /// 每页大小标签
        /// </summary>
        public const string PAGE_LIMIT = "101";

        /// <summary>
        /// 返回起始位置标签
        /// </summary>
        public const string RES_START = "102";

        /// <summary>
        /// 返回每页大小标签
        /// </summary>
        public const string RES_LIMIT = "103";

        /// <summary>
        /// 返回总记录数标签
        /// </summary>
        public const string RES_TOTALSIZE = "104";

        /// <summary>
        /// 重复组标签
        /// </summary>
        public const string GROUP_INFO = "105";
    }
}
