using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 持仓汇总（57）, one row per client, contract, direction and deposit way. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class PositionSum_57
    {
        public class Response : IPacketParser<PositionSum[]>
        {
            private const string CLIENT_ID = "1";
            private const string CLEARING_CLIENT_ID = "2";
            private const string EXCHANGE_ID = "3";
            private const string CONTRACT_ID = "4";
            private const string BUY_DIRECTION = "5";
            private const string DEPOSIT_WAY = "6";
            private const string TOTAL_QTT = "7";
            private const string TODAY_TOTAL_QTT = "8";
            private const string TOTAL_COST = "9";
            private const string AVLB_QTT = "10";
            private const string AVLB_QTT_TODAY = "11";
            private const string DEPOSIT_SUM = "12";
            private const string FRZ_TRANSFER = "13";
            private const string FRZ_DELIVERY = "14";
            private const string FRZ_RISK = "15";
            private const string FRZ_TODAY = "16";
            private const string FRZ_OLD = "17";
            private const string BALANCE = "18";
            private const string DELIVERY_QTT = "19";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<PositionSum[]> Parse(Message message)
            {
                message.ParseBody();
                PositionSum[] infos = new PositionSum[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new PositionSum(
                        row.GetString(CLIENT_ID),
                        row.GetString(CLEARING_CLIENT_ID),
                        row.GetString(EXCHANGE_ID),
                        row.GetString(CONTRACT_ID),
                        row.GetBool(BUY_DIRECTION),
                        row.GetBool(DEPOSIT_WAY),
                        row.GetLong(TOTAL_QTT),
                        row.GetLong(TODAY_TOTAL_QTT),
                        row.GetLong(TOTAL_COST),
                        row.GetLong(AVLB_QTT),
                        row.GetLong(AVLB_QTT_TODAY),
                        row.GetLong(DEPOSIT_SUM),
                        row.GetLong(FRZ_TRANSFER),
                        row.GetLong(FRZ_DELIVERY),
                        row.GetLong(FRZ_RISK),
                        row.GetLong(FRZ_TODAY),
                        row.GetLong(FRZ_OLD),
                        row.GetLong(BALANCE),
                        row.GetLong(DELIVERY_QTT));
                }
                return new PacketResult<PositionSum[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
