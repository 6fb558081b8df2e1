/*
 * Builds the request, type "1401", that sets the default deposit limit; the single 64-bit value
 * goes into one row under field "1".
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public static class MemberLimitDefaultEditRequest
    {
        public const string MESSAGE_TYPE = "1401";

        /// <summary>
        /// 微信入金限制
        /// </summary>
        public const string WECHAT_FUND_LIMIT = "1";

        /// <summary>
        /// The limit is sent as given, with no range check here.
        /// </summary>
        public static Message EditMessage(Int64 limit)
        {
            Message message = Packet.CreateRequestMessage(MemberLimitDefaultEditRequest.MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            dataRow.SetLong(MemberLimitDefaultEditRequest.WECHAT_FUND_LIMIT, limit);
            return message;
        }
    }
}
