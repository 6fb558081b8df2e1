/*
 * Converts the reply to an add-strategy request into the new strategy ID, or -1 when the header
 * reports an error.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    /// <summary>
    /// 添加保证金策略的响应报文
    /// </summary>
    public class DepositStrategyAddResponse : MessageConverter
    {
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            //无意义
            long result = -1;

            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorCode == 0)
            {
                // With several rows, the ID from the last row wins. With no rows, the result stays
                // -1 even when the code is 0.
                foreach(DataRow row in message)
                {
                    result = row.GetLong(DepositStrategyTag.DEPOSIT_STRATEGY_ID);
                }
            }
            else
            {
                logger.Error("error: {0}", errorCode);
            }
            return result;
        }

      
        static Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyAddResponse));
    }
}
