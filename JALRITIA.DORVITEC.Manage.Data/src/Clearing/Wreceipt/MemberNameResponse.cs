/*
 * Turns a member-name reply into a plain string. Convert logs the message and returns null when
 * message.IsEmpty is true. Otherwise it reads MEMBER_NAME from the first row only and ignores any
 * further rows.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    public class MemberNameResponse:MessageConverter
    {
        private static Logger logger= LoggerManager.GetLogger(typeof(MemberNameResponse));
        public object Convert(Message message)
        {
            logger.Debug("查询会员名称应答包:" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }           
                return message[0].GetString(WreceiptTagInfo.MemberNameResponse.MEMBER_NAME);
           
        }
    }
}
