/*
 * Handles the reply to the negotiated trade request by logging it at debug level, and Convert
 * returns null whatever the message holds.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class AgreeExchangeResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AgreeExchangeResponse));

        /// <summary>
        /// 协商成交应答
        /// </summary>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            
            return null;
        }
    }
}
