/*
 * Converts a reply message into a boxed long read from field "1" of its first row, or returns null
 * when the message is empty; every reply is logged at debug level first.
 */
using System;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class ClearingPriceResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("结算价格应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }

            return message[0].GetLong("1");
        }
        #endregion

        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(ClearingPriceResponse));
    }
}
