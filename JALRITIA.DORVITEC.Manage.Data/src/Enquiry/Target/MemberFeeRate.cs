/*
 * Builds the query for member fee-rate records and turns the reply into a page of
 * MemberFeeRateInfo. Request.Query fills one row of a type 793 message for the active market with
 * optional filters and paging values. Response.Convert checks the reply header's code, then
 * unpacks page counters and a nested record group into a PageResult. Both share one class-level
 * logger, which writes each outgoing request and incoming reply at debug level. The request sends
 * paging under keys 100–101, while the reply reports its page under 102–104 and its records under
 * 105.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    /// <summary>
    /// 会员手续费比例
    /// </summary>
    /// <desc>会员手续费比例</desc>
    public static class MemberFeeRate
    {
        /// <summary>
        /// Shared by the nested Request and Response classes, so request and reply traces appear
        /// under the same logger name.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberFeeRate));

        /// <summary>
        /// 会员手续费比例
        /// </summary>
        /// <desc>会员手续费比例</desc>
        public class MemberFeeRateInfo
        {
            /// <summary>
            /// 会员号
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 开仓日期
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 开仓手续费
            /// </summary>
            public Int64 OpenPoundage { get; set; }
            /// <summary>
            /// 平仓手续费
            /// </summary>
            public Int64 ClosePoundage { get; set; }
            /// <summary>
            /// 平今仓手续费
            /// </summary>
            public Int64 CloseTodayPoundage { get; set; }
            /// <summary>
            /// 交割手续费
            /// </summary>
            public Int64 DeliveryPoundage { get; set; }
            /// <summary>
            /// 点价权利金
            /// </summary>
            public Int64 StaticRight { get; set; }
            /// <summary>
            /// 台账中入金
            /// </summary>
            public Int64 InFund { get; set; }
            /// <summary>
            /// 手续费比例
            /// </summary>
            public Double FeeRate { get; set; }

        }

        /// <summary>
        /// 手续费比例报单
        /// </summary>
        /// <desc>手续费比例报单</desc>
        public static class Request
        {
            /// <summary>
            /// 查询
            /// </summary>
            /// <param name="memberId">会员号</param>
            /// <param name="memberName">会员名称</param>
            /// <param name="startOpenDay">开仓起始日期</param>
            /// <param name="endOpenDay">开仓截至日期</param>
            /// <param name="start">起始页码</param>
            /// <param name="limit">每页编号数</param>
            public static Message Query(string memberId, string memberName, string startOpenDay, string endOpenDay, int start, int limit)
            {
                // QUERY resolves to 793, and the market id is read from the runtime values at call
                // time, so the market active when Query runs is the one queried.
                Message req = Packet.CreateRequestMessage(MessageType.QUERY, JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
                // All filters and paging values go into this single row.
                DataRow dr = req.NewRow();
                // Null or empty filters are left out of the row entirely, so an unused filter is
                // absent from the message rather than set to an empty value; the same rule applies
                // to the other three filters.
                if (!string.IsNullOrEmpty(memberId))
                {
                    dr.SetString("1", memberId);
                }
                if (!string.IsNullOrEmpty(memberName))
                {
                    dr.SetString("2", memberName);
                }
                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    dr.SetString("3", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    dr.SetString("4", endOpenDay);
                }
                // Paging values are always written, including zero.
                dr.SetInt("100", start);
                dr.SetInt("101", limit);
                logger.Debug(req.ToString());
                return req;
            }
        }

        /// <summary>
        /// 手续费比例应答
        /// </summary>
        /// <desc>手续费比例应答</desc>
        public class Response : MessageConverter
        {
            /// <summary>
            /// 应答转换
            /// </summary>
            /// <param name="message">消息</param>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Stays null unless the reply succeeds and carries at least one row, so callers
                // get null both for an error code and for a reply without rows.
                PageResult<MemberFeeRateInfo> result = null;
                List<MemberFeeRateInfo> list = null;
                // Zero means success; any other code skips parsing, and the method returns null.
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (errorCode == 0)
                {
                    // Each row builds a fresh list and PageResult, so with several rows each one
                    // replaces the previous result and only the last row's page is returned.
                    foreach (DataRow informationMapping in message)
                    {
                        int start = informationMapping.GetInt("102");
                        int rows = informationMapping.GetInt("103");
                        int totalSize = informationMapping.GetInt("104");
                        list = new List<MemberFeeRateInfo>();
                        // If key 105 is missing, the page is still returned with its counters and
                        // an empty list.
                        DataGroup group = informationMapping.GetGroup("105");
                        if (group != null)
                        {
                            foreach (DataRow row in group)
                            {
                                // Item keys jump from 2 to 6. OpenDay stays a string, the fee,
                                // premium and fund amounts are read as 64-bit integers, and
                                // FeeRate is read as a double.
                                MemberFeeRateInfo item = new MemberFeeRateInfo()
                                {
                                    MemberId = row.GetString("1"),
                                    MemberName = row.GetString("2"),
                                    OpenDay = row.GetString("6"),
                                    OpenPoundage = row.GetLong("7"),
                                    ClosePoundage = row.GetLong("8"),
                                    CloseTodayPoundage = row.GetLong("9"),
                                    DeliveryPoundage = row.GetLong("10"),
                                    StaticRight = row.GetLong("11"),
                                    InFund = row.GetLong("12"),
                                    FeeRate = row.GetDouble("13"),
                                };
                                list.Add(item);
                            }
                        }
                        // Example: a row with 102=0, 103=20, 104=57 and 20 grouped records yields
                        // PageResult(0, 20, 57, a list of 20 items).
                        result = new PageResult<MemberFeeRateInfo>(start, rows, totalSize, list);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 交易系统手续费比例报文类型
        /// </summary>
        /// <desc>交易系统手续费比例报文类型</desc>
        public static class MessageType
        {
            /// <summary>
            /// 查询
            /// </summary>
            public const string QUERY = "793";
        }
    }
}
