/*
 * Handles the reply to an agreed-open request by logging it at debug level and always returning
 * null, leaving the caller no data.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class AgreeOpenResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AgreeOpenResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
