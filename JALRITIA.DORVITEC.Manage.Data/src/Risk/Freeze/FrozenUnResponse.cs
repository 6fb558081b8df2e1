/*
 * Handles the reply to a freeze-state change by logging it at debug level and returning null, so
 * no result data reaches the caller.
 */
using System;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    public class FrozenUnResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(FrozenUnResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
