/*
 * Handles the reply to a margin-call log addition by logging it at debug level and returning null,
 * so callers get no parsed data back.
 */
using System;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// 追加保证金日志添加响应
    /// </summary>
    public class AskFundLogAddResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(AskFundLogAddResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
