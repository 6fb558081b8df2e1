/*
 * Converts the reply to a clearing member name query into the string under key "1" of the first
 * row, or null when the reply is empty.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    //结算会员名称查询
    public class ClearingNameResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingNameResponse));
        public object Convert(Message message)
        {
            logger.Debug("请求结算会员名称应答包:" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            return message[0].GetString("1");
        }
    }


}
