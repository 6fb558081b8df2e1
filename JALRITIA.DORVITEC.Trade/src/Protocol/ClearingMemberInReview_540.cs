using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 结算会员入金审核推送（540）, laid out like 542 with field 8 the review result. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class ClearingMemberInReview_540
    {
        public class Request : IPacketParser<ClearingMemberInReview[]>
        {
            private const string ID = "1";
            private const string MEMBER_ID = "2";
            private const string BANK_ID = "3";
            private const string TYPE = "4";
            private const string FUND = "5";
            private const string CUR_ID = "6";
            private const string REMARK = "7";
            private const string IS_SUCCESS = "8";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<ClearingMemberInReview[]> Parse(Message message)
            {
                message.ParseBody();
                ClearingMemberInReview[] infos = new ClearingMemberInReview[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new ClearingMemberInReview
                    {
                        Id = row.GetLong(ID),
                        MemberId = row.GetString(MEMBER_ID),
                        BankId = row.GetLong(BANK_ID),
                        Type = row.GetString(TYPE),
                        Fund = row.GetLong(FUND),
                        CurId = row.GetString(CUR_ID),
                        Remark = row.GetString(REMARK),
                        IsSuccess = row.GetBool(IS_SUCCESS)
                    };
                }
                return new PacketResult<ClearingMemberInReview[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
