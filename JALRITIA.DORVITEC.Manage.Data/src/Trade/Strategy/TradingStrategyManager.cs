/*
 * Builds request packets that add, edit, query and delete trading strategies, and converts the
 * matching replies into IDs, error codes or TradingStrategy objects. TradiingStrategyTag holds the
 * field keys that both sides share. A strategy is sent as flat rows, one per linked item, each
 * repeating the strategy name or ID with an item type and a reference ID. The query converter
 * regroups such rows by strategy ID, while the content converter reads nested permission, deposit
 * and fee groups under keys "5", "6" and "7". Each reply converter checks the header response code
 * first and logs an error when it is not 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{

    /// <summary>
    ///交易策略数据包的字段标识
    /// </summary>
    public class TradiingStrategyTag
    {
        /// <summary>
        /// 交易策略编号
        /// </summary>
        public const string TRADING_STRATEGY_ID = "1";

        /// <summary>
        /// 交易策略名字
        /// </summary>
        public const string TRADING_STRATEGY_NAME = "2";

        /// <summary>
        /// 策略明细类型  权限
        /// </summary>
        public const string STRATEGY_ITEM_TYPE = "3";

        /// <summary>
        /// 交易策略明细关联编号
        /// </summary>
        public const string STRATEGY_ITEM_ID = "4";

        /// <summary>
        /// 保证金
        /// </summary>
        public const string DEPOSIT_ITEM = "6";

        /// <summary>
        /// 费用
        /// </summary>
        public const string FEE_ITEM = "7";


        /// <summary>
        /// 权限
        /// </summary>
        public const string PERMISSION_ITEM = "5";
    }

    /// <summary>
    ///交易策略包
    /// </summary>
    public class TradingStrategyRequest
    {
        /// <summary>
        /// Shared by all request builders to log each built packet at debug level.
        /// </summary>
        static Logger logger = LoggerManager.GetLogger(typeof(TradingStrategyRequest));

        #region 交易策略添加,编辑,查询,删除

        /// <summary>
        /// 添加交易策略
        /// </summary>
        public static Message TradingStrategyAddRequest(TradingStrategy strategy)
        {
            // Returns null instead of a packet when the strategy, its name or its item map is
            // null, so callers must check before sending. Items is created only by AddItem, so a
            // strategy that never had an item added is rejected here.
            if (strategy == null || strategy.Name == null || strategy.Items == null)
                return null;
            Message add = Packet.CreateRequestMessage(TradingTagInfo.TradingStrategyRequestType.TRADING_STRATEGY_ADD, RuntimeValues.ActiveMarketId, null, null, null, null);
            // One row is added per item, each repeating the name. An empty item map passes the
            // check above but produces a packet with no rows. For example, items {"1": 5, "3": 9}
            // give two rows: (name, "1", 5) and (name, "3", 9).
            if (strategy.Items != null && strategy.Items.Count > 0)
            {
                foreach (KeyValuePair<String, long> item in strategy.Items)
                {
                    DataRow info = add.NewRow();
                    info.SetString(TradiingStrategyTag.TRADING_STRATEGY_NAME, strategy.Name);
                    info.SetString(TradiingStrategyTag.STRATEGY_ITEM_TYPE, item.Key);
                    info.SetLong(TradiingStrategyTag.STRATEGY_ITEM_ID, item.Value);
                }
            }
            logger.Debug(add.ToString());
            return add;
        }

        /// <summary>
        /// 查询交易策略内容请求包
        /// </summary>
        public static Message TradingStrategyContentQueryRequest(long strategyID)
        {
            // The content query and the by-ID query send the same single-row layout holding only
            // the strategy ID; they differ only in request type.
            Message query = Packet.CreateRequestMessage(TradingTagInfo.TradingStrategyRequestType.TRADING_STRATEGY_CONTENT, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = query.NewRow();
            row.SetLong(TradiingStrategyTag.TRADING_STRATEGY_ID, strategyID);
            logger.Debug(query.ToString());
            return query;
        }
        /// <summary>
        /// 按ID查询交易策略
        /// </summary>
        public static Message TradingStrategyQueryByIDRequest(long strategyID)
        {
            Message query = Packet.CreateRequestMessage(TradingTagInfo.TradingStrategyRequestType.TRADING_STRATEGY_QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = query.NewRow();
            row.SetLong(TradiingStrategyTag.TRADING_STRATEGY_ID, strategyID);
            logger.Debug(query.ToString());
            return query;
        }

        /// <summary>
        /// 查询所有交易策略
        /// </summary>
        public static Message TradingStrategyQueryAllRequest()
        {
            // Uses the same request type as the by-ID query but adds no row, so the absence of an
            // ID row is what asks for all strategies.
            Message query = Packet.CreateRequestMessage(TradingTagInfo.TradingStrategyRequestType.TRADING_STRATEGY_QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            logger.Debug(query.ToString());
            return query;
        }

        /// <summary>
        /// 编辑交易策略
        /// </summary>
        public static Message TradingStrategyEditRequest(TradingStrategy strategy)
        {
            // Unlike add, only a null strategy is rejected here; a null or empty Items map yields
            // a packet with no rows.
            if (strategy == null)
                return null;

            Message edit = Packet.CreateRequestMessage(TradingTagInfo.TradingStrategyRequestType.TRADING_STRATEGY_EDIT, RuntimeValues.ActiveMarketId, null, null, null, null);
            if (strategy.Items != null && strategy.Items.Count > 0)
            {
                foreach (KeyValuePair<string, long> item in strategy.Items)
                {
                    // Each row carries the strategy ID together with the name and one item, so the
                    // edit is sent as the full item list for that ID.
                    DataRow info = edit.NewRow();
                    info.SetLong(TradiingStrategyTag.TRADING_STRATEGY_ID, strategy.ID);
                    if (strategy.Name != null)
                        info.SetString(TradiingStrategyTag.TRADING_STRATEGY_NAME, strategy.Name);

                    info.SetString(TradiingStrategyTag.TRADING_STRATEGY_NAME, strategy.Name);
                    info.SetString(TradiingStrategyTag.STRATEGY_ITEM_TYPE, item.Key);
                    info.SetLong(TradiingStrategyTag.STRATEGY_ITEM_ID, item.Value);
                }
            }
            logger.Debug(edit.ToString());
            return edit;
        }

        /// <summary>
        /// 删除交易策略
        /// </summary>
        public static Message TradingStrategyDeleteRequest(long strategyID)
        {
            // Only the ID is sent; the delete reply converter reads the ID back from the first
            // reply row.
            Message delete = Packet.CreateRequestMessage(TradingTagInfo.TradingStrategyRequestType.TRADING_STRATEGY_DELETE, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow info = delete.NewRow();
            info.SetLong(TradiingStrategyTag.TRADING_STRATEGY_ID, strategyID);
            logger.Debug(delete.ToString());
            return delete;
        }
        #endregion
    }


    /// <summary>
    /// 交易策略添加应答包
    /// </summary>
    public class TradingStrategyAddResponse : MessageConverter
    {

        /// <summary>
        /// Each converter has its own logger, so each reply packet is logged under its converter's
        /// type.
        /// </summary>
        static Logger logger = LoggerManager.GetLogger(typeof(TradingStrategyAddResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Stays -1 when the response code is non-zero or the reply has no rows, so -1 means no
            // strategy ID was returned.
            long strategyID = -1;
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error == 0)
            {
                // Only the first row is read; any further rows are ignored.
                IEnumerator<DataRow> rows = message.GetEnumerator();
                if (rows.MoveNext())
                {
                    strategyID = rows.Current.GetLong(TradiingStrategyTag.TRADING_STRATEGY_ID);
                }
            }
            else
            {
                logger.Error("error: {0}", error);
            }
            return strategyID;
        }
    }

    /// <summary>
    /// 交易策略查询应答包
    /// </summary>
    public class TradingStrategyQueryResponse : MessageConverter
    {

        static Logger logger = LoggerManager.GetLogger(typeof(TradingStrategyQueryResponse));
        /// <summary>
        /// Returns a List of TradingStrategy on success and null on a non-zero response code; a
        /// successful reply with no rows gives an empty list.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error == 0)
            {
                Dictionary<long, TradingStrategy> dic = new Dictionary<long, TradingStrategy>();
                foreach (DataRow row in message)
                {
                    long strategyID = row.GetLong(TradiingStrategyTag.TRADING_STRATEGY_ID);
                    // Rows for one strategy share its ID. The first such row creates the strategy
                    // and supplies its name, and later rows only add items. For example, rows (7,
                    // "A", "1", 3) and (7, "A", "2", 4) give one strategy 7 with items {"1": 3,
                    // "2": 4}.
                    if (!dic.ContainsKey(strategyID))
                    {
                        TradingStrategy strategy = new TradingStrategy();
                        strategy.ID = strategyID;
                        strategy.Name = row.GetString(TradiingStrategyTag.TRADING_STRATEGY_NAME);
                        dic.Add(strategyID, strategy);
                    }
                    string itemType = row.GetString(TradiingStrategyTag.STRATEGY_ITEM_TYPE);
                    long itemRefID = row.GetLong(TradiingStrategyTag.STRATEGY_ITEM_ID);
                    // AddItem uses Dictionary.Add, so two rows with the same item type for one
                    // strategy make this line throw ArgumentException.
                    dic[strategyID].AddItem(itemType, itemRefID);
                }
                List<TradingStrategy> strategyList = new List<TradingStrategy>();
                strategyList.AddRange(dic.Values);
                return strategyList;
            }
            else
            {
                logger.Error("error: {0}", error);
            }
            return null;
        }
    }

    /// <summary>
    /// 交易策略查询应答包
    /// </summary>
    public class TradingStrategyContentQueryResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(TradingStrategyContentQueryResponse));
        /// <summary>
        /// On success the result is a TradingStrategy even when the reply has no rows, leaving ID 0
        /// and the other members null. On a non-zero code the result is null.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            TradingStrategy tradingStrategy = null;
            if (error == 0)
            {
                tradingStrategy = new TradingStrategy();
                foreach (DataRow row in message)
                {
                    // Every row overwrites ID and Name, so when there are several rows the last
                    // row's values remain.
                    tradingStrategy.ID = row.GetLong(TradiingStrategyTag.TRADING_STRATEGY_ID);
                    tradingStrategy.Name = row.GetString(TradiingStrategyTag.TRADING_STRATEGY_NAME);

                    // The group under key "5" holds the permission settings; only its first row is
                    // used, and later rows are skipped.
                    DataGroup deposit_group = row.GetGroup(TradiingStrategyTag.PERMISSION_ITEM);
                    if (deposit_group != null)
                    {
                        PermissionStrategy permissionStrategy = null;
                        foreach (DataRow r in deposit_group)
                        {
                            if (permissionStrategy == null)
                            {
                                permissionStrategy = new PermissionStrategy();
                                permissionStrategy.Name = r.GetString("2");
                                permissionStrategy.Limit = r.GetLong("3");
                                permissionStrategy.BuyOpen = r.GetBool("4");
                                permissionStrategy.SellClose = r.GetBool("9");
                                permissionStrategy.SellCloseToday = r.GetBool("12");
                                permissionStrategy.SellOpen = r.GetBool("5");
                                permissionStrategy.BuyClose = r.GetBool("7");
                                permissionStrategy.BuyCloseToday = r.GetBool("10");

                                // These three deposit flags are tri-state: a missing value, or one
                                // whose text is empty, leaves the property null; otherwise GetBool
                                // reads it.
                                object sellOpenDeposit=r["6"];
                                if (sellOpenDeposit == null||string.IsNullOrEmpty(sellOpenDeposit.ToString()))
                                    permissionStrategy.SellOpenDeposit = null;
                                else
                                    permissionStrategy.SellOpenDeposit = r.GetBool("6");
                            
                            
                               object buyCloseDeposit=r["8"];
                               if (buyCloseDeposit == null || string.IsNullOrEmpty(buyCloseDeposit.ToString()))
                                   permissionStrategy.BuyCloseDeposit = null;
                               else
                                   permissionStrategy.BuyCloseDeposit = r.GetBool("8");
                           
                            
                                object buyCloseTodayDeposit=r["11"];
                                if (buyCloseTodayDeposit == null || string.IsNullOrEmpty(buyCloseTodayDeposit.ToString()))
                                    permissionStrategy.BuyCloseTodayDeposit = null;
                                else
                                    permissionStrategy.BuyCloseTodayDeposit = r.GetBool("11");
                            }
                        }
                        // If the group is present but has no rows, PermissionStrategy is set to
                        // null here, overwriting any value set from an earlier row.
                        tradingStrategy.PermissionStrategy = permissionStrategy;
                    }

                    DataGroup depositGroup = row.GetGroup(TradiingStrategyTag.DEPOSIT_ITEM);
                    if (depositGroup != null)
                    {
                        // The strategy's ID and name come from the group's first row, and every
                        // row, including the first, adds one DepositRate. For example, three rows
                        // give one DepositStrategy with three rates.
                        DepositStrategy depositStrategy = null;
                        foreach (DataRow r in depositGroup)
                        {
                            long id = r.GetLong("1");

                            if (depositStrategy == null)
                            {
                                depositStrategy = new DepositStrategy();
                                depositStrategy.ID = r.GetLong("1");
                                depositStrategy.Name = r.GetString("2");
                                

                            }

                            DepositRate depositRate = new DepositRate();
                            depositRate.Seq = r.GetLong("4");
                            depositRate.Buy = r.GetLong("3");
                            depositRate.Sell = r.GetLong("5");
                            depositRate.BuyRate = r.GetBool("6");
                            depositRate.SellRate = r.GetBool("7");
                            depositRate.Type = r.GetString("8");
                            depositStrategy.AddDepositRate(depositRate);
                        }
                        tradingStrategy.DepositStrategy = depositStrategy;
                    }

                    DataGroup feeGroup = row.GetGroup(TradiingStrategyTag.FEE_ITEM);
                    if (feeGroup != null)
                    {
                        // Built the same way as the deposit strategy: the header fields come from
                        // the first row, and each row adds one FeeRate.
                        FeeStrategy feeStrategy = null;
                        foreach (DataRow r in feeGroup)
                        {
                            long id = r.GetLong("1");
                            if (feeStrategy == null)
                            {
                                feeStrategy = new FeeStrategy();
                                feeStrategy.Id = id;
                                feeStrategy.Name=r.GetString("2");
                            }

                            // Fee-rate keys differ from deposit-rate keys: here "3" is the type
                            // and "4"/"5" are the buy and sell values, while deposit rows use "8"
                            // for the type and "3"/"5" for buy and sell.
                            FeeRate feeRate = new FeeRate();
                            feeRate.Type = r.GetString("3");
                            feeRate.Buy = r.GetLong("4");
                            feeRate.Sell = r.GetLong("5");
                            feeRate.BuyRate = r.GetBool("6");
                            feeRate.SellRate = r.GetBool("7");
                            feeRate.Value = r.GetLong("8");
                            feeRate.Unit = r.GetString("9");
                            feeStrategy.AddFeeRate(feeRate);
                        }
                        tradingStrategy.FeeStrategy = feeStrategy;
                    }
                }
            }
            else
            {
                logger.Error("error: {0}", error);
            }
            return tradingStrategy;
        }
    }

    /// <summary>
    /// 交易策略编辑应答包
    /// </summary>
    public class TradingStrategyEditResponse : MessageConverter
    {

        static Logger logger = LoggerManager.GetLogger(typeof(TradingStrategyEditResponse));
        /// <summary>
        /// Returns the raw response code as an int, 0 on success; no reply rows are read.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error != 0)
            {
                logger.Error("error: {0}", error);
            }
            return error;
        }
    }

    /// <summary>
    /// 交易策略删除应答包
    /// </summary>
    public class TradingStrategyDeleteResponse : MessageConverter
    {

        static Logger logger = LoggerManager.GetLogger(typeof(TradingStrategyDeleteResponse));

        /// <summary>
        /// Same contract as the add converter: returns the strategy ID from the first row, or -1 on
        /// a non-zero code or an empty reply.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            long strategyID = -1;
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error == 0)
            {
                IEnumerator<DataRow> rows = message.GetEnumerator();
                if (rows.MoveNext())
                {
                    strategyID = rows.Current.GetLong(TradiingStrategyTag.TRADING_STRATEGY_ID);
                }
            }
            else
            {
                logger.Error("error: {0}", error);
            }
            return strategyID;
        }
    }
}
