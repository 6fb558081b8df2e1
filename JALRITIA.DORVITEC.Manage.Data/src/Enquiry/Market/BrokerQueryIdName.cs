/*
 * Defines the message type and response tags for listing broker codes, names and parent codes. It
 * also builds the request, which carries no row or filter field, only the type and the active
 * market id.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    public class BrokerQueryIdName
    {
        public const string QUERY = "790";   
    }

    /// <summary>
    /// 查询会员代码和名称 响应
    /// </summary>
    public class BrokerQueryIdNameResultTag
    {
        public const string ID = "1"; //会员代码
        public const string NAME = "2"; //会员简称
        public const string FatherBrokerID = "3"; //上级会员代码
    }

    //请求
    public class BrokerIdNameRequest
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQueryRequest));


        /// <summary>
        /// 查询会员id 和name
        /// </summary>
        /// <returns></returns>
        public static Message Query()
        {

            // The message is built fresh on each call from RuntimeValues.ActiveMarketId, so it
            // follows whichever market is active at that moment.
            Message message = Packet.CreateRequestMessage(BrokerQueryIdName.QUERY,
                RuntimeValues.ActiveMarketId);
             

            logger.Debug(message.ToString());

            return message;
        }

    }
}
