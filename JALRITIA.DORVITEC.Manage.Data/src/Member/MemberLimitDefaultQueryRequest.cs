/*
 * Builds the default deposit limit query, type "1400"; it adds no data row, only what
 * Packet.CreateRequestMessage sets with the active market id.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public static class MemberLimitDefaultQueryRequest
    {
        public const string MESSAGE_TYPE = "1400";

        public static Message QueryMessage()
        {
            return Packet.CreateRequestMessage(MemberLimitDefaultQueryRequest.MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
        }
    }
}
