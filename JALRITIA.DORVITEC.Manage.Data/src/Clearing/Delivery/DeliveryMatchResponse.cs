/*
 * Extracts a string from the first row of a non-empty reply, choosing the field by the header's
 * response code: a nonzero code returns field "1" and zero returns field "2"; an empty reply
 * yields null.
 */
using System;
using System.Text;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class DeliveryMatchResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("交收匹配应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
                return message[0].GetString("1");
            else
                return message[0].GetString("2").ToString();
        }
        #endregion

        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DeliveryMatchResponse));
    }
}
