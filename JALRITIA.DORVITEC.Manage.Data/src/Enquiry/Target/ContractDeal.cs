/*
 * Builds the contract deal query message and turns its reply into a page of per-contract deal
 * figures. Request.Query puts only the non-empty filters, plus paging start and limit, into one
 * row of a message typed "794" for the active market. Response.Convert reads the reply only when
 * the header response code is 0, mapping each child row of group "105" to a ContractDealInfo
 * inside a PageResult. Both sides log the full message at debug level through the one shared
 * logger.
 */
using JALRITIA.Net;
using System.Collections.Generic;
using System;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    public static class ContractDeal
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractDeal));

        //应答结果集
        public class ContractDealInfo
        {       
            //合约编码
            public string ContractId { get; set; }
            //合约名称
            public string ContractName { get; set; }
            //交易日
            public string OpenDay { get; set; }
            //成交统计量
            public long DealQtt { get; set; }
            //当前市场成交量
            public long MarketQtt { get; set; }
            //成交量占比
            public double DealRate { get; set; }
      
        }
             
        /// <summary>
        /// 合约成交查询请求
        /// </summary>
        public static class Request
        {
            //请求
            public static Message Query(string contractId, string contractName,
                string startOpenDay, string endOpenDay, int start, int limit)
            {
                Message req = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow row = req.NewRow();
                // Null or empty filters leave their key out of the row instead of sending an empty
                // string; for example, with only contractId set the row has keys "1", "100" and
                // "101".
                if (!string.IsNullOrEmpty(contractId))
                {
                    row.SetString("1", contractId);
                }
                if (!string.IsNullOrEmpty(contractName))
                {
                    row.SetString("2", contractName);
                }
                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    row.SetString("3", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    row.SetString("4", endOpenDay);
                }
                // Paging values are written unconditionally, so a zero start or limit is still
                // sent.
                row.SetInt("100", start);
                row.SetInt("101", limit);
                logger.Debug(req.ToString());
                return req;
            }
        }

        /// <summary>
        /// 合约成交查询应答
        /// </summary>
        public class Response : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Stays null when the response code is not 0 or the message has no rows, so
                // callers must accept a null page.
                PageResult<ContractDealInfo> result = null;
                List<ContractDealInfo> ContractDeals = null;
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // Each row rebuilds the list and replaces result, so with several rows only
                    // the last row's page is returned.
                    foreach (DataRow row in message)
                    {
                        // The reply carries paging under "102" to "104", not under the request's
                        // "100" and "101".
                        int start = row.GetInt("102");
                        int limit = row.GetInt("103");
                        int totalSize = row.GetInt("104");
                        ContractDeals = new List<ContractDealInfo>();
                        DataGroup group = row.GetGroup("105");
                        // A missing group leaves the list empty but not null, so the page still
                        // reports the server's totals.
                        if (group != null)
                        {
                            foreach (DataRow childRow in group)
                            {
                                ContractDeals.Add(
                                    new ContractDealInfo
                                    {
                                        ContractId = childRow.GetString("1"),
                                        ContractName = childRow.GetString("2"),
                                        OpenDay = childRow.GetString("6"),
                                        DealQtt = childRow.GetLong("7"),
                                        MarketQtt = childRow.GetLong("8"),
                                        DealRate = childRow.GetDouble("9"),
                                     
                                    });
                            }
                        }
                        result = new PageResult<ContractDealInfo>(start, limit, totalSize, ContractDeals);
                    }
                }
                return result;
            }
        }

        //消息类型
        public static class MessageType
        {
            //普通查询
            public const string QUERY = "794";
        }
    }
}
