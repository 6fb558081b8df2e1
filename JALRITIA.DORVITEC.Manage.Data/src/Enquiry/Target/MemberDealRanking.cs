/*
 * Builds two query messages over member deal rankings and converts each kind of reply into a page
 * of records: a summary query tagged MessageType.QUERY and a per-contract detail query tagged
 * MessageType.QUERY_DETAIL. Both request methods write identical filter and paging fields, so the
 * message type is the only thing that tells the two queries apart. QueryResponse reads the summary
 * records and QueryDetailResponse the detail ones; each takes paging counts from keys 102 to 104
 * of a reply row and the records from its group 105. The shared logger records requests and
 * replies at debug level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    /// <summary>
    /// 会员成交排名
    /// </summary>
    public static class MemberDealRanking
    {
        /// <summary>
        /// One static logger serves both requests and both converters in this class.
        /// </summary>
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberDealRanking));

        /// <summary>
        /// 会员成交排名信息
        /// </summary>
        public class MemberDealRankingInfo
        {
            /// <summary>
            /// 起始晒仓日
            /// </summary>
            public string StartOpenDay { get; set; }
            /// <summary>
            /// 结束晒仓日
            /// </summary>
            public string EndOpenDay { get; set; }
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 会员成交数量,当前查询条件下会员的成交数量
            /// </summary>
            public long DealQtt { get; set; }
            /// <summary>
            /// 市场成交数量,当前查询条件下市场的成交数量
            /// </summary>
            public long MarketQtt { get; set; }
            /// <summary>
            /// 会员成交占比
            /// </summary>
            public double DealRate { get; set; }
            /// <summary>
            /// 排名
            /// </summary>
            public long Ranking { get; set; }
        }
        /// <summary>
        /// 仓单成交详细排名信息
        /// </summary>
        public class MemberDealRankingDetailInfo
        {
            /// <summary>
            /// 起始晒仓日
            /// </summary>
            public string StartOpenDay { get; set; }
            /// <summary>
            /// 结束晒仓日
            /// </summary>
            public string EndOpenDay{ get; set; }
            /// <summary>
            /// 会员代码
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 合约代码
            /// </summary>
            public string ContractId { get; set; }
            /// <summary>
            /// 合约名称
            /// </summary>
            public string ContractName { get; set; }
            /// <summary>
            /// 成交数量
            /// </summary>
            public long DealQtt { get; set; }
            /// <summary>
            /// 合约成交数量
            /// </summary>
            public long ContractQtt { get; set; }
            /// <summary>
            /// 合约成交占比
            /// </summary>
            public double DealRate { get; set; }
            /// <summary>
            /// 排名
            /// </summary>
            public long Ranking { get; set; }
        }
        /// <summary>
        /// 会员成交排名请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 会员成交排名请求
            /// </summary>
            public static Message Query(string startOpenDay, string endOpenDay, string memberId, string memberName, int start, int limit)
            {
                // The market comes from RuntimeValues.ActiveMarketId at call time, so the same
                // arguments sent under a different active market form a different query.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();

                // Date filters go under keys 1 and 2 and member filters under keys 3 and 4, the
                // reverse of the order in MemberContractDeal. Each is set only when non-null and
                // non-empty, so an empty argument leaves its key absent.
                if (!string.IsNullOrEmpty(startOpenDay))
                    row.SetString("1", startOpenDay);
                if (!string.IsNullOrEmpty(endOpenDay))
                    row.SetString("2", endOpenDay);
                if (!string.IsNullOrEmpty(memberId))
                    row.SetString("3", memberId);
                if (!string.IsNullOrEmpty(memberName))
                    row.SetString("4", memberName);

                // Paging is sent in every case: start 0 with limit 50 writes 0 under key 100 and
                // 50 under key 101.
                row.SetInt("100", start);
                row.SetInt("101", limit);

                logger.Debug(request.ToString());
                return request;
            }

            /// <summary>
            /// 仓单成交详细信息排名请求
            /// </summary>
            public static Message QueryDetail(string startOpenDay, string endOpenDay, string memberId, string memberName, int start, int limit)
            {
                // Only the message type differs from Query. The row layout below repeats Query's
                // key for key, so changing one method's keys leaves the two queries out of step
                // unless both are edited.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY_DETAIL, RuntimeValues.ActiveMarketId);
                DataRow row = request.NewRow();

                // These are the same optional filters as Query; an empty argument leaves its key
                // out of the row.
                if (!string.IsNullOrEmpty(startOpenDay))
                    row.SetString("1", startOpenDay);
                if (!string.IsNullOrEmpty(endOpenDay))
                    row.SetString("2", endOpenDay);
                if (!string.IsNullOrEmpty(memberId))
                    row.SetString("3", memberId);
                if (!string.IsNullOrEmpty(memberName))
                    row.SetString("4", memberName);

                // Paging values are always written, as in Query.
                row.SetInt("100", start);
                row.SetInt("101", limit);

                logger.Debug(request.ToString());
                return request;
            }
        }
        /// <summary>
        /// 会员成交排名应答
        /// </summary>
        public class QueryResponse : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<MemberDealRankingInfo> pageResult = null;

                List<MemberDealRankingInfo> lstInfo = null;
                // A non-zero response code skips parsing and returns null; a zero code with no
                // rows also returns null.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    int beginNo, range, totalCount;
                    DataGroup group;
                    // Each row replaces pageResult, so only the last row's page is returned when
                    // the reply carries more than one row.
                    foreach (DataRow row in message)
                    {
                        beginNo = row.GetInt("102");
                        range = row.GetInt("103");
                        totalCount = row.GetInt("104");
                        // The list is created before the group lookup, so a row without group 105
                        // still produces a PageResult with an empty list rather than null.
                        lstInfo = new List<MemberDealRankingInfo>();
                        group = row.GetGroup("105");
                        if (group != null)
                        {
                            foreach (DataRow record in group)
                            {
                                // Summary records use keys 1 to 4 for the dates and the member,
                                // then keys 5 to 8 for member quantity, market quantity, rate and
                                // rank. Each is read with the typed getter that matches its
                                // property.
                                lstInfo.Add(new MemberDealRankingInfo
                                {
                                    StartOpenDay = record.GetString("1"),
                                    EndOpenDay = record.GetString("2"),
                                    MemberId = record.GetString("3"),
                                    MemberName = record.GetString("4"),
                                    DealQtt = record.GetLong("5"),
                                    MarketQtt = record.GetLong("6"),
                                    DealRate = record.GetDouble("7"),
                                    Ranking = record.GetLong("8")
                                });
                            }
                        }
                        pageResult = new PageResult<MemberDealRankingInfo>(beginNo, range, totalCount, lstInfo);
                    }
                }

                return pageResult;
            }
        }
        /// <summary>
        /// 会员成交详细排名应答
        /// </summary>
        public class QueryDetailResponse : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<MemberDealRankingDetailInfo> pageResult = null;

                List<MemberDealRankingDetailInfo> lstInfo = null;
                // This follows the same rule as QueryResponse: only a zero response code leads to
                // parsing, otherwise the result is null.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    int beginNo, range, totalCount;
                    DataGroup group;
                    // The last row processed decides the returned page.
                    foreach (DataRow row in message)
                    {
                        beginNo = row.GetInt("102");
                        range = row.GetInt("103");
                        totalCount = row.GetInt("104");
                        // As in QueryResponse, a missing group 105 gives an empty list rather than
                        // null.
                        lstInfo = new List<MemberDealRankingDetailInfo>();
                        group = row.GetGroup("105");
                        if (group != null)
                        {
                            foreach (DataRow record in group)
                            {
                                // Detail records place the contract under keys 5 and 6, which
                                // moves the quantities, rate and rank to keys 7 to 10. The same
                                // keys hold different fields in summary records, so the two
                                // converters are not interchangeable.
                                lstInfo.Add(new MemberDealRankingDetailInfo
                                {
                                    StartOpenDay = record.GetString("1"),
                                    EndOpenDay = record.GetString("2"),
                                    MemberId = record.GetString("3"),
                                    MemberName = record.GetString("4"),
                                    ContractId = record.GetString("5"),
                                    ContractName = record.GetString("6"),
                                    DealQtt = record.GetLong("7"),
                                    ContractQtt = record.GetLong("8"),
                                    DealRate = record.GetDouble("9"),
                                    Ranking = record.GetLong("10")
                                });
                            }
                        }
                        pageResult = new PageResult<MemberDealRankingDetailInfo>(beginNo, range, totalCount, lstInfo);
                    }
                }

                return pageResult;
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
            public const string QUERY = "802";
            /// <summary>
            /// 查询细节信息
            /// </summary>
            public const string QUERY_DETAIL = "803";
        }
    }
}
