/*
 * Builds the paged delivery-pairing query request (type "784") from an optional DeliveryQuery
 * filter, and converts the reply into a PageResult of DeliveryQueryResult. The request writes only
 * the filter fields that have a value into a single row, then always adds the page window in keys
 * "100" and "101". The reply converter reads a total and a returned window from keys "102" to
 * "104" on each row, maps the numbered result fields into one object per row, and wraps the list
 * together with those paging values. DeliveryQueryTag and DeliveryQueryResultTag share keys "1",
 * "4" and "5" with the same meaning, but their other keys refer to different fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 配对查询请求类型
    /// </summary>
    public class DeliveryQueryRequestType
    {
        // 单次查询
        public const string QUERY = "784";
    }

    /// <summary>
    /// 配对查询请求域标识
    /// </summary>
    public class DeliveryQueryTag
    {
        // 基础区域（1~99）
        public const string CONTRACT_ID = "1";              // 合约
        /// <summary>
        /// These keys have the same values as BUY_AVERAGE_PRICE and SELL_AVERAGE_PRICE in
        /// DeliveryQueryResultTag.
        /// </summary>
        public const string BUY_AVERAGE_PRICE = "4";        // 买方均价
        public const string SELL_AVERAGE_PRICE = "5";       // 卖方均价
        // 扩展实体（100~999）
        public const string MEMBER_ID_BEGIN = "18";         // 会员号起
        public const string MEMBER_ID_END = "19";           // 会员号止
        public const string FULL_NAME = "20";               // 会员全称 
        public const string OPP_MEMBER_ID_BEGIN = "21";     // 对手会员号起
        public const string OPP_MEMBER_ID_END = "22";       // 对手会员号止 
        public const string OPEN_DAY_START = "23";          // 交割日起
        public const string OPEN_DAY_END = "24";            // 交割日止
        public const string MEMBER_LEVEL_ID = "25";         // 会员级别ID 
        public const string IS_INCLUDE_SUB = "30";          // 包含子级标志
        public const string BIND_MEMBER_ID = "31";          // 绑定会员 
        public const string STATE = "32";          // 状态 
        /// <summary>
        /// This is the only filter key above 99. Any new filter key must avoid "100" and "101",
        /// because Query always writes the page window there.
        /// </summary>
        public const string BROKER_ID = "111";              // 经纪人代码
    }

    /// <summary>
    /// 配对查询条件
    /// </summary>
    public class DeliveryQuery
    {
        /// <summary>
        /// 合约
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 会员号起
        /// </summary>
        public string MemberIdBegin { get; set; }
        /// <summary>
        /// 会员号止
        /// </summary>
        public string MemberIdEnd { get; set; }
        /// <summary>
        /// 会员全称 
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// 对手会员号起
        /// </summary>
        public string OppMemberIdBegin { get; set; }
        /// <summary>
        /// 对手会员号止
        /// </summary>
        public string OppMemberIdEnd { get; set; }
        /// <summary>
        /// 交割日起
        /// </summary>
        public DateTime? OpenDayStart { get; set; }
        /// <summary>
        /// 交割日止
        /// </summary>
        public DateTime? OpenDayEnd { get; set; }
        /// <summary>
        /// 买入均价
        /// </summary>
        public long? BuyAveragePrice { get; set; }
        /// <summary>
        /// 卖出均价
        /// </summary>
        public long? SellAveragePrice { get; set; }
        /// <summary>
        /// 会员级别ID 
        /// </summary>
        public long? MemberLevelId { get; set; }
        /// <summary>
        /// 包含子级标志
        /// </summary>
        public string IsIncludeSub { get; set; }
        /// <summary>
        /// 绑定会员
        /// </summary>
        public string BindMemberId { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 经纪人代码
        /// </summary>
        public string BrokerId { get; set; }
    }
    
    /// <summary>
    /// Builds the query message. A caller sends it and then decodes the reply with
    /// DeliveryQueryResponse.
    /// </summary>
    public class DeliveryQueryRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryQueryRequest));


        /// <summary>
        /// queryInfo may be null, in which case the message holds only the page window. start and
        /// end are written unchanged, and their order is not checked.
        /// </summary>
        public static Message Query(DeliveryQuery queryInfo, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(DeliveryQueryRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // All filters and the paging values go into this one row.
            DataRow row = message.NewRow();
            if (queryInfo != null)
            {
                // Null and empty strings are both skipped, so an empty string can never be sent as
                // a filter value.
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    row.SetString(DeliveryQueryTag.CONTRACT_ID, queryInfo.ContractId);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdBegin))
                {
                    row.SetString(DeliveryQueryTag.MEMBER_ID_BEGIN, queryInfo.MemberIdBegin);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    row.SetString(DeliveryQueryTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.FullName))
                {
                    row.SetString(DeliveryQueryTag.FULL_NAME, queryInfo.FullName);
                }
                if (!string.IsNullOrEmpty(queryInfo.OppMemberIdBegin))
                {
                    row.SetString(DeliveryQueryTag.OPP_MEMBER_ID_BEGIN, queryInfo.OppMemberIdBegin);
                }
                if (!string.IsNullOrEmpty(queryInfo.OppMemberIdEnd))
                {
                    row.SetString(DeliveryQueryTag.OPP_MEMBER_ID_END, queryInfo.OppMemberIdEnd);
                }
                if (queryInfo.OpenDayStart != null)
                {
                    // Dates are sent as eight-digit yyyyMMdd text rather than as date values. Only
                    // the date part is used, so any time of day is dropped.
                    row.SetString(DeliveryQueryTag.OPEN_DAY_START, ((DateTime)queryInfo.OpenDayStart).ToString("yyyyMMdd"));
                }
                if (queryInfo.OpenDayEnd != null)
                {
                    row.SetString(DeliveryQueryTag.OPEN_DAY_END, ((DateTime)queryInfo.OpenDayEnd).ToString("yyyyMMdd"));
                }
                if (queryInfo.BuyAveragePrice != null)
                {
                    // Only null is skipped for the long filters, so a price of 0 is still sent as
                    // a filter. To leave the filter out, the property must be left as null.
                    row.SetLong(DeliveryQueryTag.BUY_AVERAGE_PRICE, (long)queryInfo.BuyAveragePrice);
                }
                if (queryInfo.SellAveragePrice != null)
                {
                    row.SetLong(DeliveryQueryTag.SELL_AVERAGE_PRICE, (long)queryInfo.SellAveragePrice);
                }
                if (queryInfo.MemberLevelId != null)
                {
                    row.SetLong(DeliveryQueryTag.MEMBER_LEVEL_ID, (long)queryInfo.MemberLevelId);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(DeliveryQueryTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BindMemberId))
                {
                    row.SetString(DeliveryQueryTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }
                if (!string.IsNullOrEmpty(queryInfo.State))
                {
                    row.SetString(DeliveryQueryTag.STATE, queryInfo.State);
                }
                if (!string.IsNullOrEmpty(queryInfo.BrokerId))
                {
                    row.SetString(DeliveryQueryTag.BROKER_ID, queryInfo.BrokerId);
                }
            }
            // These two keys are written even when queryInfo is null. The reply reports its own
            // window in keys "103" and "104".
            row.SetInt("100", start);
            row.SetInt("101", end);

            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// Field keys for each row of the delivery query reply. They are read one-to-one into the
    /// DeliveryQueryResult properties.
    /// </summary>
    public class DeliveryQueryResultTag
    {
        // 配对查询响应
    
        // 基础区域（1~99）
        public const string CONTRACT_ID = "1";          // 合约ID
        /// <summary>
        /// Keys "2" and "3" hold single member ids. The request uses different keys ("18" to "22")
        /// for the member range filters.
        /// </summary>
        public const string MEMBER_ID = "2";            // 会员号
        public const string OPP_MEMBER_ID = "3";        // 对手会员号
        public const string BUY_AVERAGE_PRICE = "4";    // 买方均价
        public const string SELL_AVERAGE_PRICE = "5";   // 卖方均价
        public const string PRICE = "6";                // 结算价
        public const string PROFITBUY = "7";            // 买方盈亏
        public const string PROFITSELL = "8";           // 卖方盈亏
        public const string MATCH_QTT = "9";            // 成交量
        /// <summary>
        /// This is the only numeric field here that is read with GetDouble. All the other numeric
        /// fields are read as long.
        /// </summary>
        public const string QTT = "10";                 // 交割量
        public const string PAYMENT = "11";             // 货款
        public const string GOT = "12";                 // 已收货款
        public const string BUY_RATE = "13";            // 买方交割保证金
        public const string BUY_POUNDAGE = "14";        // 买方交割手续费
        public const string SELL_RATE = "15";           // 卖方交割保证金
        public const string SELL_POUNDAGE = "16";       // 卖方交割手续费
        public const string OPEN_DAY = "17";            // 交割日期
        /// <summary>
        /// These two fields are read with GetBool, even though their comments call them ratios.
        /// </summary>
        public const string BUYRATIO = "32";            // 买方历史购回比例
        public const string SELLRATIO = "33";           // 卖方历史购回比例
        /// <summary>
        /// These three time fields are optional. The converter checks that each one is non-empty
        /// before parsing it as a date.
        /// </summary>
        public const string MATCH_TIME = "34";          // 配对时间
        public const string DOING_TIME = "35";          // 交割时间
        public const string CLOSE_TIME = "36";          // 购回时间
    }

    /// <summary>
    /// Holds one decoded reply row. The nullable time properties stay null when their field is
    /// empty.
    /// </summary>
    public class DeliveryQueryResult
    {
        /// <summary>
        /// 合约ID
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 对手会员号
        /// </summary>
        public string OppMemberId { get; set; }
        /// <summary>
        /// 买方均价
        /// </summary>
        public long BuyAveragePrice { get; set; }
        /// <summary>
        /// 卖方均价
        /// </summary>
        public long SellAveragePrice { get; set; }
        /// <summary>
        /// 结算价
        /// </summary>
        public long Price { get; set; }
        /// <summary>
        /// 买方盈亏
        /// </summary>
        public long ProfitBuy { get; set; }
        /// <summary>
        /// 卖方盈亏
        /// </summary>
        public long ProfitSell { get; set; }
        /// <summary>
        /// 成交量
        /// </summary>
        public long MatchQtt { get; set; }
        /// <summary>
        /// 交割量
        /// </summary>
        public double Qtt { get; set; }
        /// <summary>
        /// 货款
        /// </summary>
        public long Payment { get; set; }
        /// <summary>
        /// 已收货款
        /// </summary>
        public long Got { get; set; }
        /// <summary>
        /// 买方交割保证金
        /// </summary>
        public long BuyRate { get; set; }
        /// <summary>
        /// 买方交割手续费
        /// </summary>
        public long BuyPoundage { get; set; }
        /// <summary>
        /// 卖方交割保证金
        /// </summary>
        public long SellRate { get; set; }
        /// <summary>
        /// 卖方交割手续费
        /// </summary>
        public long SellPoundage { get; set; }
        /// <summary>
        /// 交割日期
        /// </summary>
        public DateTime OpenDay { get; set; }
        /// <summary>
        /// 买方历史购回比例
        /// </summary>
        public Boolean? BuyRatio { get; set; }
        /// <summary>
        /// 卖方历史购回比例
        /// </summary>
        public Boolean? SellRatio { get; set; }
        /// <summary>
        /// 配对时间
        /// </summary>
        public DateTime? MatchTime { get; set; }
        /// <summary>
        /// 交割时间
        /// </summary>
        public DateTime? DoingTime { get; set; }
        /// <summary>
        /// 购回时间
        /// </summary>
        public DateTime? CloseTime { get; set; }
    }

    public class DeliveryQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryQueryResponse));

        /// <summary>
        /// Returns a PageResult&lt;DeliveryQueryResult&gt; as object when the response code is
        /// zero, and null otherwise.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<DeliveryQueryResult> result = null;
            List<DeliveryQueryResult> deliveryQueryResults = null;
            if (code == 0)
            {
                deliveryQueryResults = new List<DeliveryQueryResult>();
                // The paging values start at 0. If the reply has no rows, the result is a
                // PageResult with zeros and an empty list.
                Int32 total = 0;
                Int32 start = 0;
                Int32 end = 0;
                foreach (DataRow row in message)
                {
                    // The paging values are read again on every row, and the last row's values are
                    // the ones kept. This means each row is expected to carry the same total and
                    // window.
                    total = row.GetInt("102");
                    start = row.GetInt("103");
                    end = row.GetInt("104");
                    DeliveryQueryResult deliveryQueryResult = new DeliveryQueryResult();
                    deliveryQueryResult.ContractId = row.GetString(DeliveryQueryResultTag.CONTRACT_ID);
                    deliveryQueryResult.MemberId = row.GetString(DeliveryQueryResultTag.MEMBER_ID);
                    deliveryQueryResult.OppMemberId = row.GetString(DeliveryQueryResultTag.OPP_MEMBER_ID);
                    deliveryQueryResult.BuyAveragePrice = row.GetLong(DeliveryQueryResultTag.BUY_AVERAGE_PRICE);
                    deliveryQueryResult.SellAveragePrice = row.GetLong(DeliveryQueryResultTag.SELL_AVERAGE_PRICE);
                    deliveryQueryResult.Price = row.GetLong(DeliveryQueryResultTag.PRICE);
                    deliveryQueryResult.ProfitBuy = row.GetLong(DeliveryQueryResultTag.PROFITBUY);
                    deliveryQueryResult.ProfitSell = row.GetLong(DeliveryQueryResultTag.PROFITSELL);
                    deliveryQueryResult.MatchQtt = row.GetLong(DeliveryQueryResultTag.MATCH_QTT);
                    deliveryQueryResult.Qtt = row.GetDouble(DeliveryQueryResultTag.QTT);
                    deliveryQueryResult.Payment = row.GetLong(DeliveryQueryResultTag.PAYMENT);
                    deliveryQueryResult.Got = row.GetLong(DeliveryQueryResultTag.GOT);
                    deliveryQueryResult.BuyRate = row.GetLong(DeliveryQueryResultTag.BUY_RATE);
                    deliveryQueryResult.BuyPoundage = row.GetLong(DeliveryQueryResultTag.BUY_POUNDAGE);
                    deliveryQueryResult.SellRate = row.GetLong(DeliveryQueryResultTag.SELL_RATE);
                    deliveryQueryResult.SellPoundage = row.GetLong(DeliveryQueryResultTag.SELL_POUNDAGE);
                    // OPEN_DAY is parsed directly with no emptiness check, so it is treated as
                    // always present.
                    deliveryQueryResult.OpenDay = row.GetDate(DeliveryQueryResultTag.OPEN_DAY);
                    deliveryQueryResult.BuyRatio = row.GetBool(DeliveryQueryResultTag.BUYRATIO);
                    deliveryQueryResult.SellRatio = row.GetBool(DeliveryQueryResultTag.SELLRATIO);
                    // Checking the raw string first means GetDate is never called on an empty
                    // field, and the property keeps its null default in that case.
                    if (!String.IsNullOrEmpty(row.GetString(DeliveryQueryResultTag.MATCH_TIME)))
                    {
                        deliveryQueryResult.MatchTime = row.GetDate(DeliveryQueryResultTag.MATCH_TIME);
                    }
                    if (!String.IsNullOrEmpty(row.GetString(DeliveryQueryResultTag.DOING_TIME)))
                    {
                        deliveryQueryResult.DoingTime = row.GetDate(DeliveryQueryResultTag.DOING_TIME);
                    }
                    if (!String.IsNullOrEmpty(row.GetString(DeliveryQueryResultTag.CLOSE_TIME)))
                    {
                        deliveryQueryResult.CloseTime = row.GetDate(DeliveryQueryResultTag.CLOSE_TIME);
                    }
                    deliveryQueryResults.Add(deliveryQueryResult);
                }
                // The list is wrapped with the total and the window the server returned, not the
                // start and end that were requested.
                result = new PageResult<DeliveryQueryResult>(total,start,end,deliveryQueryResults);
            }
            else
            {
                // A non-zero code is logged as an error, and the method returns null with no
                // partial data.
                logger.Error("code: {0}", code);
            }
            return result;
        }
    }

}
