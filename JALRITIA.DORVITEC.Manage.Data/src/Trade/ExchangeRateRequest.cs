/*
 * Builds the exchange-rate add and query requests for the active market and converts their
 * replies. Add writes one day and its rate; Query writes a day range plus paging.
 * ExchangeRateAddResponse returns only the header's response code. ExchangeRateQueryResponse
 * builds a PageResult of ExchangeRateDay items from the reply's first row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// 汇率请求包
    /// </summary>
    public class ExchangeRateRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingDaysRequest));

        /// <summary>
        /// 汇率添加
        /// </summary>
        /// <param name="openDay"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        public static Message Add(string openDay, double exchangeRate)
        {
            // The open day goes under tag "1" as a string and the rate under tag "2" as a double,
            // both written unconditionally.
            Message messageRequest = Packet.CreateRequestMessage(ExchangeRateMessageType.ADD, RuntimeValues.ActiveMarketId);

            DataRow dataRow = messageRequest.NewRow();
            dataRow.SetString("1", openDay)
                .SetDouble("2", exchangeRate);
            logger.Debug(messageRequest.ToString());
            return messageRequest;
        }


        /// <summary>
        /// 汇率查询
        /// </summary>
        /// <param name="openDayStart"></param>
        /// <param name="openDayEnd"></param>
        /// <param name="start"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static Message Query(string openDayStart, string openDayEnd, int start, int limit)
        {
            Message messageRequest = Packet.CreateRequestMessage(ExchangeRateMessageType.QUERY,
                RuntimeValues.ActiveMarketId);

            DataRow dataRow = messageRequest.NewRow();
            // Request paging uses tags 100 and 101, while the reply reports paging under 102 to
            // 104, so the two directions are not read with the same keys.
            dataRow.SetString("3", openDayStart)
                .SetString("4", openDayEnd)
                .SetInt("100", start)
                .SetInt("101", limit);
            logger.Debug(messageRequest.ToString());
            return messageRequest;
        }
    }

    /// <summary>
    /// 汇率添加响应
    /// </summary>
    public class ExchangeRateAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeRateAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // The body is not inspected. The caller gets the int from the header's response code,
            // boxed as object.
            int nStatus = message.Header.GetInt(Packet.RESPONSE_CODE);

            return nStatus;
        }
    }

    public class ExchangeRateQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ExchangeRateQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            PageResult<ExchangeRateDay> pageResult = null;

            // The loop handles only the first row and then breaks. A reply with no rows returns
            // null, and any extra rows are ignored.
            foreach (DataRow dr in message)
            {
                int start = dr.GetInt("102");
                int limit = dr.GetInt("103");
                int totalSize = dr.GetInt("104");

                List<ExchangeRateDay> result = new List<ExchangeRateDay>();

                DataGroup dataGroup = dr.GetGroup("1");
                if (dataGroup != null)
                {
                    foreach (DataRow drow in dataGroup)
                    {
                        // An absent tag "2" gives a null ExchangeRate, which keeps a day with no
                        // rate distinct from a rate of zero.
                        result.Add(new ExchangeRateDay
                        {
                            OpenDay = drow.GetString("1"),
                            ExchangeRate = drow["2"] == null ? null : (double?)drow.GetDouble("2"),

                        });
                    }
                }
                pageResult = new PageResult<ExchangeRateDay>(start, limit,
                    totalSize, result);
                break;
            }
            return pageResult;
        }
    }

    public class ExchangeRateDay
    {
        public string OpenDay { get; set; }

        public double? ExchangeRate { get; set; }
    }
}
