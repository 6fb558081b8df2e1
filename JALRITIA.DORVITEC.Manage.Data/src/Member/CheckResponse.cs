/*
 * Converts the member review reply by returning the header response code as a boxed int, without
 * reading any row.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class CheckResponse : MessageConverter
    {
        public object Convert(Message message)
        {
            logger.Debug("审核会员应答包:" + message.ToString());
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }

        public static Logger logger = LoggerManager.GetLogger(typeof(CheckResponse));
    }
}
