namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    /// <summary>
    /// Paging and data tags shared by the enquiry messages. The request and response use different
    /// tags: start is sent as 100 and comes back as 102, and limit is sent as 101 and comes back as
    /// 103.
    /// </summary>
    public static class TargetPublicTag
    {
        /// <summary>
        /// 起始行数
        /// </summary>
        public const string START_REQUEST = "100";

        /// <summary>
        /// 请求行数
        /// </summary>
        public const string LIMIT_REQUEST = "101";

        /// <summary>
        /// 起始行数
        /// </summary>
        public const string START_RESPONSE = "102";

        /// <summary>
        /// 请求行数
        /// </summary>
        public const string LIMIT_RESPONSE = "103";

        /// <summary>
        /// 记录总数
        /// </summary>
        public const string TOTAL_SIZE = "104";

        /// <summary>
        /// 返回数据
        /// </summary>
        public const string DATA_GROUP = "105";
    }

}
