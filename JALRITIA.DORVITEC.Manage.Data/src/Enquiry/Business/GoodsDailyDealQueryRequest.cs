/*
 * Defines the message number, row tags and request and response shapes for the goods daily deal
 * query, and builds its request. GoodsDailyDealQueryRequest.Query turns a GoodsDailyDealRequest
 * into message "770" for the active market and adds month bounds only when they hold non-blank
 * text. GoodsDailyDealQueryResponse uses the same tag class to read reply rows into
 * GoodsDailyDealResponse.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public class GoodsDailyDealQueryRequestType
    {
        /// <summary>
        /// 查询请求
        /// </summary>
        public const string QUERY = "770";
    }

    /// <summary>
    /// 查询字段
    /// </summary>
    public class GoodsDailyDealTag
    {
        /// <summary>
        /// 月份起始
        /// </summary>
        public const string MonthStart = "6";

        /// <summary>
        /// 月份结束
        /// </summary>
        public const string MonthEnd = "7";

        /// <summary>
        /// In this code tags "6" and "7" appear only in requests, while "1" to "5" name the fields
        /// of each reply row. A tag number can therefore mean different things in each direction.
        /// </summary>
        public const string Month = "1";

        public const string GoodsId = "2";

        public const string GoodsName = "3";

        public const string GoodsCount = "4";

        public const string PositionCount = "5";
    }

    /// <summary>
    /// 查询请求
    /// </summary>
    public class GoodsDailyDealRequest
    {
        /// <summary>
        /// 月份起始
        /// </summary>
        public string MonthStart { get; set; }

        /// <summary>
        /// 月份结束
        /// </summary>
        public string MonthEnd { get; set; }
    }

    /// <summary>
    /// 查询响应
    /// </summary>
    public class GoodsDailyDealResponse
    {
        /// <summary>
        /// 月份
        /// </summary>
        public string Month { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public string GoodsId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public long GoodsCount { get; set; }

        /// <summary>
        /// 持仓数量
        /// </summary>
        public long PositionCount { get; set; }
    }

    /// <summary>
    /// 查询请求
    /// </summary>
    public class GoodsDailyDealQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(GoodsDailyDealRequest));
        public static Message Query(GoodsDailyDealRequest QueryInfo)
        {
            // The market ID is read at call time, so a change of active market affects only later
            // requests.
            var msg = Packet.CreateRequestMessage(GoodsDailyDealQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);

            //空数据行
            var row = msg.NewRow();

            // A null QueryInfo yields null rather than a message, so callers must check before
            // sending.
            if (QueryInfo == null)
                return null;

            //月份起始
            if (!string.IsNullOrWhiteSpace(QueryInfo.MonthStart))
                row.SetString(GoodsDailyDealTag.MonthStart, QueryInfo.MonthStart);

            //月份结束
            if (!string.IsNullOrWhiteSpace(QueryInfo.MonthEnd))
                row.SetString(GoodsDailyDealTag.MonthEnd, QueryInfo.MonthEnd);
            logger.Debug(msg.ToString());
            return msg;

        }
    }
}
