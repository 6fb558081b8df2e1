/*
 * Reduces a match reply to one string: null for an empty message, tag "1" of the first row when
 * the header response code is non-zero, and tag "2" of the first row otherwise.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    public class MatchResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MatchResponse));

        /// <summary> 
        /// 转换交收匹配应答包
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug("匹配应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            // A non-zero code switches which tag is returned, so callers get a string in both
            // cases and must know the code to interpret it.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                return message[0].GetString("1");
            }

            return message[0].GetString("2").ToString();

        }
    }
}
