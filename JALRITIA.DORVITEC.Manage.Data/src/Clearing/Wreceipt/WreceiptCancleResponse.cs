/*
 * Logs the reply packet and always returns null, so a caller gets neither a result nor the
 * response code.
 */
using System;

using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class WreceiptCancleResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(WreceiptCancleResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            
            return null;
        }
    }
}
