/*
 * Turns the account number enquiry reply into a PageResult of AccountNumberResult. Rows are
 * grouped by broker id: the first row for an id supplies the broker fields, and every row adds one
 * PerformanceItem. A non-zero response code is logged, and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class AccountNumberQueryResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(AccountNumberQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            PageResult<AccountNumberResult> result = null;

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                // Keyed by broker id. For example, rows for ids A, A, B give two results, and A
                // holds two performance items.
                Dictionary<string, AccountNumberResult> map = new Dictionary<string, AccountNumberResult>();
                // Overwritten on each row, so the page values come from the last row. With no rows
                // they stay 0 and the item list is empty.
                int pageStart = 0;
                int pageEnd = 0;
                int pageSize = 0;
                foreach (DataRow row in message)
                {
                    // Tags "102" to "104" are the values of PagingTag.START, LIMIT and TOTAL_SIZE.
                    pageStart = row.GetInt("102");
                    pageEnd = row.GetInt("103");
                    pageSize = row.GetInt("104");
                    string id = row.GetString(AccountNumberResultTag.MARKET_FBROKER_ID);
                    // Name and the T and TFI counts of later rows with the same id are ignored.
                    if (!map.ContainsKey(id))
                    {
                        AccountNumberResult data = new AccountNumberResult();
                        data.MarketFbrokerId = id;
                        data.MarketFbrokerName = row.GetString(AccountNumberResultTag.MARKET_FBROKER_NAME);
                        data.MarketTAccountNumber = row.GetLong(AccountNumberResultTag.MARKET_T_ACCOUNT_NUMBER);
                        data.MarketTfiAccountNumber = row.GetLong(AccountNumberResultTag.MARKET_TFI_ACCOUNT_NUMBER);
                        map.Add(id, data);
                    }

                    PerformanceItem item = new PerformanceItem();
                    item.MarketCAccountNumber = row.GetLong(AccountNumberResultTag.MARKET_C_ACCOUNT_NUMBER);
                    item.MarketCFInAccountNumber = row.GetLong(AccountNumberResultTag.MARKET_CFIN_ACCOUNT_NUMBER);
                    item.AccountNumber = row.GetLong(AccountNumberResultTag.ACCOUNT_NUMBER);
                    item.PeriodNum = row.GetInt(AccountNumberResultTag.PERIOD_NUM);
                    map[id].AddPerformance(item);
                }

                List<AccountNumberResult> accountNumbers = new List<AccountNumberResult>();
                // The result order follows Dictionary enumeration, which is not documented to
                // match arrival order.
                accountNumbers.AddRange(map.Values);

                result = new PageResult<AccountNumberResult>(pageStart, pageEnd, pageSize, accountNumbers);
            }
            else
            {
                logger.Error("code: {0}", code);
            }
            return result;
        }
    }
}
