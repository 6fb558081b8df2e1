/*
 * Maps a bank-query response into a list of ClearingBank objects, one per data row, reading the
 * row's fields "1" through "12" into the bank's properties. The header response code decides the
 * outcome. Zero builds the list, which is empty when the message carries no rows. Any other value
 * logs an error and returns null. The result is returned as object, so callers cast it back to
 * List<ClearingBank>.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 银行机构查询响应报文转换器
    /// </summary>
    public class ClearingBankQueryResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingBankQueryResponse));

        /// <summary>
        /// 转换出响应结果
        /// </summary>
        /// <param name="message">响应报文</param>
        /// <returns></returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // 响应码
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            // Stays null on failure, which separates an error from a query that matched nothing.
            List<ClearingBank> result = null;

            // 如果成功
            if (code == 0)
            {
                result = new List<ClearingBank>();

                ClearingBank bank;

                // 处理每条记录
                foreach (DataRow row in message)
                {
                    // A fresh instance per row is required; reusing one would make every list
                    // entry the same object.
                    bank = new ClearingBank();

                    // The string keys map to properties by position, so changing a key here
                    // changes which value lands in which property.
                    bank.Id = row.GetLong("1");
                    bank.Name = row.GetString("2");
                    bank.Address = row.GetString("3");
                    bank.Website = row.GetString("4");
                    bank.Phone = row.GetString("5");
                    bank.Contactor = row.GetString("6");
                    bank.ContactorPhone = row.GetString("7");
                    bank.Remark = row.GetString("8");
                    bank.BankNameEn = row.GetString("9");
                    bank.BankShortNameEn = row.GetString("10");
                    bank.ClearingAccountName = row.GetString("11");
                    bank.ClearingAccount = row.GetString("12");

                    result.Add(bank);
                }
            }
            else
            {
                logger.Error("查询错误: {0}", code);
            }
            
            return result;   
        }
    }
}
