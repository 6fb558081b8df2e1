/*
 * Builds the request for the broker open-position query and turns the server's reply into one page
 * of per-broker fee and volume rows. DealBrokerQueryRequest.Query copies each non-empty field of a
 * DealBrokerQuery into a single request row under the DealBrokerQueryTag keys, then adds the two
 * paging bounds. DealBrokerQueryResponse.Convert checks the reply header's response code and, on
 * success, reads every row through the DealBrokerResultTag keys into DealBrokerResult objects
 * wrapped in a PageResult. The string tag numbers are the only link between these objects and the
 * wire format, so request and reply keys must match what the server uses.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class DealBrokerQueryRequestType
    {
        /// <summary>
        /// Query stamps this type code, with RuntimeValues.ActiveMarketId, on every request it
        /// builds, so changing it changes which server query is asked for.
        /// </summary>
        public const string QUERY = "763";
    }

    /// <summary>
    /// Keys for the request row; "3", "4", "11" and "14" are the same numbers DealBrokerResultTag
    /// uses, so one key names the same field in both request and reply rows.
    /// </summary>
    public class DealBrokerQueryTag
    {
        /// <summary>
        /// 建仓日期起
        /// </summary>
        public const string OPEN_DAY_START = "9";

        /// <summary>
        /// 建仓日期止
        /// </summary>
        public const string OPEN_DAY_END = "10";

        /// <summary>
        /// 品种编号
        /// </summary>
        public const string GOODS_ID = "11";

        /// <summary>
        /// 合约编号
        /// </summary>
        public const string CONTRACT_ID = "4";

        /// <summary>
        /// 会员编号
        /// </summary>
        public const string MEMBER_ID = "3";

        /// <summary>
        /// 查询类型
        /// </summary>
        public const string TYPE = "12";

        /// <summary>
        /// 统计类型
        /// </summary>
        public const string SUM_TYPE = "13";

        /// <summary>
        /// 统计标识
        /// </summary>
        public const string STATIS_ID = "15";
        /// <summary>
        /// 品种名称
        /// </summary>
        public const string GOODS_NAME = "14";

    }


    /// <summary>
    /// 中间商建仓查询条件
    /// </summary>
    public class DealBrokerQuery
    {
        /// <summary>
        /// 建仓日期起
        /// </summary>
        public string OpenDayStart { get; set; }

        /// <summary>
        /// 建仓日期止
        /// </summary>
        public string OpenDayEnd { get; set; }
        /// <summary>
        /// 品种编号
        /// </summary>
        public string GoodsId { get; set; }
        /// <summary>
        /// 合约编号
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MembertId { get; set; }

        /// <summary>
        /// 查询类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 统计类型
        /// </summary>
        public string SumType { get; set; }

        /// <summary>
        /// 统计标识 
        /// </summary>
        public string StatisID { get; set; }

    }

    public class DealBrokerQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DealBrokerQueryRequest));

        /// <summary>
        /// Builds one request message and returns it without sending it. Each condition is written
        /// only when non-empty, but start and end are always written. For example, a query with
        /// only GoodsId "A1" and start 1, end 20 yields a row holding "11"="A1", "100"=1 and
        /// "101"=20.
        /// </summary>
        public static Message Query(DealBrokerQuery queryInfo, int start, int end)
        {
            //创建请求
            Message requestMessage = Packet.CreateRequestMessage(DealBrokerQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = requestMessage.NewRow();
            // A null queryInfo is accepted: it skips every condition instead of throwing, giving a
            // request that carries only the two bounds.
            if (queryInfo != null)
            {
                //建仓日期起
                if (!String.IsNullOrEmpty(queryInfo.OpenDayStart))
                {
                    // String.IsNullOrEmpty lets a whitespace-only value such as " " through, so it
                    // is sent as a condition; the month queries in the other files use
                    // IsNullOrWhiteSpace and drop it.
                    row.SetString(DealBrokerQueryTag.OPEN_DAY_START, queryInfo.OpenDayStart);
                }

                //建仓日期止
                if (!String.IsNullOrEmpty(queryInfo.OpenDayEnd))
                {
                    row.SetString(DealBrokerQueryTag.OPEN_DAY_END, queryInfo.OpenDayEnd);
                }

                //品种编号
                if (!String.IsNullOrEmpty(queryInfo.GoodsId))
                {
                    row.SetString(DealBrokerQueryTag.GOODS_ID, queryInfo.GoodsId);
                }

                //合约编号
                if (!String.IsNullOrEmpty(queryInfo.ContractId))
                {
                    row.SetString(DealBrokerQueryTag.CONTRACT_ID, queryInfo.ContractId);
                }

                //会员编号
                if (!String.IsNullOrEmpty(queryInfo.MembertId))
                {
                    row.SetString(DealBrokerQueryTag.MEMBER_ID, queryInfo.MembertId);
                }
                //查询类型
                if (!String.IsNullOrEmpty(queryInfo.Type))
                {
                    row.SetString(DealBrokerQueryTag.TYPE, queryInfo.Type);
                }

                //统计类型
                if (!String.IsNullOrEmpty(queryInfo.SumType))
                {
                    row.SetString(DealBrokerQueryTag.SUM_TYPE, queryInfo.SumType);
                }

                //统计标识
                if (!String.IsNullOrEmpty(queryInfo.StatisID))
                {
                    row.SetString(DealBrokerQueryTag.STATIS_ID, queryInfo.StatisID);
                }
            }
            // Written outside the null check, so every request has both bounds; the values pass
            // through unchanged whatever their sign or order.
            row.SetInt("100", start);
            row.SetInt("101", end);

            // The whole request is logged at debug level before it is handed back to the caller.
            logger.Debug(requestMessage.ToString());
            return requestMessage;
        }

    }

    /// <summary>
    /// 查询结果tag
    /// </summary>
    public class DealBrokerResultTag
    {
        /// <summary>
        /// 市场居间商编号
        /// </summary>
        public const string MARKET_FBROKET_ID = "1";
        /// <summary>
        /// 其余编号
        /// </summary>
        public const string OTHER_FBREOKER_ID = "2";
        /// <summary>
        /// 会员编号
        /// </summary>
        public const string MEMBER_ID = "3";
        /// <summary>
        /// 合约编号
        /// </summary>
        public const string CONTRACT_ID = "4";

        /// <summary>
        /// 成交量
        /// </summary>
        public const string DEAL_QTT = "5";

        /// <summary>
        /// 手续费
        /// </summary>
        public const string POUNDAGE = "6";

        /// <summary>
        /// 会员手续费返还
        /// </summary>
        public const string TRADE_POUNDAGE_BACK = "7";

        /// <summary>
        /// 市场给居间商手续费
        /// </summary>
        public const string MARKET_POUNDAGE = "8";
        /// <summary>
        /// 品种编号
        /// </summary>
        public const string GOODS_ID = "11";

        /// <summary>
        /// 品种名称
        /// </summary>
        public const string GOODS_NAME = "14";

        /// <summary>
        /// 会员全称
        /// </summary>
        public const string FULL_NAME = "16";

    }

    /// <summary>
    /// 查询结果数据
    /// </summary>
    public class DealBrokerResult
    {
        public string MarketFbroketId { get; set; }

        public string OtherFbreokerId { get; set; }

        public string MemberId { get; set; }

        public string FullName { get; set; }

        public string ContractId { get; set; }

        /// <summary>
        /// The volume and the three fee fields are read with GetLong and kept exactly as sent, with
        /// no unit conversion in this code.
        /// </summary>
        public long DealQtt { get; set; }

        public long Poundage { get; set; }

        public long TradePoundageBack { get; set; }

        public long MarketPoundage { get; set; }

        public string GoodsId { get; set; }

        public string GoodsName { get; set; }

    }


    /// <summary>
    /// 处理中间商建仓查询响应
    /// </summary>
    public class DealBrokerQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DealBrokerQueryResponse));

        /// <summary>
        /// Returns a PageResult&lt;DealBrokerResult&gt; boxed as object on success, or null after
        /// logging the code when the header's response code is not ResultCode.Success; callers must
        /// cast the result and check for null.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = 0;
            PageResult<DealBrokerResult> result = null;
            List<DealBrokerResult> list = null;
            // The code is captured inside the condition so the else branch can log the value that
            // caused the failure.
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == (int)ResultCode.Success)
            {
                list = new List<DealBrokerResult>();
                // The counters start at 0, so a successful reply with no rows still gives a
                // PageResult with 0, 0, 0 and an empty list, not null.
                int firstCount = 0;
                int curCount = 0;
                int totalSize = 0;
                foreach (DataRow row in message)
                {
                    // Each row carries the three counters and each pass overwrites them, so the
                    // values from the last row are the ones that reach PageResult.
                    firstCount = row.GetInt("102");
                    curCount = row.GetInt("103");
                    totalSize = row.GetInt("104");
                    DealBrokerResult queryResult = new DealBrokerResult();
                    queryResult.MarketFbroketId = row.GetString(DealBrokerResultTag.MARKET_FBROKET_ID);
                    queryResult.OtherFbreokerId = row.GetString(DealBrokerResultTag.OTHER_FBREOKER_ID);
                    queryResult.MemberId = row.GetString(DealBrokerResultTag.MEMBER_ID);
                    queryResult.FullName = row.GetString(DealBrokerResultTag.FULL_NAME);
                    queryResult.ContractId = row.GetString(DealBrokerResultTag.CONTRACT_ID);
                    queryResult.DealQtt = row.GetLong(DealBrokerResultTag.DEAL_QTT);
                    queryResult.Poundage = row.GetLong(DealBrokerResultTag.POUNDAGE);
                    queryResult.TradePoundageBack = row.GetLong(DealBrokerResultTag.TRADE_POUNDAGE_BACK);
                    queryResult.MarketPoundage = row.GetLong(DealBrokerResultTag.MARKET_POUNDAGE);
                    queryResult.GoodsId = row.GetString(DealBrokerResultTag.GOODS_ID);
                    queryResult.GoodsName = row.GetString(DealBrokerResultTag.GOODS_NAME);

                    list.Add(queryResult);
                }
                // Built only on success, with the counters from tags "102", "103" and "104" in
                // that order, followed by the list.
                result = new PageResult<DealBrokerResult>(firstCount, curCount, totalSize, list);
            }
            else
            {
                // On failure nothing is built and result stays null, which is what Convert
                // returns.
                logger.Error("code: {0}", code);
            }

            return result;
        }
    }
}
