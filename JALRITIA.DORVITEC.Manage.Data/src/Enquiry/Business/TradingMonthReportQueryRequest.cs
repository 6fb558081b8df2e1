/*
 * Builds the request for the monthly trading report and turns its answer into a paged list. Query
 * creates a type 768 message for the active market and adds one row holding the optional month
 * range and the paging window. The response converter checks the header response code and maps
 * each returned row to a TradingMonthReport. It then wraps the list with the paging values that
 * the rows carry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class TradingMonthReportQueryRequestType
    {
        public const string QUERY = "768";   
    }

    /// <summary>
    /// 交易会员分月统计报表 请求
    /// </summary>
    public class TradingMonthReportQueryTag
    {
        public const string MONTH_START = "5"; //统计月（起）
        public const string MONTH_END = "6"; //统计月（至）        
    }

    //交易会员交易统计报表请求
    public class TradingMonthReportQueryRequest
    {
        static Logger logger = LoggerManager.GetLogger(typeof(TradingMonthReportQueryRequest));

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static Message Query(TradingMonthReportQuery queryInfo, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(TradingMonthReportQueryRequestType.QUERY,
                RuntimeValues.ActiveMarketId);
            // The row is added even when queryInfo is null, so the paging fields are always sent
            // for this report.
            DataRow row = message.NewRow();

            // A null or empty month is left out of the row rather than sent blank, so either bound
            // can be omitted on its own.
            if (queryInfo != null)
            {
                if (!string.IsNullOrEmpty(queryInfo.MonthStart))
                {
                    row.SetString(TradingMonthReportQueryTag.MONTH_START, queryInfo.MonthStart);
                }
                if (!string.IsNullOrEmpty(queryInfo.MonthEnd))
                {
                    row.SetString(TradingMonthReportQueryTag.MONTH_END, queryInfo.MonthEnd);
                }
            }

            //分页
            row.SetInt("100", start);
            // Tags 100 and 101 carry the caller's start and end exactly as given; nothing checks
            // that start is below end.
            row.SetInt("101", end);

            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// 交易会员分月统计报表 响应
    /// </summary>
    public class TradingMonthReportTag
    {
        /// <summary>
        /// Response row tags: OPEN_MONTH and GOODS_NAME are read as strings, the two counts as
        /// 64-bit integers.
        /// </summary>
        public const string OPEN_MONTH = "1"; //交易日期
        public const string TRADE_TOTAL_COUNT = "2"; //总发生量
        public const string GOODS_NAME = "3"; //商品名称
        public const string TRADE_COUNT = "4"; //商品发生量
    }
    //交易会员分月统计报表响应
    public class TradingMonthReportQueryResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(TradingMonthReportQueryResponse));
        //将message解析成具体的数据对象

        /// <summary>
        /// 交易会员分月统计报表 响应
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Zero means success; any other code is logged and the converter returns null.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            PageResult<TradingMonthReport> pageResult = null;

            if (code == 0)
            {
                List<TradingMonthReport> list = new List<TradingMonthReport>();

                // These stay zero when a successful response has no rows, giving a page with an
                // empty list and start, count and total all zero.
                int start = 0;
                int count = 0;
                int total = 0;

                foreach (DataRow row in message)
                {

                    // Every row repeats the paging values under tags 102 to 104, and each pass
                    // overwrites them, so the page ends up with the last row's values.
                    start = row.GetInt("102");
                    count = row.GetInt("103");
                    total = row.GetInt("104");

                    TradingMonthReport data = new TradingMonthReport();
                    data.OpenMonth = row.GetString(TradingMonthReportTag.OPEN_MONTH);
                    data.TradeTotalCount = row.GetLong(TradingMonthReportTag.TRADE_TOTAL_COUNT);
                    data.GoodsName = row.GetString(TradingMonthReportTag.GOODS_NAME);
                    data.TradeCount = row.GetLong(TradingMonthReportTag.TRADE_COUNT);           

                    list.Add(data);
                }

                pageResult = new PageResult<TradingMonthReport>(start, count, total, list);
            }
            else
            {
                logger.Error("code: {0}", code);
            }

            return pageResult;
        }
    }
}
