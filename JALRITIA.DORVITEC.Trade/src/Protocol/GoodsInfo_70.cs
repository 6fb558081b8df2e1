/*
 * Turns a message 70 reply into an array of GoodsInfo, one per body row, reading the exchange id,
 * goods id, name, parent id and broker flag.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    static class GoodsInfo_70
    {
        public class Request : IPacketParser<GoodsInfo[]>
        {
            private const String EXCHANGE_ID = "1";
            private const String GOODS_ID = "2";
            private const String GOODS_NAME = "3";
            private const String PARENT_ID = "4";
            private const String IS_BELONG_BROKER = "5";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<GoodsInfo[]> Parse(Message message)
            {
                // 消息体解析
                message.ParseBody();

                // The array size is fixed from message.Count before the loop, so an empty reply
                // gives an empty array.
                GoodsInfo[] infos = new GoodsInfo[message.Count];
                for (int i = 0; i < message.Count; i++)
                {
                    DataRow row = message[i];
                    // The broker flag is read with GetBool only when its text is non-empty. An
                    // empty or missing value yields false through the short-circuit &&.
                    infos[i] = new GoodsInfo(
                        row.GetString(EXCHANGE_ID),
                        row.GetString(GOODS_ID),
                        row.GetString(GOODS_NAME),
                        row.GetString(PARENT_ID),
                        !String.IsNullOrEmpty(row.GetString(IS_BELONG_BROKER)) && row.GetBool(IS_BELONG_BROKER));
                }

                // Unlike the 126 and 162 parsers, this one passes no response code to the result.
                return new PacketResult<GoodsInfo[]>(PacketUtils.MessageType(message), infos);
            }

            /// <summary>
            /// Forwards to the typed Parse for callers holding only the non-generic interface.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
