/*
 * Builds the add, edit, query and delete request messages for deposit strategies. Add and Edit
 * share one builder that writes a row per rate entry, repeating the strategy fields on each row.
 * Query and Delete send at most one row keyed by strategy ID. Every message is logged before it is
 * returned.
 */
using System;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    /// <summary>
    /// 客户端向服务器发送的请求报文
    /// </summary>
    public class DepositStrategyRequest
    {
        /// <summary>
        /// 报文的TYPE校验码
        /// </summary>
        private static Message GetDepositStrategyMessage(DepositStrategy strategy, string messageType)
        {
            // A null strategy yields a null message, so callers of Add and Edit must check the
            // result before sending it.
            if (strategy == null)
            {
                return null;
            }
            Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId);

            // A strategy with no rates produces a message with no rows at all, not even the
            // strategy name.
            if (strategy.DepositRateList != null && strategy.DepositRateList.Count > 0)
            {
                foreach (DepositRate rate in strategy.DepositRateList)
                {
                    DataRow row = message.NewRow();
                    // Type 375 is the add code used by Add, so rows for a new strategy carry no
                    // ID, while the rows Edit builds with 377 include it.
                    if (!messageType.Equals("375"))
                    {
                        row.SetLong(DepositStrategyTag.DEPOSIT_STRATEGY_ID, strategy.ID);
                    }
                    row.SetString(DepositStrategyTag.DEPOSIT_STRATEGY_NAME, strategy.Name);
                    // Buy, Seq and Sell are read through .Value, so each rate needs all three set;
                    // BuyRate, SellRate and Type are written as they are.
                    row.SetLong(DepositStrategyTag.DEPOSIT_RATE_BUY, rate.Buy.Value);
                    row.SetLong(DepositStrategyTag.DEPOSIT_RATE_SEQ, rate.Seq.Value);
                    row.SetLong(DepositStrategyTag.DEPOSIT_RATE_SELL, rate.Sell.Value);
                    row.SetBool(DepositStrategyTag.DEPOSIT_BUY_RATE, rate.BuyRate);
                    row.SetBool(DepositStrategyTag.DEPOSIT_SELL_RATE, rate.SellRate);
                    row.SetString(DepositStrategyTag.DEPOSIT_RATE_TYPE, rate.Type);
                }
            }
          
            logger.Debug(message.ToString());
            return message;
        }
        /// <summary>
        /// 添加保证金策略的请求报文码
        /// </summary>
        public static Message Add(DepositStrategy strategy)
        {
            return GetDepositStrategyMessage(strategy, "375");
        }

        /// <summary>
        /// 查询保证金策略的请求报文码
        /// </summary>
        public static Message Query(string strategyID)
        {
            Message message = Packet.CreateRequestMessage(TradingTagInfo.DepositStrategyRequestType.QUERY, RuntimeValues.ActiveMarketId);
            // A null or empty ID sends a message with no rows.
            if (!string.IsNullOrEmpty(strategyID))
            {
                message.NewRow().SetString(DepositStrategyTag.DEPOSIT_STRATEGY_ID, strategyID);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 编辑保证金策略的请求的报文码
        /// </summary>
        public static Message Edit(DepositStrategy strategy)
        {
            return GetDepositStrategyMessage(strategy, "377");
        }

        /// <summary>
        /// 删除保证金策略的请求的报文码
        /// </summary>
        public static Message Delete(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(TradingTagInfo.DepositStrategyRequestType.DELETE, RuntimeValues.ActiveMarketId);
            // Delete always sends exactly one row holding the numeric strategy ID.
            message.NewRow().SetLong(DepositStrategyTag.DEPOSIT_STRATEGY_ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }

        static Logger logger = LoggerManager.GetLogger(typeof(DepositStrategy));
    }
}
