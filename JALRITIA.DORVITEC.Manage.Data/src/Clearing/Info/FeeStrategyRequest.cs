using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 交易结算信息-交易费率策略（手续费、保证金） 的 具体请求包
    /// </summary>
    public class FeeStrategyRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FeeStrategyRequest));

        /// <summary>
        /// 交易规则管理-新增交易费率策略（手续费、保证金）
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message FeeStrategyAddRequest(FeeStrategy strategy)
        {
            // A strategy without a name returns null instead of a message, because every row
            // carries the name.
            if (strategy == null || strategy.Name == null)
            {
                return null;
            }
            Message message = Packet.CreateRequestMessage(FeeStrategyRequestType.ADD, RuntimeValues.ActiveMarketId);
            // With no usable rates the message is still sent, with no rows at all.
            if (strategy.FeeRateList != null && strategy.FeeRateList.Count > 0)
            {
                foreach (FeeRate feeRate in strategy.FeeRateList)
                {
                    // Rates with no type or no buy/sell amount are skipped silently and not
                    // reported to the caller.
                    if (string.IsNullOrEmpty(feeRate.Type) || feeRate.Buy == null || feeRate.Sell == null)
                    {
                        continue;
                    }

                    DataRow row = message.NewRow();

                    // Missing buy/sell rate flags default to false. This writes into the caller's
                    // FeeRate object, so the defaults persist after the call.
                    if (feeRate.BuyRate == null)
                    {
                        feeRate.BuyRate = false;
                    }
                    if (feeRate.SellRate == null)
                    {
                        feeRate.SellRate = false;
                    }
                    // The name is repeated on every row, because the add request has no strategy
                    // id yet.
                    row.SetString(FeeStrategyTag.FEE_STRATEGY_NAME, strategy.Name); // 策略名称
                    row.SetString(FeeStrategyTag.FEE_RATE_TYPE, feeRate.Type);
                    row.SetLong(FeeStrategyTag.FEE_RATE_BUY, feeRate.Buy.Value);
                    row.SetLong(FeeStrategyTag.FEE_RATE_SELL, feeRate.Sell.Value);
                    row.SetBool(FeeStrategyTag.FEE_RATE_BUY_RATE, feeRate.BuyRate.Value);
                    row.SetBool(FeeStrategyTag.FEE_RATE_SELL_RATE, feeRate.SellRate.Value);
                    if (feeRate.Value != null)
                    {
                        row.SetLong(FeeStrategyTag.FEE_RATE_VALUE, feeRate.Value.Value);
                    }
                    // Unit is written even when it is null, unlike value, which is written only
                    // when set.
                    row.SetString(FeeStrategyTag.FEE_RATE_UNIT, feeRate.Unit);
                }
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 交易规则管理-根据费率策略ID查询具体交易费率策略（手续费、保证金）
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static Message FeeStrategyQueryByIDRequest(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(FeeStrategyRequestType.QUERY_BY_ID, RuntimeValues.ActiveMarketId);
            // A single row carries the id to look up.
            DataRow row = message.NewRow();
            // 策略的id=费率策略ID
            row.SetLong(FeeStrategyTag.FEE_STRATEGY_ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 交易规则管理-查询全部交易费率策略（手续费、保证金）
        /// </summary>
        /// <returns></returns>
        public static Message FeeStrategyQueryAllRequest()
        {
            Message message = Packet.CreateRequestMessage(FeeStrategyRequestType.QUERY_ALL, RuntimeValues.ActiveMarketId);
            // 有数据项，没有数据
            message.NewRow();
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 交易规则管理-编辑交易费率策略（手续费、保证金）
        /// </summary>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public static Message FeeStrategyEditRequest(FeeStrategy strategy)
        {
            // Unlike add, the name is optional here; each row carries the strategy id to identify
            // the target.
            if (strategy == null)
            {
                return null;
            }
            Message message = Packet.CreateRequestMessage(FeeStrategyRequestType.EDIT, RuntimeValues.ActiveMarketId);
            if (strategy.FeeRateList != null && strategy.FeeRateList.Count > 0)
            {
                foreach (FeeRate feeRate in strategy.FeeRateList)
                {
                    // Same filter as add: incomplete rates are skipped, and missing flags below
                    // are defaulted in the caller's object.
                    if (string.IsNullOrEmpty(feeRate.Type) || feeRate.Buy == null || feeRate.Sell == null)
                    {
                        continue;
                    }

                    DataRow row = message.NewRow();
                    if (feeRate.BuyRate == null)
                    {
                        feeRate.BuyRate = false;
                    }
                    if (feeRate.SellRate == null)
                    {
                        feeRate.SellRate = false;
                    }

                    // An Id left at its default of 0 is still sent as is.
                    row.SetLong(FeeStrategyTag.FEE_STRATEGY_ID, strategy.Id); // 策略ID
                    if (strategy.Name != null)
                    {
                        row.SetString(FeeStrategyTag.FEE_STRATEGY_NAME, strategy.Name); // 策略名称
                    }
                    // Value is written only when set, and unit is always written, the same as in
                    // the add request.
                    row.SetString(FeeStrategyTag.FEE_RATE_TYPE, feeRate.Type);
                    row.SetLong(FeeStrategyTag.FEE_RATE_BUY, feeRate.Buy.Value);
                    row.SetLong(FeeStrategyTag.FEE_RATE_SELL, feeRate.Sell.Value);
                    row.SetBool(FeeStrategyTag.FEE_RATE_BUY_RATE, feeRate.BuyRate.Value);
                    row.SetBool(FeeStrategyTag.FEE_RATE_SELL_RATE, feeRate.SellRate.Value);
                    if (feeRate.Value != null)
                    {
                        row.SetLong(FeeStrategyTag.FEE_RATE_VALUE, feeRate.Value.Value);
                    }
                    row.SetString(FeeStrategyTag.FEE_RATE_UNIT, feeRate.Unit);
                }
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 交易规则管理-删除交易费率策略（手续费、保证金）
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public static Message FeeStrategyDeleteRequest(long strategyID)
        {
            Message message = Packet.CreateRequestMessage(FeeStrategyRequestType.DELETE, RuntimeValues.ActiveMarketId);
            // One row carrying only the strategy id.
            DataRow row = message.NewRow();
            row.SetLong(FeeStrategyTag.FEE_STRATEGY_ID, strategyID);
            logger.Debug(message.ToString());
            return message;
        }
    }
}
