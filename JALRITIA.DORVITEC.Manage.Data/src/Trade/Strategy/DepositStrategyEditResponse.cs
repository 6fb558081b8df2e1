/*
 * Converts the deposit strategy edit reply into its boxed response code. Any non-zero code is also
 * logged as an error.
 */
using JALRITIA.Net;
using System;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    public class DepositStrategyEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                logger.Error("error: {0}", code);
            }
            return code;
        }
    }
}
