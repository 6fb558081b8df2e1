/*
 * Turns the replies to the trading hour strategy requests into objects. GetTradingHourStrategy
 * rebuilds a single strategy from all rows of a reply. It is shared by the add, edit and by-ID
 * query converters, which only log and delegate to it. The list-all converter builds one
 * ID-and-name strategy per row, and the delete converter returns the header code. Each parser
 * reads rows only when the header response code is 0 and logs an error otherwise.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// 新增交易时间策略Response
    /// </summary>
    public class TradingHoursAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingHoursAddResponse));
        
        /// <summary>
        /// 解析交易时间策略的消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static TradingHourStrategy GetTradingHourStrategy(JALRITIA.Net.Message message)
        {
            // The strategy is created on the first row, which alone supplies ID and Name; every
            // row, the first included, then adds one TradingHour. Example: three rows give one
            // strategy with three trading hours and the ID of row 0, whatever IDs the later rows
            // carry.
            int code;
            TradingHourStrategy strategy = null;

            // A nonzero code and a success reply with no rows both return null, so the result
            // alone does not tell them apart; only the first case is logged.
            if ((code = message.Header.GetInt(DataTag.ResponseCode)) == 0)
            {
                foreach (DataRow dataRow in message)
                {
                    if (strategy == null)
                    {
                        strategy = new TradingHourStrategy();
                        strategy.ID = dataRow.GetLong(TradingHoursTag.TRADING_HOURS_ID);
                        strategy.Name = dataRow.GetString(TradingHoursTag.TRADING_HOURS_NAME);
                    }

                    TradingHour tradingHour = new TradingHour();
                    tradingHour.StartTime = dataRow.GetString(TradingHoursTag.TIME_BEGIN);
                    tradingHour.EndTime = dataRow.GetString(TradingHoursTag.TIME_END);
                    tradingHour.Status = dataRow.GetString(TradingHoursTag.STATUS);
                    // Hours are passed to AddTradingHour in row order.
                    strategy.AddTradingHour(tradingHour);
                }
            }
            else
            {
                logger.Error("error: {0}", code);
            }

            return strategy;
        }

        /// <summary>
        /// 将返回消息转化为对象
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());

            return GetTradingHourStrategy(message);
        }
    }

    /// <summary>
    /// 更新交易时间策略Response
    /// </summary>
    public class TradingHoursEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingHoursEditResponse));

        /// <summary>
        /// 将返回消息转化为对象
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // The edit reply is parsed exactly like the add reply, so a change to
            // GetTradingHourStrategy changes both results.
            return TradingHoursAddResponse.GetTradingHourStrategy(message);
        }
    }

    /// <summary>
    /// 查询交易时间策略Response
    /// </summary>
    public class TradingHoursQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingHoursQueryResponse));

        /// <summary>
        /// 将返回消息转化为对象
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // The by-ID query reply also goes through the shared parser, giving a full strategy
            // with its trading hours.
            return TradingHoursAddResponse.GetTradingHourStrategy(message);
        }
    }

    /// <summary>
    /// 查询所有交易时间策略Response
    /// </summary>
    public class TradingHoursQueryAllResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingHoursQueryAllResponse));

        /// <summary>
        /// 将返回消息转化为对象
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());

            int code;

            List<TradingHourStrategy> tradingHourStrategies = null;

            // Unlike the single-strategy parser, a success with no rows gives an empty list, and a
            // failure gives null.
            if ((code = message.Header.GetInt(DataTag.ResponseCode)) == 0)
            {
                tradingHourStrategies = new List<TradingHourStrategy>();

                foreach (DataRow dataRow in message)
                {
                    // Only ID and Name are read, so the strategies in this list have no trading
                    // hours; fetching one by ID gives the full set.
                    TradingHourStrategy strategy = new TradingHourStrategy();
                    strategy.ID = dataRow.GetLong(TradingHoursTag.TRADING_HOURS_ID);
                    strategy.Name = dataRow.GetString(TradingHoursTag.TRADING_HOURS_NAME);
                    tradingHourStrategies.Add(strategy);
                }
            }
            else
            {
                logger.Error("查询所有交易时间策略失败 code: {0}", code);
            }

            return tradingHourStrategies;
        }
    }

    /// <summary>
    /// 删除交易时间策略Response
    /// </summary>
    public class TradingHoursDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TradingHoursDeleteResponse));

        /// <summary>
        /// 将返回消息转化为对象
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(DataTag.ResponseCode);

            if (code != 0)
            {
                logger.Error("删除交易时间策略失败 code: {0}", code);
            }

            // The code is returned as a boxed int for any value, so the caller decides what a
            // nonzero code means.
            return code;
        }
    }
}
