/*
 * Turns a bank-deletion response into a list with one DeleteResult<long> per data row, taking
 * field "1" as the id and field "100" as that record's own code. A non-zero header response code
 * logs an error and returns null instead of a list.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 银行机构删除响应报文转换器
    /// </summary>
    public class ClearingBankDeleteResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingBankDeleteResponse));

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

            // Stays null on failure, so callers can tell a failed request (null) from a successful
            // one that returned no rows (empty list).
            List<DeleteResult<long>> result = null;

            // 如果成功
            if (code == 0)
            {
                result = new List<DeleteResult<long>>();

                long bankId;
                int delCode;
                DeleteResult<long> deleteResult;

                // 处理每条记录
                foreach (DataRow row in message)
                {
                    bankId = row.GetLong("1");
                    delCode = row.GetInt("100");
                    // Each row's own code is kept next to its id and is separate from the header
                    // code checked above.
                    deleteResult = new DeleteResult<long>() { Id = bankId, Code = delCode };

                    result.Add(deleteResult);
                }
            }
            else
            {
                logger.Error("删除银行信息错误: {0}", code);
            }

            return result;   
        }
    }

    /// <summary>
    /// Pairs a record id with the status code returned for it.
    /// </summary>
    public class DeleteResult<T>
    {
        public T Id { get; set; }
        public int Code { get; set; }
    }
}
