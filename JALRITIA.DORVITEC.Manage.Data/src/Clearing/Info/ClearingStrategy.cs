/*
 * Builds request messages and response converters for clearing strategies: add, list all, query by
 * id, edit and delete (message types 479–483). Add and edit both go through
 * GetClearingStrategyMessage, which writes one row per entry of the strategy's Items map. The
 * other requests carry at most the strategy id. The add reply gives back the new id or -1, and the
 * list reply gives distinct strategies by id. The query-by-id reply is assembled into deposit and
 * fee sub-strategies, and edit and delete return the raw response code. ClearingStrategy holds the
 * id, the name, the type-to-reference map and the two sub-strategies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class ClearingStrategyRequestType
    {
        /// <summary>
        /// Request type codes. Each request builder below picks one, and the matching response
        /// converter parses the reply.
        /// </summary>
        public const String ADD = "479";
        public const String QUERY_ALL = "480";
        public const String QUERY_BY_ID = "481";
        public const String EDIT = "482";
        public const String DELETE = "483";
    }
    public class ClearingStrategyTag
    {
        public const String ID = "1";
        public const String NAME = "2";
        public const String TYPE = "3";
        public const String REF_ID = "4";
        /// <summary>
        /// DEPOSIT_GROUP and FEE_GROUP reuse the values of NAME and TYPE. The group tags are only
        /// read from query-by-id reply rows, while NAME and TYPE are written to request rows.
        /// ClearingStrategy.DEPOSIT_ITEM and FEE_ITEM hold the same values "2" and "3".
        /// </summary>
        public const String DEPOSIT_GROUP = "2";
        public const String FEE_GROUP = "3";
    }
    public class ClearingStrategyRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingStrategyRequest));

        /// <summary>
        /// Returns null without building a message if the strategy, its name or its Items are null,
        /// or if Items is empty. Callers of the add and edit builders must handle that. Otherwise
        /// it emits one row per item. For example, Items {"2":10, "3":20} gives two rows: (name,
        /// "2", 10) and (name, "3", 20).
        /// </summary>
        private static Message GetClearingStrategyMessage(ClearingStrategy strategy,String messageType)
        {
            if (strategy == null || strategy.Name == null || strategy.Items == null || strategy.Items.Count == 0)
            {
                return null;
            }
            Message query = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (KeyValuePair<String, long> item in strategy.Items)
            {
                DataRow dataRow = query.NewRow();
                // Only edit rows carry the strategy id. Add rows omit it, and the add reply
                // returns the id instead.
                if (messageType.Equals(ClearingStrategyRequestType.EDIT))
                {
                    dataRow.SetLong(ClearingStrategyTag.ID, strategy.ID);
                }
                if (strategy.Name != null)
                {
                    dataRow.SetString(ClearingStrategyTag.NAME, strategy.Name);
                }
                dataRow.SetString(ClearingStrategyTag.NAME, strategy.Name);
                dataRow.SetString(ClearingStrategyTag.TYPE, item.Key);
                dataRow.SetLong(ClearingStrategyTag.REF_ID, item.Value);
            }
            logger.Debug(query.ToString());
            return query;
        }

        public static Message ClearingStrategyAddRequest(ClearingStrategy strategy)
        {
            return GetClearingStrategyMessage(strategy, ClearingStrategyRequestType.ADD);
        }

        /// <summary>
        /// 取得结算策略内容
        /// </summary>
        public static Message ClearingStrategyContentQueryRequest(long strategyID)
        {
            // Uses QUERY_BY_ID with only the id set, so this builds the same message as
            // ClearingStrategyQueryByIDRequest.
            Message message = Packet.CreateRequestMessage(ClearingStrategyRequestType.QUERY_BY_ID, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            row.SetLong(ClearingStrategyTag.ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }

        public static Message ClearingStrategyQueryByIDRequest(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(ClearingStrategyRequestType.QUERY_BY_ID, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            row.SetLong(ClearingStrategyTag.ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }
        public static Message ClearingStrategyQueryAllRequest()
        {
            // No row is added, so the request is just the header with the QUERY_ALL type and the
            // market id.
            Message message = Packet.CreateRequestMessage(ClearingStrategyRequestType.QUERY_ALL, RuntimeValues.ActiveMarketId, null, null, null, null);
            logger.Debug(message.ToString());
            return message;
        }
        public static Message ClearingStrategyEditRequest(ClearingStrategy strategy)
        {
            return GetClearingStrategyMessage(strategy, ClearingStrategyRequestType.EDIT);
        }

        public static Message ClearingStrategyDeleteRequest(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(ClearingStrategyRequestType.DELETE, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            row.SetLong(ClearingStrategyTag.ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }
    }


    public class ClearingStrategyAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingStrategyAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // -1 is returned when the code is non-zero or the reply has no rows. If several rows
            // arrive, the id of the last row wins.
            long strategyID = -1;
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorCode == 0)
            {
                foreach (DataRow row in message)
                {
                    strategyID = row.GetLong(ClearingStrategyTag.ID);
                }
            }
            else
            {
                logger.Error("error: {0}", errorCode);
            }
            return strategyID;
        }
    }

    public class ClearingStrategyQueryAllResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingStrategyQueryAllResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            Int32 errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorCode == 0)
            {
                // Rows are folded by id. A strategy sent as one row per item appears once, named
                // from its first row. For example, rows (7,"A"), (7,"A"), (8,"B") give two
                // strategies. The list follows Dictionary.Values enumeration order.
                Dictionary<long, ClearingStrategy> strategyMap = new Dictionary<long, ClearingStrategy>();
                foreach (DataRow row in message)
                {
                    long strategyID = row.GetLong(ClearingStrategyTag.ID);
                    if (strategyMap.ContainsKey(strategyID) == false)
                    {
                        ClearingStrategy strategy = new ClearingStrategy();
                        strategy.ID = strategyID;
                        strategy.Name = row.GetString(ClearingStrategyTag.NAME);
                        strategyMap.Add(strategyID, strategy);
                    }
                }
                List<ClearingStrategy> strategies = new List<ClearingStrategy>();
                strategies.AddRange(strategyMap.Values);
                return strategies;
            }
            logger.Error("error: {0}", errorCode);
            // On error this converter returns null, while the add converter returns -1.
            return null;
        }
    }
    public class ClearingStrategyQueryByIDResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingStrategyQueryAllResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            Int32 errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            // On success an empty ClearingStrategy is created even if no rows follow. Only
            // DepositStrategy and FeeStrategy are filled, and ID and Name are not set here.
            ClearingStrategy strategy = null;
            if (errorCode == 0)
            {
                strategy = new ClearingStrategy();
                foreach (DataRow row in message)
                {
                    // Each top-level row may hold a deposit group ("2") and a fee group ("3").
                    // With several top-level rows, a later row's strategies replace earlier ones.
                    DataGroup depositGroup = row.GetGroup(ClearingStrategyTag.DEPOSIT_GROUP);
                    if (depositGroup != null)
                    {
                        DepositStrategy depositStrategy = null;
                        foreach (DataRow depositRow in depositGroup)
                        {
                            long depositID = depositRow.GetLong(DepositStrategyTag.ID);
                            // Id and name are taken from the first group row only. Every group row
                            // then adds one rate, so group rows with seq 1 and 2 give one
                            // DepositStrategy with two rates.
                            if (depositStrategy == null)
                            {
                                depositStrategy = new DepositStrategy();
                                depositStrategy.ID = depositRow.GetLong(DepositStrategyTag.ID);
                                depositStrategy.Name = depositRow.GetString(DepositStrategyTag.NAME);
                            }
                            DepositRate rate = new DepositRate();
                            rate.Seq = depositRow.GetLong(DepositStrategyTag.SEQ);
                            rate.Buy = depositRow.GetLong(DepositStrategyTag.BUY);
                            rate.Sell = depositRow.GetLong(DepositStrategyTag.SELL);
                            rate.BuyRate = depositRow.GetBool(DepositStrategyTag.BUY_RATE);
                            rate.SellRate = depositRow.GetBool(DepositStrategyTag.SELL_RATE);
                            rate.Type = depositRow.GetString(DepositStrategyTag.TYPE);
                            depositStrategy.AddDepositRate(rate);
                        }
                        // depositStrategy is still null only when the group had no rows, and then
                        // any deposit strategy already set is kept.
                        if (depositStrategy!=null)
                        {
                            strategy.DepositStrategy = depositStrategy;
                        }
                    }
                    DataGroup feeGroup = row.GetGroup(ClearingStrategyTag.FEE_GROUP);
                    if (feeGroup != null)
                    {
                        FeeStrategy feeStrategy = null;
                        foreach (DataRow feeRow in feeGroup)
                        {
                            
                            long feeID = feeRow.GetLong(FeeStrategyTag.ID);
                            // As with deposits, the first fee row fixes Id and Name, and every fee
                            // row adds one FeeRate carrying type, buy/sell values, rate flags,
                            // value and unit.
                            if (null == feeStrategy)
                            {
                                feeStrategy = new FeeStrategy();
                                feeStrategy.Id = feeID;
                                feeStrategy.Name = feeRow.GetString(FeeStrategyTag.NAME);
                            }
                            FeeRate feeRate = new FeeRate();
                            feeRate.Type = feeRow.GetString(FeeStrategyTag.TYPE);
                            feeRate.Buy = feeRow.GetLong(FeeStrategyTag.BUY);
                            feeRate.Sell = feeRow.GetLong(FeeStrategyTag.SELL);
                            feeRate.BuyRate = feeRow.GetBool(FeeStrategyTag.BUY_RATE);
                            feeRate.SellRate = feeRow.GetBool(FeeStrategyTag.SELL_RATE);
                            feeRate.Value = feeRow.GetLong(FeeStrategyTag.VALUE);
                            feeRate.Unit = feeRow.GetString(FeeStrategyTag.UNIT);
                            feeStrategy.AddFeeRate(feeRate);
                        }
                        if (feeStrategy != null)
                        {
                            strategy.FeeStrategy = feeStrategy;
                        }
                    }
                }
            }
            else
            {
                logger.Error("error: {0}", errorCode);
            }
            return strategy;
        }
    }

    public class ClearingStrategyEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingStrategyEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            Int32 errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            // The code comes back as a boxed int. Zero means success, and non-zero codes are also
            // logged.
            if (errorCode != 0)
            {
                logger.Error("error: {0}", errorCode);
            }
            return errorCode;
        }
    }
    public class ClearingStrategyDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingStrategyDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Same handling as the edit reply: the boxed response code is returned, and only
            // non-zero codes are logged.
            Int32 errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (errorCode != 0)
            {
                logger.Error("error: {0}", errorCode);
            }
            return errorCode;
        }
    }
    public class ClearingStrategy
    {
        /// <summary>
        /// Item type keys for Items. They share the values "3" and "2" with
        /// ClearingStrategyTag.FEE_GROUP and DEPOSIT_GROUP.
        /// </summary>
        public const String FEE_ITEM = "3";
        public const String DEPOSIT_ITEM = "2";
        /// <summary>
        /// 唯一标识符 唯主键功能
        /// </summary>
        public long ID { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// The setter is private, so Items is only created by AddItem. A strategy that has never
        /// had AddItem called keeps Items null, and GetClearingStrategyMessage then returns null
        /// for it.
        /// </summary>
        public Dictionary<String, long> Items { get; private set; }
        public DepositStrategy DepositStrategy { get; set; }
        public FeeStrategy FeeStrategy { get; set; }

        /// <summary>
        /// The map is created lazily on the first call. A repeated type is ignored and keeps its
        /// first refID, so AddItem("3",5) then AddItem("3",9) leaves "3" mapped to 5.
        /// </summary>
        public void AddItem(String type, long refID)
        {
            if (Items == null)
            {
                Items = new Dictionary<string, long>();
            }
            if (Items.ContainsKey(type) == false)
            {
                Items.Add(type, refID);
            }
        }
    }
}
