using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 资金调整推送（532）. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class AccountAdjust_532
    {
        public class Response : IPacketParser<AccountAdjust[]>
        {
            private const string MEMBER_ID = "1";
            private const string CUR_ID = "2";
            private const string FUND = "3";
            private const string REMARK = "4";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<AccountAdjust[]> Parse(Message message)
            {
                message.ParseBody();
                AccountAdjust[] infos = new AccountAdjust[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new AccountAdjust(
                        row.GetString(MEMBER_ID),
                        row.GetString(CUR_ID),
                        row.GetLong(FUND),
                        row.GetString(REMARK));
                }
                return new PacketResult<AccountAdjust[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
