/*
 * Handles the reply to editing the default member deposit limit: it logs the message at debug
 * level and always returns null, so the reply passes no result on to callers.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 编辑会员默认入金限制
    /// </summary>
    public class MemberLimitDefaultEditConvert : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberLimitDefaultEditConvert));

        public object Convert(Message message)
        {
            logger.Debug("编辑会员开户默认入金限制应答包:" + message);
            return null;
        }
    }
}
