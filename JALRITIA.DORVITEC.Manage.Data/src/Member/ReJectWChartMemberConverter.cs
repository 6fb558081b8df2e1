/*
 * Handles the answer to the reject request by logging the whole message and always returning null,
 * so no response field reaches the caller.
 */
using System;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    //代理商驳回微信会员开户应答包
    public class ReJectWChartMemberConverter : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(ReJectWChartMemberConverter));

        public object Convert(Message message)
        {            
            logger.Debug("驳回微信会员开户应答包:" + message.ToString());

            return null;
        }
    }
}
