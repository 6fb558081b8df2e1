using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 交易规则管理-新增交易费率策略（手续费、保证金） 应答包
    /// </summary>
    public class FeeStrategyAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FeeStrategyAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Header tag "749" is the result code and is returned as is, so the caller decides
            // what a non-zero code means.
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }

    /// <summary>
    /// 交易规则管理-根据费率策略ID查询具体交易费率策略（手续费、保证金） 应答包
    /// </summary>
    public class FeeStrategyQueryByIDResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FeeStrategyQueryByIDResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Rows are parsed only when the result code is 0; any other code returns null.
            int reason = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (reason == 0)
            {
                FeeStrategy feeStrategy = null;
                foreach (DataRow row in message) // 遍历每个数据项 与 每条数据
                {
                    // The id and name come from the first row only; later rows add only their
                    // rates. A success reply with no rows returns null.
                    if (feeStrategy == null)
                    {
                        feeStrategy = new FeeStrategy();
                        feeStrategy.Id = row.GetLong(FeeStrategyTag.FEE_STRATEGY_ID);
                        feeStrategy.Name = row.GetString(FeeStrategyTag.FEE_STRATEGY_NAME);
                    }
                    FeeRate feeRate = new FeeRate();
                    feeRate.Type = row.GetString(FeeStrategyTag.FEE_RATE_TYPE);
                    // GetLong and GetBool are assigned to nullable properties, so an absent tag
                    // does not show up as null here.
                    feeRate.Buy = row.GetLong(FeeStrategyTag.FEE_RATE_BUY);
                    feeRate.Sell = row.GetLong(FeeStrategyTag.FEE_RATE_SELL);
                    feeRate.BuyRate = row.GetBool(FeeStrategyTag.FEE_RATE_BUY_RATE);
                    feeRate.SellRate = row.GetBool(FeeStrategyTag.FEE_RATE_SELL_RATE);
                    feeRate.Value = row.GetLong(FeeStrategyTag.FEE_RATE_VALUE);
                    feeRate.Unit = row.GetString(FeeStrategyTag.FEE_RATE_UNIT);

                    feeStrategy.AddFeeRate(feeRate);
                }
                return feeStrategy;
            }

            return null;
        }
    }

    /// <summary>
    /// 交易规则管理-查询全部交易费率策略（手续费、保证金） 应答包
    /// </summary>
    public class FeeStrategyQueryAlResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FeeStrategyQueryAlResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int reason = message.Header.GetInt(Packet.RESPONSE_CODE);

            // A non-zero result code returns null. On success the result is a list, which is empty
            // when there are no rows.
            if (reason == 0)
            {
                Dictionary<long, FeeStrategy> dict = new Dictionary<long, FeeStrategy>();

                foreach (DataRow dataRow in message)
                {
                    long id = dataRow.GetLong(FeeStrategyTag.FEE_STRATEGY_ID);
                    // Rows repeat per fee rate, so rows are collapsed by strategy id; the first
                    // row seen for an id supplies the name, and rates are not collected.
                    if (!dict.ContainsKey(id))
                    {
                        FeeStrategy temp = new FeeStrategy();
                        temp.Id = id;
                        temp.Name = dataRow.GetString(FeeStrategyTag.FEE_STRATEGY_NAME);
                        dict.Add(temp.Id, temp);
                    }
                }

                List<FeeStrategy> list = new List<FeeStrategy>();
                list.AddRange(dict.Values);
                // The list order follows the dictionary's enumeration, which is not guaranteed to
                // match the reply's row order.
                return list;
            }
            return null;
        }
    }
}
