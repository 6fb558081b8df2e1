/*
 * Handles the reply to an agreed-close request by logging it at debug level and always returning
 * null, so no data reaches the caller.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class AgreeCloseResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AgreeCloseResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
