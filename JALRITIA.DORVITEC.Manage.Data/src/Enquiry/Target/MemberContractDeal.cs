/*
 * Builds query messages for per-member, per-contract deal figures and turns the matching reply
 * into a page of records. Request.Query fills one data row with optional filters and paging
 * values, tagged with MessageType.QUERY and the market held in RuntimeValues.ActiveMarketId.
 * Response.Convert reads the paging counts and the nested record group from the reply. The shared
 * logger writes both the outgoing request and the incoming reply at debug level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    /// <summary>
    /// 会员合约成交
    /// </summary>
    public  static class MemberContractDeal
    {
        /// <summary>
        /// Shared by Request and Response, so both sides of an exchange are written to the same
        /// logger category.
        /// </summary>
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(MemberContractDeal));
        /// <summary>
        /// 会员合约成交信息
        /// </summary>
        public class MemberContractDealInfo
        {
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
            /// 晒单日期
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 成交数量
            /// </summary>
            public long DealQtt { get; set; }
            /// <summary>
            /// 合约晒单数量
            /// </summary>
            public long ContractQtt { get; set; }
            /// <summary>
            /// 合约成交占比
            /// </summary>
            public double DealRate { get; set; }
        }
        /// <summary>
        /// 会员合约成交请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// 会员合约成交请求
            /// </summary>
            public static Message Query(string memberId, string memberName, string contractId, string contractName, string startOpenDay, string endOpenDay, int start, int limit)
            {
                // The market is read from RuntimeValues.ActiveMarketId at call time, so the
                // request targets whichever market is active when Query runs.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                // All filters and paging values go into this single row.
                DataRow row = request.NewRow();

                // Each text filter is written only when non-null and non-empty, so an unset filter
                // is left out of the row rather than sent as an empty string; with every filter
                // empty, only the paging fields are sent.
                if (!string.IsNullOrEmpty(memberId))
                    row.SetString("1", memberId);
                if (!string.IsNullOrEmpty(memberName))
                    row.SetString("2", memberName);
                if (!string.IsNullOrEmpty(contractId))
                    row.SetString("3", contractId);
                if (!string.IsNullOrEmpty(contractName))
                    row.SetString("4", contractName);
                if (!string.IsNullOrEmpty(startOpenDay))
                    row.SetString("5", startOpenDay);
                if (!string.IsNullOrEmpty(endOpenDay))
                    row.SetString("6", endOpenDay);
                // Paging is always sent: start 40 and limit 20 put 40 under key 100 and 20 under
                // key 101, whatever the filters.
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(request.ToString());
                return request;
            }
        }
        /// <summary>
        /// 会员合约成交应答
        /// </summary>
        public class Response : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<MemberContractDealInfo> pageResult = null;

                List<MemberContractDealInfo> lstInfo = null;
                // Only a zero response code leads to parsing; any other code returns null, and so
                // does a reply with no rows.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    int beginNo, range, totalCount;
                    DataGroup group;
                    // pageResult is reassigned for each row, so with several rows the result holds
                    // only the last row's page.
                    foreach (DataRow row in message)
                    {
                        // Keys 102 to 104 carry the paging counts that are handed to PageResult in
                        // this order: begin number, range, total count.
                        beginNo = row.GetInt("102");
                        range = row.GetInt("103");
                        totalCount = row.GetInt("104");
                        // A fresh list is made for each row, so a row whose group 105 is missing
                        // still yields a PageResult, just with an empty list.
                        lstInfo = new List<MemberContractDealInfo>();
                        group = row.GetGroup("105");
                        if (group != null)
                        {
                            foreach (DataRow record in group)
                            {
                                // Record keys differ from request keys: the date comes from key 8
                                // and the quantities and rate from keys 9 to 11, while keys 5 to 7
                                // are not read.
                                lstInfo.Add(new MemberContractDealInfo { 
                                    MemberId=record.GetString("1"),
                                    MemberName=record.GetString("2"),
                                    ContractId=record.GetString("3"),
                                    ContractName=record.GetString("4"),
                                    OpenDay=record.GetString("8"),
                                    DealQtt=record.GetLong("9"),
                                    ContractQtt=record.GetLong("10"),
                                    DealRate=record.GetDouble("11"),
                                });
                            }
                        }
                        pageResult = new PageResult<MemberContractDealInfo>(beginNo, range, totalCount, lstInfo);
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
            public const string QUERY = "795";
        }
    }
}
