using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 会员信息（53）: one row, field tags in the order of the MemberInfo constructor from 1; the
    /// client ids (13) are one text separated by commas.
    /// </summary>
    internal static class MemberInfo_53
    {
        public class Response : IPacketParser<MemberInfo>
        {
            private const string MEMBER_ID = "1";
            private const string GROUP_ID = "2";
            private const string FULL_NAME = "3";
            private const string OFFICE_ADDRESS = "4";
            private const string BANK_ID = "5";
            private const string BANK_NAME = "6";
            private const string BANK_ACCOUNT = "7";
            private const string CONTRACTOR = "8";
            private const string CONTRACT_TELEPHONE = "9";
            private const string CONTRACT_MOBILE = "10";
            private const string SERVANT = "11";
            private const string MARKET_NAME = "12";
            private const string CLIENT_IDS = "13";
            private const string TO_ACCOUNT_NAME = "14";
            private const string TO_ACCOUNT = "15";
            private const string TO_CLIENT_ID = "16";
            private const string BANK_ENAME = "17";
            private const string BANK_ENAME_ABBR = "18";
            private const string CENTER_ACCOUNT_NAME = "19";
            private const string CENTER_ACCOUNT = "20";
            private const string HAS_PASSWORD = "21";
            private const string IS_LARGE_CUSTOMER = "22";
            private const string MEMBER_TYPE = "23";
            private const string LIMIT_TIME = "24";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<MemberInfo> Parse(Message message)
            {
                message.ParseBody();
                MemberInfo info = null;
                if (message.Count > 0)
                {
                    DataRow row = message[0];
                    string ids = row.GetString(CLIENT_IDS);
                    info = new MemberInfo(row.GetString(MEMBER_ID), row.GetString(GROUP_ID), row.GetString(FULL_NAME), row.GetString(OFFICE_ADDRESS),
                        row[BANK_ID] != null ? row.GetInt(BANK_ID) : 0, row.GetString(BANK_NAME), row.GetString(BANK_ACCOUNT), row.GetString(CONTRACTOR),
                        row.GetString(CONTRACT_TELEPHONE), row.GetString(CONTRACT_MOBILE), row.GetString(SERVANT), row.GetString(MARKET_NAME),
                        string.IsNullOrEmpty(ids) ? new string[0] : ids.Split(','), row.GetString(TO_ACCOUNT_NAME), row.GetString(TO_ACCOUNT),
                        row.GetString(TO_CLIENT_ID), row.GetString(BANK_ENAME), row.GetString(BANK_ENAME_ABBR), row.GetString(CENTER_ACCOUNT_NAME),
                        row.GetString(CENTER_ACCOUNT), row[HAS_PASSWORD] != null && row.GetBool(HAS_PASSWORD),
                        row[IS_LARGE_CUSTOMER] != null && row.GetBool(IS_LARGE_CUSTOMER), row.GetString(MEMBER_TYPE), row.GetString(LIMIT_TIME));
                }
                return new PacketResult<MemberInfo>(message.MessageType(), info);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
