/*
 * Immutable snapshot of one contract's market state on an exchange: current and previous state
 * names, an optional resume time and a fuse state name, all set by the internal constructor.
 */
using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易市场状态
    /// </summary>
    public class MarketState
    {
        /// <summary>
        /// 合约ID
        /// </summary>
        public String ContractId { get; private set; }

        /// <summary>
        /// 交易所ID
        /// </summary>
        public String ExchangeId { get; private set; }

        /// <summary>
        /// 行情状态
        /// </summary>
        public String State { get; private set; }

        /// <summary>
        /// 前行情状态
        /// </summary>
        public String PreState { get; private set; }

        /// <summary>
        /// 成交量限制后续状态、恢复时间
        /// </summary>
        public DateTime? ResumeTime { get; private set; }

        /// <summary>
        /// 熔断状态名称
        /// </summary>
        public String FuseState { get; private set; }

        /// <summary>
        /// Only code in this assembly can create instances; resumeTime may be null, and the strings
        /// are stored as given without checks.
        /// </summary>
        internal MarketState(string contractId, string exchangeId, string state, string preState, DateTime? resumeTime, String fuseState)
        {
            ContractId = contractId;
            ExchangeId = exchangeId;
            State = state;
            PreState = preState;
            ResumeTime = resumeTime;
            FuseState = fuseState;
        }
    }
}
