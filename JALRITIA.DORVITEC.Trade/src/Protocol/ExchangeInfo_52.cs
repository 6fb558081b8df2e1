using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 交易所信息（52）. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class ExchangeInfo_52
    {
        public class Response : IPacketParser<ExchangeInfo[]>
        {
            private const string EXCHANGE_ID = "1";
            private const string NAME = "2";
            private const string CUR_ID = "3";
            private const string TIME_ID = "4";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<ExchangeInfo[]> Parse(Message message)
            {
                message.ParseBody();
                ExchangeInfo[] infos = new ExchangeInfo[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new ExchangeInfo(
                        row.GetString(EXCHANGE_ID),
                        row.GetString(NAME),
                        row.GetString(CUR_ID),
                        row.GetString(TIME_ID));
                }
                return new PacketResult<ExchangeInfo[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
