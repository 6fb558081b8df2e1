/*
 * Turns a non-empty reply message into a ContractPoundage built from its first row, and returns
 * null for an empty message after logging it.
 */
using System;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class ContractPoundageResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("合约手续费应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }

            // Fields "1" to "4" of the first row map in order to buy value, buy flag, sell value
            // and sell flag; any other rows are ignored.
            ContractPoundage contractPoundage = new ContractPoundage
            {
                BuyValue = message[0].GetLong("1"),
                BuyRatio = message[0].GetBool("2"),
                SellValue = message[0].GetLong("3"),
                SellRatio = message[0].GetBool("4")
            };

            return contractPoundage;
        }
        #endregion

        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(ContractPoundageResponse));
    }
}
