using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 仓单（56）, one row per goods. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class ReceiptInfo_56
    {
        public class Response : IPacketParser<ReceiptInfo[]>
        {
            private const string MEMBER_ID = "1";
            private const string GOODS_ID = "2";
            private const string TOTAL_QTT = "3";
            private const string AVLB_QTT = "4";
            private const string FRZ_ORDER = "5";
            private const string FRZ_RISK = "6";
            private const string POSITION_OCCP = "7";
            private const string FRZ_DELIVERY = "8";
            private const string DELIVERY_QTT = "9";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<ReceiptInfo[]> Parse(Message message)
            {
                message.ParseBody();
                ReceiptInfo[] infos = new ReceiptInfo[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new ReceiptInfo(
                        row.GetString(MEMBER_ID),
                        row.GetString(GOODS_ID),
                        row.GetLong(TOTAL_QTT),
                        row.GetLong(AVLB_QTT),
                        row.GetLong(FRZ_ORDER),
                        row.GetLong(FRZ_RISK),
                        row.GetLong(POSITION_OCCP),
                        row.GetLong(FRZ_DELIVERY),
                        row.GetLong(DELIVERY_QTT));
                }
                return new PacketResult<ReceiptInfo[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
