/*
 * Returns the header response code of a bank-edit response, boxed as the result, and logs an error
 * when it is non-zero; no row data is read.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 银行机构编辑响应报文转换器
    /// </summary>
    public class ClearingBankEditResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingBankEditResponse));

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

            // 如果失败
            if (code != 0)
            {
                logger.Error("修改银行信息错误: {0}", code);
            }

            // The code is returned whether or not it is zero, so callers must check it themselves.
            return code;   
        }
    }
}
