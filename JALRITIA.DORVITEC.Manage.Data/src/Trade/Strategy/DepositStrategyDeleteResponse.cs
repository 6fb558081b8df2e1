/*
 * Converts the deposit strategy delete reply into a boxed long: the id from tag "1" on success, or
 * -1.
 */
using JALRITIA.Net;
using System;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    public class DepositStrategyDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            long id = -1;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                // Each row overwrites id, so with several rows the last one wins. With no rows, or
                // a non-zero code, the result stays -1.
                foreach (DataRow row in message)
                {
                    id = row.GetLong("1");
                }
            }
            else
            {
                logger.Error("error: {0}", code);
            }
            return id;
        }
    }
}
