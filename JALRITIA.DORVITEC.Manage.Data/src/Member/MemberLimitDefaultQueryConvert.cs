/*
 * Reads the default deposit limit from its reply: the long under field "1" of the first row, boxed
 * as object, or null when the message has no rows.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberLimitDefaultQueryConvert : MessageConverter
    {
        /// <summary>
        /// 微信入金限制
        /// </summary>
        public const string WECHAT_FUND_LIMIT = "1";

        private static Logger logger = LoggerManager.GetLogger(typeof(MemberLimitDefaultEditConvert));

        public object Convert(Message message)
        {
            logger.Debug("查询会员开户默认入金限制应答包:" + message);

            if (message.Count > 0)
            {
                return message[0].GetLong("1");
            }

            return null;
        }
    }
}
