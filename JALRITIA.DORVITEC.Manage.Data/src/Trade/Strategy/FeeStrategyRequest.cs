/*
 * Builds the add, edit, query and delete request messages for fee strategies and parses each
 * reply. FeeStrategyTag holds the field tags used in both directions. A strategy travels as flat
 * rows, one per fee rate, and each row repeats the strategy name and, on edit, its ID. Add and
 * edit share GetFeeStrategyMessage and differ only in message type and in whether the ID is
 * written; query and delete send one row holding at most the ID. On the reply side,
 * FeeStrategyQueryResponse groups the flat rows by ID back into FeeStrategy objects, while the
 * add, edit and delete converters return only an ID or a code.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    /// <summary>
    /// The tag values are the row field keys, and a request and its reply must use the same tag for
    /// a field; for example, tag 1 carries the strategy ID in query, delete and edit requests and
    /// in every reply row.
    /// </summary>
    public class FeeStrategyTag
    {
        public const string FEE_STRATEGY_ID = "1";
        public const string FEE_STRATEGY_NAME = "2";
        public const string FEE_RATE_TYPE = "3";
        public const string FEE_RATE_BUY = "4";
        public const string FEE_RATE_SELL = "5";
        public const string FEE_RATE_BUY_RATE = "6";
        public const string FEE_RATE_SELL_RATE = "7";
        public const string FEE_RATE_VALUE = "8";
        public const string FEE_RATE_UNIT = "9";
    }

    public class FeeStrategyRequest
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(FeeStrategyRequest));

        public static JALRITIA.Net.Message FeeStrategyAddRequest(FeeStrategy strategy)
        {
            return GetFeeStrategyMessage(strategy, "379");
        }

        /// <summary>
        /// Queries one strategy: the only field sent is its ID under tag 1, in the same message
        /// type that FeeStrategyQueryAllRequest uses.
        /// </summary>
        public static JALRITIA.Net.Message FeeStrategyQueryByIDRequest(long strategyID)
        {
            JALRITIA.Net.Message message = Packet.CreateRequestMessage(TradingTagInfo.FeeStrategyRequestType.QUERY, RuntimeValues.ActiveMarketId);
            JALRITIA.Net.DataRow row = message.NewRow();
            row.SetLong(FeeStrategyTag.FEE_STRATEGY_ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }

        public static JALRITIA.Net.Message FeeStrategyQueryAllRequest()
        {
            JALRITIA.Net.Message message = Packet.CreateRequestMessage(TradingTagInfo.FeeStrategyRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // An empty row is still added, so the query-all message differs from the by-ID query
            // only in having no ID field.
            message.NewRow();
            logger.Debug(message.ToString());
            return message;
        }

        public static JALRITIA.Net.Message FeeStrategyEditRequest(FeeStrategy strategy)
        {
            return GetFeeStrategyMessage(strategy, "381");
        }

        public static JALRITIA.Net.Message FeeStrategyDeleteRequest(long strategyID)
        {
            JALRITIA.Net.Message message = Packet.CreateRequestMessage(TradingTagInfo.FeeStrategyRequestType.DELETE, RuntimeValues.ActiveMarketId);
            JALRITIA.Net.DataRow row = message.NewRow();
            row.SetLong(FeeStrategyTag.FEE_STRATEGY_ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }

        private static JALRITIA.Net.Message GetFeeStrategyMessage(FeeStrategy strategy, string messageType)
        {
            // A null strategy returns null instead of a message, so Add and Edit callers must
            // check the result before sending.
            if (strategy == null)
            {
                return null;
            }

            JALRITIA.Net.Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId);

            // A strategy with no rates produces a message with no rows at all.
            if (strategy.FeeRateList != null && strategy.FeeRateList.Count > 0)
            {
                JALRITIA.Net.DataRow row;
                foreach (FeeRate fee in strategy.FeeRateList)
                {
                    // Rates missing a type, a buy amount or a sell amount are skipped without any
                    // error; for example, three rates where one has a null Sell produce two rows.
                    if (string.IsNullOrEmpty(fee.Type) || fee.Buy == null || fee.Sell == null)
                    {
                        continue;
                    }
                    row = message.NewRow();
                    // Null rate flags are set to false on the caller's own FeeRate object, so
                    // building the message changes the strategy that was passed in.
                    if (fee.BuyRate == null)
                    {
                        fee.BuyRate = false;
                    }
                    if (fee.SellRate == null)
                    {
                        fee.SellRate = false;
                    }

                    // Only edit (type 381) sends the ID; for add (379) the ID is read back from
                    // the reply by FeeStrategyAddResponse.
                    if (messageType.Equals("381"))
                    {
                        row.SetLong(FeeStrategyTag.FEE_STRATEGY_ID, strategy.Id);
                    }
                    if (strategy.Name != null)
                    {
                        row.SetString(FeeStrategyTag.FEE_STRATEGY_NAME, strategy.Name);
                    }
                    row.SetString(FeeStrategyTag.FEE_RATE_TYPE, fee.Type);
                    row.SetLong(FeeStrategyTag.FEE_RATE_BUY, fee.Buy.Value);
                    row.SetLong(FeeStrategyTag.FEE_RATE_SELL, fee.Sell.Value);
                    row.SetBool(FeeStrategyTag.FEE_RATE_BUY_RATE, fee.BuyRate.Value);
                    row.SetBool(FeeStrategyTag.FEE_RATE_SELL_RATE, fee.SellRate.Value);
                    // Value is optional and left out when null, but the query reply reads it back
                    // in every case.
                    if (fee.Value.HasValue)
                    {
                        row.SetLong(FeeStrategyTag.FEE_RATE_VALUE, fee.Value.Value);
                    }
                    row.SetString(FeeStrategyTag.FEE_RATE_UNIT, fee.Unit);
                }
            }
            logger.Debug(message.ToString());
            return message;
        }
    }

    public class FeeStrategyAddResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(FeeStrategyAddResponse));

        #region Response

        /// <summary>
        /// Returns the ID from tag 1 of the first reply row as a boxed long; it stays 0 when the
        /// code is nonzero or the reply has no rows.
        /// </summary>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            long id = 0;
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (result == 0)
            {
                DataRow row = null;
                System.Collections.Generic.IEnumerator<DataRow> enumerator = message.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    row = enumerator.Current;
                    id = row.GetLong(FeeStrategyTag.FEE_STRATEGY_ID);
                }
            }
            else
            {
                logger.Error("error: {0}", result);
            }

            return id;
        }

        #endregion
    }

    public class FeeStrategyQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(FeeStrategyQueryResponse));

        #region Response

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (result == 0)
            {
                System.Collections.Generic.Dictionary<long, FeeStrategy> dictionary = new System.Collections.Generic.Dictionary<long, FeeStrategy>();
                long id;
                FeeStrategy strategy;
                FeeRate rate;
                // Rows with the same strategy ID are merged: the first row for an ID creates the
                // FeeStrategy and supplies its name, and every row, that first one included, adds
                // one FeeRate. For example, rows for IDs 7, 7 and 9 give two strategies: 7 with
                // two rates and 9 with one.
                foreach (DataRow row in message)
                {
                    id = row.GetLong(FeeStrategyTag.FEE_STRATEGY_ID);
                    if (!dictionary.ContainsKey(id))
                    {
                        strategy = new FeeStrategy();
                        strategy.Id = id;
                        strategy.Name = row.GetString(FeeStrategyTag.FEE_STRATEGY_NAME);
                        dictionary.Add(strategy.Id, strategy);
                    }

                    // Unlike the request side, every field is read unconditionally, so Buy, Sell,
                    // both flags and Value are always set on parsed rates.
                    rate = new FeeRate();
                    rate.Type = row.GetString(FeeStrategyTag.FEE_RATE_TYPE);
                    rate.Buy = row.GetLong(FeeStrategyTag.FEE_RATE_BUY);
                    rate.Sell = row.GetLong(FeeStrategyTag.FEE_RATE_SELL);
                    rate.BuyRate = row.GetBool(FeeStrategyTag.FEE_RATE_BUY_RATE);
                    rate.SellRate = row.GetBool(FeeStrategyTag.FEE_RATE_SELL_RATE);
                    rate.Value = row.GetLong(FeeStrategyTag.FEE_RATE_VALUE);
                    rate.Unit = row.GetString(FeeStrategyTag.FEE_RATE_UNIT);

                    dictionary[id].AddFeeRate(rate);
                }

                System.Collections.Generic.List<FeeStrategy> list = new System.Collections.Generic.List<FeeStrategy>();
                list.AddRange(dictionary.Values);
                // A successful reply with no rows returns an empty list; only a nonzero code
                // returns null.
                return list;
            }

            logger.Error("error: {0}", result);
            return null;
        }

        #endregion
    }

    public class FeeStrategyEditResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(FeeStrategyEditResponse));

        #region Response

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (result != 0)
            {
                logger.Error("error: {0}", result);
            }

            // Returns the response code itself as a boxed int, zero on success, rather than an ID.
            return result;
        }

        #endregion
    }

    public class FeeStrategyDeleteResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(FeeStrategyDeleteResponse));

        #region Response

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // Works like FeeStrategyAddResponse: it returns tag 1 of the first reply row, or 0
            // when the code is nonzero or no row is present.
            long id = 0;
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (result == 0)
            {
                DataRow row = null;
                System.Collections.Generic.IEnumerator<DataRow> enumerator = message.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    row = enumerator.Current;
                    id = row.GetLong(FeeStrategyTag.FEE_STRATEGY_ID);
                }
            }
            else
            {
                logger.Error("error: {0}", result);
            }

            return id;
        }

        #endregion
    }
}
