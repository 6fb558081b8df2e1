/*
 * Turns the reply to a contract add into the integer response code from its header. A nonzero code
 * is logged as an error, and the code is returned either way for the caller to check.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    //响应
    public class ContractAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int ret = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (ret != 0)
            {
                logger.Error("error code {0}", ret);
            }
            return ret;
        }
    }
}
