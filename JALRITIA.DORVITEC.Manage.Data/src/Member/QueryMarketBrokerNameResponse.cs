/*
 * Extracts one name string from a reply: field 1 of the first row, or null when the message is
 * empty or has no rows.
 */
using JALRITIA.Net;
using JALRITIA.Logs;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryMarketBrokerNameResponse : MessageConverter
    {
        #region MessageConverter 成员

        /// <summary>
        /// 查询市场操作员名称响应包
        /// </summary>
        /// <param name="message">响应包</param>
        /// <returns></returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }

            foreach (JALRITIA.Net.DataRow data in (JALRITIA.Net.DataGroup)message)
            {
                // Returns inside the loop, so any rows after the first are ignored.
                return data.GetString("1");
            }

            return null;
        }
        #endregion

        public static Logger logger = LoggerManager.GetLogger(typeof(QueryMarketBrokerNameResponse));
        
    }
}
