/*
 * Message type and tag numbers for the order enquiry, plus the paging tags shared by the enquiry
 * requests and replies.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    public class OrderQueryRequestType
    {
        public const string QUERY = "751";
    }

    /// <summary>
    /// 交易系统分页Tag段
    /// </summary>
    public class PagingTag
    {
        /// <summary>
        /// Request side: the window asked for.
        /// </summary>
        public const string PAGE_START = "100";
        public const string PAGE_END = "101";

        /// <summary>
        /// Reply side: the values read back, as in AccountNumberQueryResponse.
        /// </summary>
        public const string START = "102";
        public const string LIMIT = "103";
        public const string TOTAL_SIZE = "104";
    }

    public class OrderQueryTag
    {
        /// <summary>
        /// Tags 1, 3, 5, 9 and 10 equal the OrderQueryResultTag values for the same fields, so a
        /// filter and its result column use one number.
        /// </summary>
        public const string MEMBER_ID_START = "14";
        public const string MEMBER_ID_END = "15";
        public const string SHORT_NAME = "3";
        public const string CONTRACT_ID = "1";
        public const string ORDER_TIME_BEGIN = "16";
        public const string ORDER_TIME_END = "17";
        public const string OFFSET_FLAG = "5";   //开平标志
        public const string ORDER_TYPE = "9";     //订单类型
        public const string STATE = "10";          //订单状态
        public const string BIND_MEMBER_ID = "24";// 绑定人标识
        public const string IS_INCLUDE_SUB = "23";
    }
}
