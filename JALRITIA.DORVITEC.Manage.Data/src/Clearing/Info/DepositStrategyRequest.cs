/*
 * Builds request messages to add, query all, query by id, edit and delete deposit strategies, and
 * converts each reply back into objects or result codes. A strategy is sent as one row per
 * DepositRate, with every row repeating the strategy's name (and its ID on edit). Field keys come
 * from DepositStrategyTag and message types from DepositStrategyRequestType. The query-by-id reply
 * is folded into one DepositStrategy whose rates follow row order, and the query-all reply becomes
 * one strategy per distinct ID, without rates. The add, edit and delete converters reduce the
 * reply to an ID or to the header response code.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Each key is used both when request rows are written and when reply rows are read, so the two
    /// sides stay in step only while both use these same constants.
    /// </summary>
    public class DepositStrategyTag
    {
        public const string ID = "1";
        public const string NAME = "2";
        public const string SEQ = "3";
        public const string BUY = "4";
        public const string BUY_RATE = "5";
        public const string SELL = "6";
        public const string SELL_RATE = "7";
        public const string TYPE = "8";
    }

    /// <summary>
    /// Message type codes passed to Packet.CreateRequestMessage; each of the five builders below
    /// uses exactly one of them.
    /// </summary>
    public class DepositStrategyRequestType
    {
        /// <summary>
        /// 新增存息策略
        /// </summary>
        public const string ADD = "465";
        /// <summary>
        /// 查询存息策略
        /// </summary>
        public const string QUERY_ALL = "466";
        /// <summary>
        /// 通过ID查询存息策略
        /// </summary>
        public const string QUERY_BY_ID = "467";
        /// <summary>
        /// 编辑存息策略
        /// </summary>
        public const string EDIT = "468";
        /// <summary>
        /// 删除存息策略
        /// </summary>
        public const string DELETE = "469";
    }

    public class DepositStrategyRequest
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyRequest));
        /// <summary>
        /// 新增存息策略
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message DepositStrategyAddRequest(DepositStrategy strategy)
        {
            if (strategy == null || strategy.Name == null)
            {
                return null;
            }
            // 创建请求
            Message message = Packet.CreateRequestMessage(DepositStrategyRequestType.ADD, RuntimeValues.ActiveMarketId);
            if (strategy.DepositRateList != null && strategy.DepositRateList.Count > 0)
            {
                foreach (var rate in strategy.DepositRateList)
                {
                    DataRow row = message.NewRow();
                    row.SetString(DepositStrategyTag.NAME, strategy.Name);
                    // Buy, Seq and Sell are nullable, and .Value throws InvalidOperationException
                    // if any of them is null, so every rate needs all three set before this call.
                    row.SetLong(DepositStrategyTag.BUY, rate.Buy.Value);
                    row.SetLong(DepositStrategyTag.SEQ, rate.Seq.Value);
                    row.SetLong(DepositStrategyTag.SELL, rate.Sell.Value);
                    row.SetBool(DepositStrategyTag.BUY_RATE, rate.BuyRate);
                    row.SetBool(DepositStrategyTag.SELL_RATE, rate.SellRate);
                    row.SetString(DepositStrategyTag.TYPE, rate.Type);
                }
            }

            logger.Debug(message.ToString());

            return message;
        }
        /// <summary>
        /// 通过ID查询存息策略
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static Message DepositStrategyQueryByIDRequest(long strategyID)
        {
            // 创建请求
            Message message = Packet.CreateRequestMessage(DepositStrategyRequestType.QUERY_BY_ID, RuntimeValues.ActiveMarketId);
            // The request holds a single row that carries only the ID.
            DataRow row = message.NewRow();
            row.SetLong(DepositStrategyTag.ID, strategyID);

            logger.Debug(message.ToString());

            return message;
        }
        /// <summary>
        /// 查询存息策略
        /// </summary>
        /// <returns></returns>
        public static Message DepositStrategyQueryAllRequest()
        {
            // 创建请求
            Message message = Packet.CreateRequestMessage(DepositStrategyRequestType.QUERY_ALL, RuntimeValues.ActiveMarketId);

            // The query-all request carries no rows, only what CreateRequestMessage was given.
            logger.Debug(message.ToString());

            return message;
        }
        /// <summary>
        /// 编辑存息策略
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message DepositStrategyEditRequest(DepositStrategy strategy)
        {
            // Only a null strategy is rejected here; unlike the add request, a null Name is not
            // checked before rows are built.
            if (strategy == null)
            {
                return null;
            }
            // 创建请求
            Message message = Packet.CreateRequestMessage(DepositStrategyRequestType.EDIT, RuntimeValues.ActiveMarketId);
            if (strategy.DepositRateList != null && strategy.DepositRateList.Count > 0)
            {
                foreach (var rate in strategy.DepositRateList)
                {
                    DataRow row = message.NewRow();
                    // Each row repeats the strategy ID and name alongside one rate. As in the add
                    // request, Buy, Seq and Sell must all be non-null or .Value throws.
                    row.SetLong(DepositStrategyTag.ID, strategy.ID);
                    row.SetString(DepositStrategyTag.NAME, strategy.Name);
                    row.SetLong(DepositStrategyTag.BUY, rate.Buy.Value);
                    row.SetLong(DepositStrategyTag.SEQ, rate.Seq.Value);
                    row.SetLong(DepositStrategyTag.SELL, rate.Sell.Value);
                    row.SetBool(DepositStrategyTag.BUY_RATE, rate.BuyRate);
                    row.SetBool(DepositStrategyTag.SELL_RATE, rate.SellRate);
                    row.SetString(DepositStrategyTag.TYPE, rate.Type);
                }
            }

            logger.Debug(message.ToString());

            return message;
        }
        /// <summary>
        /// 删除存息策略
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static Message DepositStrategyDeleteRequest(long strategyID)
        {
            // 创建请求
            Message message = Packet.CreateRequestMessage(DepositStrategyRequestType.DELETE, RuntimeValues.ActiveMarketId);
            // The delete request has the same one-row, ID-only shape as the query-by-id request;
            // only the message type differs.
            DataRow row = message.NewRow();
            row.SetLong(DepositStrategyTag.ID, strategyID);

            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// 新增存息策略
    /// </summary>
    public class DepositStrategyAddResponse : MessageConverter
    {   
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyAddResponse));
        /// <summary>
        /// Starts from -1 and, only when the header response code is 0, takes the ID field of each
        /// row in turn, so the last row's ID wins. A success reply with no rows, or any non-zero
        /// code, returns -1. The long is returned boxed as object.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            long result = -1;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                foreach (DataRow row in message)
                {
                    result = row.GetLong(DepositStrategyTag.ID);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 通过ID查询存息策略
    /// </summary>
    public class DepositStrategyQueryResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyQueryResponse));
        /// <summary>
        /// Returns null when the response code is non-zero. It also returns null when the code is 0
        /// but the reply has no rows, because the strategy is created only on the first row. The ID
        /// and name come from the first row alone, and every row, including the first, adds one
        /// DepositRate in row order.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                DepositStrategy strategy = null;
                foreach (DataRow row in message)
                {
                    if (strategy == null)
                    {
                        strategy = new DepositStrategy();
                        strategy.ID = row.GetLong(DepositStrategyTag.ID);
                        strategy.Name = row.GetString(DepositStrategyTag.NAME);
                    }
                    DepositRate rate = new DepositRate();
                    rate.Seq = row.GetLong(DepositStrategyTag.SEQ);
                    rate.Buy = row.GetLong(DepositStrategyTag.BUY);
                    rate.Sell = row.GetLong(DepositStrategyTag.SELL);
                    rate.BuyRate = row.GetBool(DepositStrategyTag.BUY_RATE);
                    rate.SellRate = row.GetBool(DepositStrategyTag.SELL_RATE);
                    rate.Type = row.GetString(DepositStrategyTag.TYPE);
                    strategy.AddDepositRate(rate);
                }
                return strategy;
            }
            return null;
        }
    }

    /// <summary>
    /// 查询存息策略
    /// </summary>
    public class DepositStrategyQueryAllResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyQueryAllResponse));
        /// <summary>
        /// Keeps one strategy per distinct ID, named from the first row seen with that ID; later
        /// rows with the same ID are skipped. Rates are not read, so each returned strategy's
        /// DepositRateList stays null. For rows with IDs 5, 5, 7 the result holds two strategies. A
        /// non-zero code returns null, and code 0 with no rows returns an empty list.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                Dictionary<long, DepositStrategy> dict = new Dictionary<long, DepositStrategy>();
                foreach (DataRow row in message)
                {
                    long id = row.GetLong(DepositStrategyTag.ID);
                    if (!dict.ContainsKey(id))
                    {
                        DepositStrategy strategy = new DepositStrategy();
                        strategy.ID = id;
                        strategy.Name = row.GetString(DepositStrategyTag.NAME);
                        dict.Add(strategy.ID, strategy);
                    }
                }
                List<DepositStrategy> strategyList = new List<DepositStrategy>();
                // The list follows the order of dict.Values, which Dictionary does not promise
                // will match row order.
                strategyList.AddRange(dict.Values);
                return strategyList;
            }
            return null;
        }
    }

    /// <summary>
    /// 编辑存息策略
    /// </summary>
    public class DepositStrategyEditResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyEditResponse));
        /// <summary>
        /// Returns the header response code as a boxed int without reading any rows; 0 is the value
        /// the other converters here treat as success.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }

    /// <summary>
    /// 删除存息策略
    /// </summary>
    public class DepositStrategyDeleteResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager.GetLogger(typeof(DepositStrategyDeleteResponse));
        /// <summary>
        /// Like the edit converter, this returns only the boxed header response code.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }

    public class DepositStrategy
    {
        /// <summary>
        /// Stays null until the first AddDepositRate call, so readers of DepositRateList must allow
        /// for null; the request builders check for both null and empty.
        /// </summary>
        private List<DepositRate> depositRateList = null;
        public long ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Returns the field itself rather than a copy, so callers that change the list change the
        /// strategy's rates.
        /// </summary>
        public List<DepositRate> DepositRateList { get { return depositRateList; } }
        public void AddDepositRate(DepositRate rate) {
            if (depositRateList == null)
            {
                depositRateList = new List<DepositRate>();
            }
            depositRateList.Add(rate);
        }
    }
    
    /// <summary>
    /// Holds one entry in a strategy's rates. Seq, Buy and Sell are nullable here but must be
    /// non-null when the object is passed to the add or edit request builders.
    /// </summary>
    public class DepositRate
    {
        /// <summary>
        /// 天数序号
        /// </summary>
        public long? Seq { get; set; }
        /// <summary>
        /// 买方收息天数
        /// </summary>
        public long? Buy { get; set; }
        /// <summary>
        /// 卖方收息天数
        /// </summary>
        public long? Sell { get; set; }
        /// <summary>
        /// 是否扩大买方收息倍数
        /// </summary>
        public bool BuyRate { get; set; }
        /// <summary>
        /// 是否扩大卖方收息倍数
        /// </summary>
        public bool SellRate { get; set; }
        /// <summary>
        /// 扩大倍数：买方
        /// </summary>
        public string Type { get; set; }
    }
}
