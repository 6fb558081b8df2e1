using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 融资归还推送（642）. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class FinancingBack_642
    {
        public class Request : IPacketParser<FinancingBack[]>
        {
            private const string ID = "1";
            private const string MEMBER_ID = "2";
            private const string FINANCING_ITEM_ID = "3";
            private const string AMOUNT = "4";
            private const string MONY_TYPE = "5";
            private const string CUR_ID = "6";
            private const string FEE_CUR_ID = "7";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<FinancingBack[]> Parse(Message message)
            {
                message.ParseBody();
                FinancingBack[] infos = new FinancingBack[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new FinancingBack
                    {
                        Id = row.GetLong(ID),
                        MemberId = row.GetString(MEMBER_ID),
                        FinancingItemId = row.GetLong(FINANCING_ITEM_ID),
                        Amount = row.GetLong(AMOUNT),
                        MonyType = row.GetString(MONY_TYPE),
                        CurId = row.GetString(CUR_ID),
                        FeeCurId = row.GetString(FEE_CUR_ID)
                    };
                }
                return new PacketResult<FinancingBack[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
