using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 会员入金审核推送（544）, laid out like 546. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class MemberInsReview_544
    {
        public class Request : IPacketParser<MemberInsReview[]>
        {
            private const string ID = "1";
            private const string MEMBER_ID = "2";
            private const string BANK_ID = "3";
            private const string TYPE = "4";
            private const string FUND = "5";
            private const string CUR_ID = "6";
            private const string REMARK = "7";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<MemberInsReview[]> Parse(Message message)
            {
                message.ParseBody();
                MemberInsReview[] infos = new MemberInsReview[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new MemberInsReview
                    {
                        Id = row.GetLong(ID),
                        MemberId = row.GetString(MEMBER_ID),
                        BankId = row.GetLong(BANK_ID),
                        Type = row.GetString(TYPE),
                        Fund = row.GetLong(FUND),
                        CurId = row.GetString(CUR_ID),
                        Remark = row.GetString(REMARK)
                    };
                }
                return new PacketResult<MemberInsReview[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
