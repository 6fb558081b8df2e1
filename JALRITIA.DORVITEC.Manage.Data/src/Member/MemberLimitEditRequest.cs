/*
 * Builds the request, type "1402", that sets one member's deposit limit: a single row holding the
 * member id under "1" and the limit under "2".
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public static class MemberLimitEditRequest
    {
        public const string MESSAGE_TYPE = "1402";

        public const string MEMBER_ID = "1";

        public const string FUND_TOTAL = "2";

        public static Message EditMessage(string memberId, Int64 limit)
        {
            Message message = Packet.CreateRequestMessage(MemberLimitEditRequest.MESSAGE_TYPE, RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // Both values are written without checks, unlike the query requests, which skip empty
            // fields.
            dataRow.SetString(MemberLimitEditRequest.MEMBER_ID, memberId);
            dataRow.SetLong(MemberLimitEditRequest.FUND_TOTAL, limit);
            return message;
        }
    }
}
