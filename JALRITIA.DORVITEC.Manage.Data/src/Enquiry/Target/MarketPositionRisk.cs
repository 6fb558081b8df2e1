/*
 * Builds paged query messages for market risk reserve figures over a span of open days, and parses
 * the replies into PageResult pages of MarketPositionRiskInfo. Request.Query builds the request
 * row for the active market under MessageType.QUERY, and Response.Convert rebuilds the page from
 * the reply. The request and reply keys match the deficit query exactly; only the message type and
 * the meaning of fields "4" and "6" differ.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    public static class MarketPositionRisk
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MarketPositionRisk));

        public class MarketPositionRiskInfo
        {
            /// <summary>
            /// 均衡日
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 市场风险准备金
            /// </summary>
            public Int64 RiskFund { get; set; }
            /// <summary>
            /// 市场静态权益
            /// </summary>
            public Int64 StaticRight { get; set; }
            /// <summary>
            /// 风险准备金/静态权益
            /// </summary>
            public double RiskRate { get; set; }
        }

        public static class Request
        {
            /// <summary>
            /// An empty or null bound is simply not sent. The paging pair is always sent, with no
            /// range check on start or limit.
            /// </summary>
            public static Net.Message Query(string startOpenDay, string endOpenDay, int start, int limit)
            {
                Net.Message message = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
                Net.DataRow dataRow = message.NewRow();

                if (!string.IsNullOrEmpty(startOpenDay))
                {
                    dataRow.SetString("1", startOpenDay);
                }
                if (!string.IsNullOrEmpty(endOpenDay))
                {
                    dataRow.SetString("2", endOpenDay);
                }

                dataRow.SetInt("100", start);
                dataRow.SetInt("101", limit);

                logger.Debug(message.ToString());

                return message;
            }
        }

        public class Response : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                PageResult<MarketPositionRiskInfo> marketPositionRiskInfos = null;
                List<MarketPositionRiskInfo> marketPositionRiskInfoList = null;
                // A non-zero code in the header means no rows are read and the method returns
                // null.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    foreach (DataRow row in message)
                    {
                        int start = row.GetInt("102");
                        int limit = row.GetInt("103");
                        int totalSize = row.GetInt("104");

                        // The list and page are rebuilt per outer row, so the page from the last
                        // row wins. With no rows at all, null is returned even on code 0.
                        marketPositionRiskInfoList = new List<MarketPositionRiskInfo>();
                        DataGroup marketPositionRiskInfoTable = row.GetGroup("105");
                        // A reply without group "105" still yields a page with the counts and an
                        // empty list.
                        if (marketPositionRiskInfoTable != null)
                        {
                            foreach (DataRow resultRow in marketPositionRiskInfoTable)
                            {
                                marketPositionRiskInfoList.Add(new MarketPositionRiskInfo()
                                {
                                    OpenDay = resultRow.GetString("3"),
                                    RiskFund = resultRow.GetLong("4"),
                                    StaticRight = resultRow.GetLong("5"),
                                    RiskRate = resultRow.GetDouble("6")
                                });
                            }
                        }
                        marketPositionRiskInfos = new PageResult<MarketPositionRiskInfo>(start, limit, totalSize, marketPositionRiskInfoList);
                    }
                }
                return marketPositionRiskInfos;
            }
        }

        public static class MessageType
        {
            public const string QUERY = "796";
        }
    }
}
