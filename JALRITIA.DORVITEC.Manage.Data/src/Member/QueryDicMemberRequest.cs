/*
 * Builds the request for message type 1406, which lists member ids for the active market. It
 * carries no row or filter, and the request is logged before it is returned.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public static class QueryDicMemberRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryDicMemberRequest));

        public const String MESSAGE_TYPE = "1406";

        /// <summary>
        /// 请求包
        /// </summary>
        /// <returns></returns>
        public static Message QueryMessage()
        {
            Message request = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);

            logger.Debug("查询所有微信会员的会员编码信息请求包:" + request.ToString());
            return request;

        }
    }
}
