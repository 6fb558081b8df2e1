/*
 * Read-only record of the deposit change sequence number for one contract on one exchange.
 */
namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易所持仓保证金修改序号
    /// </summary>
    public class DepositChangeSeq
    {
        /// <summary>
        /// 交易所Id
        /// </summary>
        public string ExchangeId { get; private set; }
        /// <summary>
        /// 品种Id
        /// </summary>
        public string ContractId { get; private set; }
        /// <summary>
        /// 保证金修改序号
        /// </summary>
        public int Seq { get; private set; }

        /// <summary>
        /// Internal, so only this assembly creates instances; the values are stored without checks
        /// and can't change afterwards.
        /// </summary>
        internal DepositChangeSeq(string exchangeId, string contractId, int seq)
        {
            ExchangeId = exchangeId;
            ContractId = contractId;
            Seq = seq;
        }
    }
}
