/*
 * Builds and parses the two broker enquiry messages: type 774 for seat performance and type 775
 * for member refunds. Each request type has a filter class, a tag class and a static builder in
 * BrokerPerformanceQueryRequest that turns the filter into one row. Each response type has a
 * converter that turns the reply rows into a PageResult of typed results. Tag strings are set per
 * message type. The builders differ only in which tags they write. Both converters treat a nonzero
 * header error code as failure and return null.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 业绩查询暂时只提供两个，席位业绩，会员返款
    /// </summary>
    public class BrokerPerformanceQueryRequestType
    {
        /// <summary>
        /// 席位业绩
        /// </summary>
        public const string QUERY = "774";//席位业绩查询
        /// <summary>
        /// 会员返款
        /// </summary>
        public const string QUERYREFUND = "775";
    }

    /// <summary>
    /// Row tags for the 774 request only. The 775 request reuses some of these numbers for
    /// different fields, so tags cannot be shared between the two builders.
    /// </summary>
    public class BrokerPerformanceQueryTag
    {
        /// <summary>
        /// 交易日期起
        /// </summary>
        public const string OPEN_DAY_START = "9";
        /// <summary>
        /// 交易日期止
        /// </summary>
        public const string OPEN_DAY_END = "10";
        /// <summary>
        /// 席位号
        /// </summary>
        public const string BROKER_ID = "111";
    }

    /// <summary>
    /// Filter for Query. A null date, or a null or empty BrokerId, leaves that tag out of the
    /// request so the server applies no limit on it.
    /// </summary>
    public class BrokerPerformanceQuery
    {
        /// <summary>
        /// 交易日期起
        /// </summary>
        public DateTime? OpenDayStart { get; set; }
        /// <summary>
        /// 交易日期止
        /// </summary>
        public DateTime? OpenDayEnd { get; set; }
        /// <summary>
        /// 席位号
        /// </summary>
        public string BrokerId { get; set; }
    }

    /// <summary>
    /// Row tags for the 775 refund request. The member code sits at 5 and the date range at 6 and
    /// 7.
    /// </summary>
    public class BrokerRefundQueryTag
    {
        /// <summary>
        /// 会员代码
        /// </summary>
        public const string OTHER_FBROKER_ID = "5";
        /// <summary>
        /// 交易日期起
        /// </summary>
        public const string OPEN_DAY_START = "6";
        /// <summary>
        /// 交易日期止
        /// </summary>
        public const string OPEN_DAY_END = "7";
    }

    /// <summary>
    /// Filter for QueryRefund. As with BrokerPerformanceQuery, unset fields are simply not sent.
    /// </summary>
    public class BrokerRefundQuery
    {
        /// <summary>
        /// 会员代码
        /// </summary>
        public string OtherFbrokerId { get; set; }
        /// <summary>
        /// 交易日期起
        /// </summary>
        public DateTime? OpenDayStart { get; set; }
        /// <summary>
        /// 交易日期止
        /// </summary>
        public DateTime? OpenDayEnd { get; set; }
    }

    public class BrokerPerformanceQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerPerformanceQueryRequest));
        /// <summary>
        /// Creates a 774 request with exactly one row. Each set filter field is written into that
        /// row, dates as eight-digit year-month-day strings, and then the page range is added. The
        /// message is logged at debug level and returned; nothing is sent here.
        /// </summary>
        public static Message Query(BrokerPerformanceQuery queryInfo, int start, int end)
        {
            var message = Packet.CreateRequestMessage(BrokerPerformanceQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            var dataRow = message.NewRow();
            // With a null queryInfo the row still exists and still receives the page range below,
            // so the request asks for an unfiltered page.
            if (queryInfo != null)
            {
                if (queryInfo.OpenDayStart != null)
                {
                    dataRow.SetString(BrokerPerformanceQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    dataRow.SetString(BrokerPerformanceQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString("yyyyMMdd"));
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    dataRow.SetString(BrokerPerformanceQueryTag.BROKER_ID, queryInfo.BrokerId);
                }
            }
            // The page bounds are written on every call and passed through unchecked, so ordering
            // or range rules for start and end are left to the server.
            dataRow.SetInt(PaginationTag.CURRENT_PAGE_START, start)
            .SetInt(PaginationTag.CURRENT_PAGE_END, end);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Same steps as Query, but for message type 775 and with the refund tag set. The member
        /// code is skipped when null or empty, and each date is formatted as yyyyMMdd.
        /// </summary>
        public static Message QueryRefund(BrokerRefundQuery queryInfo, int start, int end)
        {
            var message = Packet.CreateRequestMessage(BrokerPerformanceQueryRequestType.QUERYREFUND, RuntimeValues.ActiveMarketId);
            var dataRow = message.NewRow();
            if (queryInfo != null)
            {
                if(!string.IsNullOrEmpty(queryInfo.OtherFbrokerId))
                {
                    dataRow.SetString(BrokerRefundQueryTag.OTHER_FBROKER_ID, queryInfo.OtherFbrokerId);
                }
                if (queryInfo.OpenDayStart != null)
                {
                    dataRow.SetString(BrokerRefundQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart.Value.ToString("yyyyMMdd"));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    dataRow.SetString(BrokerRefundQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd.Value.ToString("yyyyMMdd"));
                }                
            }
            dataRow.SetInt(PaginationTag.CURRENT_PAGE_START, start)
            .SetInt(PaginationTag.CURRENT_PAGE_END, end);
            logger.Debug(message.ToString());
            return message;
        }
    }

    /// <summary>
    /// Field tags of a 774 response row, read by BrokerPerformanceQueryResponse.Convert.
    /// </summary>
    public class BrokerPerformanceResultTag
    { 
       /// <summary>
       /// 会员代码
       /// </summary>
       public const string OTHER_FBROKER_ID = "1";
       /// <summary>
       /// 会员名称
       /// </summary>
       public const string OTHER_FBROKER_NAME = "2";
       /// <summary>
       /// 成交量
       /// </summary>
       public const string DEAL_QTT = "3";
       /// <summary>
       /// 交易手续费
       /// </summary>
       public const string TRADE_POUNDAGE = "4";
       /// <summary>
       /// 交易所手续费返还
       /// </summary>
       public const string MARKET_POUNDAGE_BACK = "5";
       /// <summary>
       /// 返还剩余
       /// </summary>
       public const string OTHER_POUNDAGE_BACK_LEFT = "6";
       /// <summary>
       /// 经纪返款
       /// </summary>
        public const string OTHER_POUNDAGE_BACK = "7";
    }

    /// <summary>
    /// One row of a 774 reply. The amount fields are longs copied from the message as they arrive,
    /// with no scaling or unit change here.
    /// </summary>
    public class BrokerPerformanceResult
    {
        public string OtherFbrokerId { get; set; }
        public string OtherFbrokerName { get; set; }
        public long DealQtt { get; set; }
        public long TradePoundage { get; set; }
        public long MarketPoundageBack { get; set; }
        public long OtherPoundageBackLeft { get; set; }
        public long OtherPoundageBack { get; set; }
    }

    /// <summary>
    /// Converts a 774 reply into PageResult&lt;BrokerPerformanceResult&gt;, or into null when the
    /// header reports an error.
    /// </summary>
    public class BrokerPerformanceQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerPerformanceQueryResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            int errorCode;
            PageResult<BrokerPerformanceResult> result = null;
            List<BrokerPerformanceResult> list = null;
            // Error code 0 means success. Any other code skips row parsing entirely.
            if ((errorCode = message.Header.GetInt(CommonResponseTag.ERROR_CODE)) == 0)
            {
                list = new List<BrokerPerformanceResult>();
                int currentPage = 0;
                int totalRow = 0;
                int totalPage = 0;
                // Every row repeats the paging fields, and each iteration overwrites them. If
                // three rows arrive, the page numbers of the third are the ones kept; the rows are
                // expected to agree.
                foreach (DataRow data in message)
                {
                    currentPage = data.GetInt(PaginationTag.CURRENT_PAGE);
                    totalRow = data.GetInt(PaginationTag.TOTAL_ROW);
                    totalPage = data.GetInt(PaginationTag.TOTAL_PAGE);
                    BrokerPerformanceResult each = new BrokerPerformanceResult();
                    each.OtherFbrokerId = data.GetString(BrokerPerformanceResultTag.OTHER_FBROKER_ID);
                    each.OtherFbrokerName = data.GetString(BrokerPerformanceResultTag.OTHER_FBROKER_NAME);
                    each.DealQtt = data.GetLong(BrokerPerformanceResultTag.DEAL_QTT);
                    each.TradePoundage = data.GetLong(BrokerPerformanceResultTag.TRADE_POUNDAGE);
                    each.MarketPoundageBack = data.GetLong(BrokerPerformanceResultTag.MARKET_POUNDAGE_BACK);
                    each.OtherPoundageBackLeft = data.GetLong(BrokerPerformanceResultTag.OTHER_POUNDAGE_BACK_LEFT);
                    each.OtherPoundageBack = data.GetLong(BrokerPerformanceResultTag.OTHER_POUNDAGE_BACK);                    
                    list.Add(each);
                }
                // An empty successful reply gives PageResult(0, 0, 0, empty list) rather than
                // null, so callers can tell "no rows" from "error".
                result = new PageResult<BrokerPerformanceResult>(currentPage, totalRow, totalPage, list);
            }
            else
            {
                // On failure only the code is logged. The caller receives null and no reason for
                // the failure.
                logger.Error("code: {0}", errorCode);
            }
            return result;
        }
    }

    /// <summary>
    /// Field tags of a 775 response row, read by BrokerRefundQueryResponse.Convert.
    /// </summary>
    public class BrokerRefundResultTag
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public const string OPEN_DAY = "1";
        /// <summary>
        /// 会员代码
        /// </summary>
        public const string MEMBER_ID = "2";
        /// <summary>
        /// 会员名称
        /// </summary>
        public const string FULL_NAME = "3";
        /// <summary>
        /// 经纪返款
        /// </summary>
        public const string OTHER_POUNDAGE_BACK = "4";
    }

    /// <summary>
    /// One row of a 775 reply. OpenDay stays in the string form the server sent and is not parsed
    /// into a date.
    /// </summary>
    public class BrokerRefundResult
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public string OpenDay { get; set; }
        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// 经纪返款
        /// </summary>
        public long OtherPoundageBack { get; set; }
    }

    /// <summary>
    /// Converts a 775 reply into PageResult&lt;BrokerRefundResult&gt;. It uses the same error
    /// check, paging handling and null-on-failure rule as BrokerPerformanceQueryResponse.
    /// </summary>
    public class BrokerRefundQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(BrokerRefundQueryResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            int errorCode;
            PageResult<BrokerRefundResult> result = null;
            List<BrokerRefundResult> list = null;
            // Only error code 0 leads to parsing. Other codes leave both list and result null.
            if ((errorCode = message.Header.GetInt(CommonResponseTag.ERROR_CODE)) == 0)
            {
                list = new List<BrokerRefundResult>();
                int currentPage = 0;
                int totalRow = 0;
                int totalPage = 0;
                foreach (DataRow data in message)
                {
                    currentPage = data.GetInt(PaginationTag.CURRENT_PAGE);
                    totalRow = data.GetInt(PaginationTag.TOTAL_ROW);
                    totalPage = data.GetInt(PaginationTag.TOTAL_PAGE);
                    BrokerRefundResult each = new BrokerRefundResult();
                    each.OpenDay = data.GetString(BrokerRefundResultTag.OPEN_DAY);
                    each.MemberId = data.GetString(BrokerRefundResultTag.MEMBER_ID);
                    each.FullName = data.GetString(BrokerRefundResultTag.FULL_NAME);
                    each.OtherPoundageBack = data.GetLong(BrokerRefundResultTag.OTHER_POUNDAGE_BACK);
                    list.Add(each);
                }
                // The paging values come from the last row read, or stay 0 when the reply has no
                // rows.
                result = new PageResult<BrokerRefundResult>(currentPage, totalRow, totalPage, list);
            }
            else
            {
                logger.Error("code: {0}", errorCode);
            }
            return result;
        }
    }
}
