/*
 * Parses a fee rate query response into a lookup keyed first by each row's ID value and then by
 * ItemId, with one FeeRate built per row. The non-generic IPacketParser entry delegates to the
 * generic Parse, so both return the same result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 手续费费率查询响应
    /// </summary>
    static class FeeRate_64
    {
        /// <summary>
        /// 手续费费率查询响应
        /// </summary>
        public class Response : IPacketParser<Dictionary<long, Dictionary<ItemId, FeeRate>>>
        {
            /// <summary>
            /// Column keys used to read each row's fields.
            /// </summary>
            const string ID = "1";
            const string NAME = "2";
            const string ITEMID = "3";
            const string BUY = "4";
            const string BUY_RATE = "5";
            const string SELL = "6";
            const string SELL_RATE = "7";
            const string VALUE = "8";
            const string UNIT = "9";
            /// <summary>
            /// 经纪人
            /// </summary>
            public Dealer Dealer { get; private set; }
            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }
            public IPacketResult<Dictionary<long, Dictionary<ItemId, FeeRate>>> Parse(Message message)
            {
                message.ParseBody();
                // The outer capacity is message.Count, an upper bound on the number of distinct
                // IDs.
                var result = new PacketResult<Dictionary<long, Dictionary<ItemId, FeeRate>>>(PacketUtils.MessageType(message), new Dictionary<long, Dictionary<ItemId, FeeRate>>(message.Count));
                // Rows with the same ID share one inner dictionary, and a later row with the same
                // ItemId replaces the earlier one: rows (5, A), (5, B), (7, A) give {5: {A, B}, 7:
                // {A}}.
                for (int i = 0; i < message.Count; ++i)
                {
                    var row = message[i];
                    FeeRate rate = new FeeRate(row.GetLong(ID), row.GetString(NAME), (ItemId)row.GetInt(ITEMID), row.GetInt(BUY), row.GetBool(BUY_RATE), row.GetInt(SELL), row.GetBool(SELL_RATE), row.GetLong(VALUE), row.GetString(UNIT));
                    Dictionary<ItemId, FeeRate> dic;
                    if (!result.Result.TryGetValue(rate.Id, out dic))
                    {
                        dic = new Dictionary<ItemId, FeeRate>();
                        result.Result[rate.Id] = dic;
                    }
                    dic[rate.ItemId] = rate;
                }
                return result;
            }
            IPacketResult IPacketParser.Parse(Message message)
            {
                return this.Parse(message);
            }
        }
    }
}
