/*
 * Builds the paged member position ranking query (message type 804) for the active market and
 * turns its reply into a page of ranking rows. Request.Query writes only the filters that are
 * non-empty, then always adds the paging start and limit. Response.Convert reads the paging echo
 * and the nested group of ranking entries from the reply. The trading-day and paging keys differ
 * between the two directions: the request uses 1, 100 and 101, while the reply uses 7, 102, 103
 * and 104. A change on either side must therefore be matched against the server's layout.
 */
using JALRITIA;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    /// <summary>
    /// 会员持仓排行
    /// </summary>
    public static class MemberPositionRanking
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberPositionRanking));
        /// <summary>
        /// 会员持仓排行
        /// </summary>
        public class MemberPositionRankingInfo
        {
            /// <summary>
            /// 会员编码
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 合约ID
            /// </summary>
            public string ContractId { get; set; }
            /// <summary>
            /// 合约名称
            /// </summary>
            public string ContractName { get; set; }
            /// <summary>
            /// 交易日
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 会员持仓量
            /// </summary>
            public long PositionQtt { get; set; }
            /// <summary>
            /// 当前合约总持仓量
            /// </summary>
            public long ContractPositionQtt { get; set; }
            /// <summary>
            /// 会员持仓量占比
            /// </summary>
            public double PositionRate { get; set; }
            /// <summary>
            /// 会员持仓量排名
            /// </summary>
            public long Ranking { get; set; }
        }

        /// <summary>
        /// 请求类
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 查询
            /// </summary>
            public static Message Query(string openDay, string memberId, string memberName, string contractId, int start, int limit)
            {
                // The market id is read from RuntimeValues at the moment the request is built.
                Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // Null or empty filters are left out of the row rather than sent as empty strings;
                // for example, a call with only contractId set carries keys 5, 100 and 101.
                if (!string.IsNullOrEmpty(openDay)) row.SetString("1", openDay);
                if (!string.IsNullOrEmpty(memberId)) row.SetString("3", memberId);
                if (!string.IsNullOrEmpty(memberName)) row.SetString("4", memberName);
                if (!string.IsNullOrEmpty(contractId)) row.SetString("5", contractId);
                // Paging is always sent, even when it is zero.
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 响应类
        /// </summary>
        public class Response : MessageConverter
        {
            /// <summary>
            /// 解析
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<MemberPositionRankingInfo> result = null;
                List<MemberPositionRankingInfo> memberPositionRanking = null;
                // A non-zero header response code skips parsing and the method returns null, so
                // callers must treat null as a failed query rather than an empty page.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // Each top-level row builds a fresh page, so if the reply carries more than
                    // one row, only the last row's PageResult is returned.
                    foreach (DataRow row0 in message)
                    {
                        int start = row0.GetInt("102");
                        int limit = row0.GetInt("103");
                        int total = row0.GetInt("104");
                        // The list is created before the group check, so a reply without group 105
                        // still yields a page with an empty list and the server's total.
                        memberPositionRanking = new List<MemberPositionRankingInfo>();
                        DataGroup group = row0.GetGroup("105");
                        if (group != null)
                        {
                            foreach (DataRow row in group)
                            {
                                // Keys 3 to 11 map in order onto member, contract, trading day,
                                // quantities, share and rank. Values are taken as sent;
                                // PositionRate, for example, is not recomputed here from
                                // PositionQtt and ContractPositionQtt.
                                memberPositionRanking.Add(new MemberPositionRankingInfo()
                                {
                                    MemberId = row.GetString("3"),
                                    MemberName = row.GetString("4"),
                                    ContractId = row.GetString("5"),
                                    ContractName = row.GetString("6"),
                                    OpenDay = row.GetString("7"),
                                    PositionQtt = row.GetLong("8"),
                                    ContractPositionQtt = row.GetLong("9"),
                                    PositionRate = row.GetDouble("10"),
                                    Ranking = row.GetLong("11")
                                });
                            }
                        }
                        result = new PageResult<MemberPositionRankingInfo>(start, limit, total, memberPositionRanking);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 报文类型
        /// </summary>
        public static class MessageType
        {
            /// <summary>
            /// 查询
            /// </summary>
            public const string QUERY = "804";
        }
    }
}
