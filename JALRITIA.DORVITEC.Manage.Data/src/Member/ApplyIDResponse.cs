/*
 * Converts the reply to the member code allocation request: when the response code is 0 it returns
 * the string under key 1 of the first row, and otherwise it returns null.
 */
using System;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class ApplyIDResponse : MessageConverter
    {
        public object Convert(Message message)
        {
            logger.Debug("分配会员编码应答包:" + message.ToString());
            string result = null;
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                result = message[0].GetString("1");
            }
            return result;
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(ApplyIDResponse));
    }
}
