/*
 * Handles the reply to editing one member's deposit limit by logging it at debug level; it always
 * returns null, so no result is passed on.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 编辑会员入金限制
    /// </summary>
    public class MemberLimitEditConvert : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberLimitEditConvert));

        public object Convert(Message message)
        {
            logger.Debug("编辑单个会员开户入金限制应答包:" + message);
            return null;
        }
    }
}
