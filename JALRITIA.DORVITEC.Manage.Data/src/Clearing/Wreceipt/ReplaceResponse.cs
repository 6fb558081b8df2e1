/*
 * Logs the reply to a replacement request and always returns null, whatever the message holds,
 * including its response code.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    //置换应答
    public class ReplaceResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ReplaceResponse));
        public object Convert(Message message)
        {
            logger.Debug("置换应答包:" + message.ToString());

            return null;
        }

    }
}
