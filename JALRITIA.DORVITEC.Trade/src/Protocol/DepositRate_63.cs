/*
 * Parses a deposit-rate reply into a two-level lookup: rates grouped by Id, then keyed by Seq
 * within each Id.
 */
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class DepositRate_63
    {
        public class Response : IPacketParser<Dictionary<long,Dictionary<int,DepositRate>>>
        {
            public const string ID = "1";
            public const string NAME = "2";
            public const string SEQ = "3";
            public const string BUY = "4";
            public const string BUY_RATE = "5";            
            public const string SELL = "6";
            public const string SELL_RATE = "7";
            public const string TYPE = "8";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<Dictionary<long, Dictionary<int, DepositRate>>> Parse(Message message)
            {
                message.ParseBody();            
                // The outer capacity uses the row count, an upper bound since several rows can
                // share one Id; an empty message gives an empty dictionary.
                var result = new PacketResult<Dictionary<long, Dictionary<int, DepositRate>>>(message.MessageType(), new Dictionary<long, Dictionary<int, DepositRate>>(message.Count));
                for (int i = 0; i < message.Count; i++)
                {
                    DataRow row = message[i];
                    // TYPE is cast to DepositCountType without range checking.
                    DepositRate rate = new DepositRate(row.GetLong(ID), row.GetString(NAME), row.GetInt(SEQ), row.GetInt(BUY), row.GetBool(BUY_RATE),
                        row.GetInt(SELL), row.GetBool(SELL_RATE), (DepositCountType)row.GetInt(TYPE));
                    Dictionary<int, DepositRate> itemRates;
                    // Rows (Id 5, Seq 1), (Id 5, Seq 2) and (Id 7, Seq 1) produce {5: {1, 2}, 7:
                    // {1}}.
                    if (!result.Result.TryGetValue(rate.Id, out itemRates))
                    {
                        itemRates = new Dictionary<int, DepositRate>();
                        result.Result[rate.Id] = itemRates;
                    }
                    // A repeated Id and Seq pair overwrites the earlier row, so the last one wins.
                    itemRates[rate.Seq] = rate;
                }
                return result;
            }

            /// <summary>
            /// The non-generic interface entry point delegates to the typed Parse.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
