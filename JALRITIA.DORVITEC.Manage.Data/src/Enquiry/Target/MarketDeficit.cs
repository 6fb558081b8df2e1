/*
 * Builds paged query messages for market deficit figures over a span of open days, and turns the
 * replies into PageResult pages of MarketDeficitInfo. Request.Query fills one row of a request for
 * the active market, and Response.Convert, used as a MessageConverter, reads the reply back. Both
 * log the whole message through the one static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Target
{
    public static class MarketDeficit
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MarketDeficit));

        /// <summary>
        /// One result row: the deficit, the static equity and their ratio for one open day, all
        /// copied as sent and not computed here.
        /// </summary>
        public class MarketDeficitInfo
        {
            /// <summary>
            /// 均衡日
            /// </summary>
            public string OpenDay { get; set; }
            /// <summary>
            /// 市场穿仓损失
            /// </summary>
            public Int64 DeficitFund { get; set; }
            /// <summary>
            /// 市场静态权益
            /// </summary>
            public Int64 StaticRight { get; set; }
            /// <summary>
            /// 穿仓损失/静态权益
            /// </summary>
            public double DeficitRate { get; set; }
        }

        public static class Request
        {
            /// <summary>
            /// Either bound may be null or empty, and then its key is left out of the row. start
            /// and limit are always written, under keys "100" and "101", which differ from the
            /// "102" and "103" that Convert reads back.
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

                PageResult<MarketDeficitInfo> marketDeficitInfos = null;
                List<MarketDeficitInfo> marketDeficitInfoList = null;
                // Any non-zero response code gives null instead of an empty page.
                if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
                {
                    // A new list and page are built for each row, so if the reply holds several
                    // rows only the last row's page is returned.
                    foreach (DataRow row in message)
                    {
                        int start = row.GetInt("102");
                        int limit = row.GetInt("103");
                        int totalSize = row.GetInt("104");

                        marketDeficitInfoList = new List<MarketDeficitInfo>();
                        DataGroup marketDeficitInfoTable = row.GetGroup("105");
                        // When group "105" is missing, the page still carries its counts with an
                        // empty list.
                        if (marketDeficitInfoTable != null)
                        {
                            foreach (DataRow resultRow in marketDeficitInfoTable)
                            {
                                marketDeficitInfoList.Add(new MarketDeficitInfo()
                                {
                                    OpenDay = resultRow.GetString("3"),
                                    DeficitFund = resultRow.GetLong("4"),
                                    StaticRight = resultRow.GetLong("5"),
                                    DeficitRate = resultRow.GetDouble("6")
                                });
                            }
                        }
                        marketDeficitInfos = new PageResult<MarketDeficitInfo>(start, limit, totalSize, marketDeficitInfoList);
                    }
                }
                return marketDeficitInfos;
            }
        }

        public static class MessageType
        {
            public const string QUERY = "797";
        }
    }
}
