/*
 * Logs the unbind privilege reply and returns null whatever it contains.
 */
using System;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class UnBindPrivilegeResponse : MessageConverter
    {
        /// <summary>
        /// 日志
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(UnBindPrivilegeResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return null;
        }
    }
}
