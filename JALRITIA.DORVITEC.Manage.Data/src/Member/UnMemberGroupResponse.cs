/*
 * Converts the reply to an unbind member/client group request into a list of BindUnResult, built
 * from tag "1" as a long, "2" as a string and "3" as an int in each row.
 */
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 解绑会员客户/组应答
    /// </summary>
    public class UnMemberGroupResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(UnMemberGroupResponse));

        public object Convert(Message message)
        {
            logger.Debug("解绑会员/客户组应答包:" + message.ToString());
            // The list is built only when the header response code is non-zero; a code of 0
            // returns null.
            List<BindUnResult> result = null;
            //异常代码:没返回“0”
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                result = new List<BindUnResult>();
                foreach (DataRow row in message)
                {
                    result.Add(new BindUnResult(row.GetLong("1"),row.GetString("2"), row.GetInt("3") ));
                }
            }
            return result;
        }
    }
}
