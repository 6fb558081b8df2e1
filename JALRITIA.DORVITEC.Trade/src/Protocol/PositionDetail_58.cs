using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 持仓明细（58）. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class PositionDetail_58
    {
        public class Response : IPacketParser<PositionDetail[]>
        {
            private const string DETAIL_SEQ = "1";
            private const string CLIENT_ID = "2";
            private const string CLEARING_CLIENT_ID = "3";
            private const string EXCHANGE_ID = "4";
            private const string CONTRACT_ID = "5";
            private const string BUY_DIRECTION = "6";
            private const string DEPOSIT_WAY = "7";
            private const string OPEN_PRICE = "8";
            private const string POSITION_PRICE = "9";
            private const string DEAL_QTT = "10";
            private const string POSITION_QTT = "11";
            private const string DEPOSIT_RATE = "12";
            private const string DEPOSIT_RATIO = "13";
            private const string DEPOSIT_TYPE = "14";
            private const string TODAY_POSITION = "15";
            private const string DEAL_TIME = "16";
            private const string FRZ_DELIVERY = "17";
            private const string FRZ_RISK = "18";
            private const string BALANCE = "19";
            private const string EXCHANGE_RATE = "20";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<PositionDetail[]> Parse(Message message)
            {
                message.ParseBody();
                PositionDetail[] infos = new PositionDetail[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new PositionDetail(
                        row.GetString(DETAIL_SEQ),
                        row.GetString(CLIENT_ID),
                        row.GetString(CLEARING_CLIENT_ID),
                        row.GetString(EXCHANGE_ID),
                        row.GetString(CONTRACT_ID),
                        row.GetBool(BUY_DIRECTION),
                        row.GetBool(DEPOSIT_WAY),
                        row.GetLong(OPEN_PRICE),
                        row.GetLong(POSITION_PRICE),
                        row.GetLong(DEAL_QTT),
                        row.GetLong(POSITION_QTT),
                        row.GetLong(DEPOSIT_RATE),
                        row.GetBool(DEPOSIT_RATIO),
                        (DepositCountType)row.GetInt(DEPOSIT_TYPE),
                        row.GetBool(TODAY_POSITION),
                        row.GetDate(DEAL_TIME),
                        row.GetLong(FRZ_DELIVERY),
                        row.GetLong(FRZ_RISK),
                        row.GetLong(BALANCE),
                        row.GetDouble(EXCHANGE_RATE));
                }
                return new PacketResult<PositionDetail[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
