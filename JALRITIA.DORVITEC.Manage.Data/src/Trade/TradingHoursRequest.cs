/*
 * Builds the request messages for the active market's trading hour strategies: add, list all,
 * fetch one by ID, edit and delete. A strategy is sent as one row per TradingHour, and each row
 * repeats the strategy name and, for edits, the ID. Add and edit return null when the input cannot
 * form any row; the other builders always return a message. The converters in TradingHoursResponse
 * read the same TradingHoursTag constants back.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// 报文类型
    /// </summary>
    public class TradingHoursRequestType
    {
        /// <summary>
        /// 增加交易时间策略
        /// </summary>
        public const string TradingHoursAdd = "355";
        /// <summary>
        /// 查询所有交易时间策略
        /// </summary>
        public const string TradingHoursQueryAll = "356";
        /// <summary>
        /// 根据StrategyID查询交易时间策略
        /// </summary>
        public const string TradingHoursQueryByID = "357";
        /// <summary>
        /// 编辑交易时间策略
        /// </summary>
        public const string TradingHoursEdit = "358";
        /// <summary>
        /// 删除交易时间策略
        /// </summary>
        public const string TradingHoursDelete = "359";
    }

    /// <summary>
    /// 交易时间策略Request
    /// </summary>
    public class TradingHoursRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingHoursRequest));  

        /// <summary>
        /// 增加交易时间策略
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message TradingHoursAdd(TradingHourStrategy strategy)
        {
            // A name and at least one trading hour are required. No ID tag is written; the
            // converter for the add reply reads the ID from the returned rows.
            if (strategy == null || string.IsNullOrEmpty(strategy.Name) || strategy.TradingHours == null || strategy.TradingHours.Count == 0)
                return null;

            Message message = Packet.CreateRequestMessage(TradingHoursRequestType.TradingHoursAdd, RuntimeValues.ActiveMarketId, null, null, null, null);

            // Example: a strategy with two trading hours produces two rows, both with the same
            // name and each with its own begin time, end time and status.
            foreach (TradingHour tradingHour in strategy.TradingHours)
            {
                DataRow dataRow = message.NewRow();

                dataRow.SetString(TradingHoursTag.TRADING_HOURS_NAME, strategy.Name);
                dataRow.SetString(TradingHoursTag.TIME_BEGIN, tradingHour.StartTime);
                dataRow.SetString(TradingHoursTag.TIME_END, tradingHour.EndTime);
                dataRow.SetString(TradingHoursTag.STATUS, tradingHour.Status);
            }
            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 查询所有交易时间策略
        /// </summary>
        /// <returns></returns>
        public static Message TradingHoursQueryAll()
        {
            // No rows are added, so the request carries no filter at all.
            Message message = Packet.CreateRequestMessage(TradingHoursRequestType.TradingHoursQueryAll, RuntimeValues.ActiveMarketId, null, null, null, null);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 根据交易时间策略ID查询交易时间策略
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static Message TradingHoursQueryByID(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(TradingHoursRequestType.TradingHoursQueryByID, RuntimeValues.ActiveMarketId, null, null, null, null);

            // The ID is the only field of a single row; strategyID is not range-checked, so 0 or a
            // negative value is sent as is.
            DataRow dataRow = message.NewRow();

            dataRow.SetLong(TradingHoursTag.TRADING_HOURS_ID, strategyID);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 编辑交易时间策略
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message TradingHoursEdit(TradingHourStrategy strategy)
        {
            // A null TradingHours list would throw in the loop below, and an empty list would send a
            // message with no rows, so the ID would never reach the server; null is returned instead.
            if (strategy == null || strategy.ID == null || strategy.TradingHours == null || strategy.TradingHours.Count == 0)
                return null;

            // Name is not required here, unlike in TradingHoursAdd; each row gets strategy.Name
            // whatever it holds.
            Message message = Packet.CreateRequestMessage(TradingHoursRequestType.TradingHoursEdit, RuntimeValues.ActiveMarketId, null, null, null, null);

            foreach (TradingHour tradingHour in strategy.TradingHours)
            {
                DataRow dataRow = message.NewRow();
                // The ID is repeated on every row, so each row on its own names the strategy it
                // belongs to.
                dataRow.SetLong(TradingHoursTag.TRADING_HOURS_ID, (long)strategy.ID);
                dataRow.SetString(TradingHoursTag.TRADING_HOURS_NAME, strategy.Name);
                dataRow.SetString(TradingHoursTag.TIME_BEGIN, tradingHour.StartTime);
                dataRow.SetString(TradingHoursTag.TIME_END, tradingHour.EndTime);
                dataRow.SetString(TradingHoursTag.STATUS, tradingHour.Status);
            }
            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 删除交易时间策略
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static Message TradingHoursDelete(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(TradingHoursRequestType.TradingHoursDelete, RuntimeValues.ActiveMarketId, null, null, null, null);

            // One row with only the ID; the reply is read by TradingHoursDeleteResponse, which
            // returns just the header code.
            DataRow dataRow = message.NewRow();

            dataRow.SetLong(TradingHoursTag.TRADING_HOURS_ID, strategyID);
            logger.Debug(message.ToString());

            return message;
        }
    }
}
