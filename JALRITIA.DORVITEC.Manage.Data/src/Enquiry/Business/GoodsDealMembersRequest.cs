/*
 * Builds the request for the goods deal member statistics query over a month range.
 * GoodsDealMembersTag serves both directions: the request writes MonthStart and MonthEnd, while
 * GoodsDealMembersQueryResponse reads Month, GoodsId, GoodsName and MemberCount from the reply
 * rows.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 查询商品成交会员统计 报文类型
    /// </summary>
    public class GoodsDealMembersQueryRequestType
    {
        public const string QUERY = "771";
    }

    /// <summary>
    /// 查询商品成交会员统计 报文标签
    /// </summary>
    public class GoodsDealMembersTag
    {
        /// <summary>
        /// Request tags 5 and 6 are separate from reply tags 1 to 4.
        /// </summary>
        public const string MonthStart = "5";
        public const string MonthEnd = "6";
        public const string Month = "1";
        public const string GoodsId = "2";
        public const string GoodsName = "3";
        public const string MemberCount = "4";
    }

    /// <summary>
    /// 查询商品成交会员统计 查询条件
    /// </summary>
    public class GoodsDealMembersRequest
    {
        /// <summary>
        /// 开始月份
        /// </summary>
        public string MonthStart { get; set; }
        /// <summary>
        /// 结束月份
        /// </summary>
        public string MonthEnd { get; set; }
    }

    /// <summary>
    /// 查询商品成交会员统计 请求
    /// </summary>
    public class GoodsDealMembersQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsDealMembersRequest));  

        /// <summary>
        /// 查询商品成交会员统计
        /// </summary>
        /// <param name="QueryInfo">search info</param>
        /// <returns></returns>
        public static Message Query(GoodsDealMembersRequest QueryInfo)
        {
            Message message = Packet.CreateRequestMessage(GoodsDealMembersQueryRequestType.QUERY,RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow item = message.NewRow();
            // A null QueryInfo returns null, so callers check the result before sending.
            if (QueryInfo == null) return null;
            // IsNullOrWhiteSpace is used here, so a month of only spaces is left out; with neither
            // month set, the row carries no fields and no range is sent.
            if (!string.IsNullOrWhiteSpace(QueryInfo.MonthStart))
                item.SetString(GoodsDealMembersTag.MonthStart, QueryInfo.MonthStart);
            if (!string.IsNullOrWhiteSpace(QueryInfo.MonthEnd))
                item.SetString(GoodsDealMembersTag.MonthEnd, QueryInfo.MonthEnd);
            logger.Debug(message.ToString());
            return message;
        }
    }
}
