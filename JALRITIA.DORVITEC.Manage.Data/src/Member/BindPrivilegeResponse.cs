/*
 * Logs the bind privilege reply and returns null whatever it holds, so the caller gets nothing
 * from the conversion.
 */
using System;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class BindPrivilegeResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(BindPrivilegeResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
