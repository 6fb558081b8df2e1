/*
 * Builds the account number enquiry request, type "761". Each AccountNumberQuery in the list
 * becomes one row carrying its open-day range. Every row also carries the paging window.
 * AccountNumberQueryResponse reads the reply.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class AccountNumberQueryRequestType
    {
        public const string QUERY = "761";
    }

    public class AccountNumberQueryTag
    {
        /// <summary>
        /// 开户日始
        /// </summary>
        public const string OPEN_DAY_START = "8";
        /// <summary>
        /// 开户日止
        /// </summary>
        public const string OPEN_DAY_END = "9";
    }

    public class AccountNumberQuery
    {
        public string OpenDayStart { get; set; }
        public string OpenDayEnd { get; set; }
    }

    public class AccountNumberQueryRequest
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(AccountNumberQueryRequest));

        /// <summary>
        /// Rows follow the list one to one. A null entry still gives a row, holding only the paging
        /// fields. An empty list gives a message with no rows, so no paging is sent at all.
        /// </summary>
        public static Message Query(List<AccountNumberQuery> queryInfos, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(AccountNumberQueryRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);

            foreach (AccountNumberQuery info in queryInfos)
            {
                DataRow row = message.NewRow();
                if (info != null)
                {
                    // A null or empty date is left out of the row rather than sent as an empty
                    // field.
                    if (!String.IsNullOrEmpty(info.OpenDayStart))
                    {
                        row.SetString(AccountNumberQueryTag.OPEN_DAY_START, info.OpenDayStart);
                    }
                    if (!String.IsNullOrEmpty(info.OpenDayEnd))
                    {
                        row.SetString(AccountNumberQueryTag.OPEN_DAY_END, info.OpenDayEnd);
                    }
                }
                // The same start and end go into every row. Tags "100" and "101" are the values of
                // PagingTag.PAGE_START and PAGE_END.
                row.SetInt("100", start);
                row.SetInt("101", end);
            }
            logger.Debug(message.ToString());
            return message;
        }
    }
}
