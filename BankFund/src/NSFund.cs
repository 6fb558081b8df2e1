using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 基金公司自己的独立帐户：入金、出金（72，类型 1 入金 2 出金）
    /// </summary>
    public class NSFund : BaseControl
    {
        public NSFund()
            : base(null, new[] { Operate.FundIn, Operate.FundOut })
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            return Data.NSFundData.FundInOut(marketId, amount, currency, op == Operate.FundIn ? "1" : "2", remark, operatorId);
        }
    }
}
