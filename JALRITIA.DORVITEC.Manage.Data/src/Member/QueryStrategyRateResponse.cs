/*
 * Converts the strategy rate query reply. Only the first row is read. Its ints 1 to 3 and its
 * group "4" of rate rows are passed to QueryRatesResponse.RateInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryStrategyRateResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(QueryStrategyRateResponse));

        public object Convert(Message message)
        {
            logger.Debug("查询方案费率信息应答包" + message.ToString());
            QueryRatesResponse.RateInfo info = null;
            // No rows gives null.
            if (message.IsEmpty)
            {
                return null;
            }
            DataRow header = message[0];
            // Rows after the first are ignored. Rates come only from this nested group.
            DataGroup detail = header.GetGroup("4");
            List<QueryRatesResponse.RateDetail> rates = null;
            // A missing group leaves rates null, not an empty list, when it is handed to RateInfo.
            if (detail != null)
            {
                rates = new List<QueryRatesResponse.RateDetail>();
                foreach (DataRow row in detail)
                {
                    // Each nested row supplies its fields 1 to 9 in tag order.
                    rates.Add(new QueryRatesResponse.RateDetail(row.GetLong("1"), row.GetString("2"), row.GetLong("3"), row.GetLong("4"), row.GetBool("5"), row.GetLong("6"), row.GetBool("7"),row.GetLong("8"),row.GetString("9")));
                }
            }
            info = new QueryRatesResponse.RateInfo(header.GetInt("1"), header.GetInt("2"), header.GetInt("3"), rates);
            return info;
        }

    }
}
