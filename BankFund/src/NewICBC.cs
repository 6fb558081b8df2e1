using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 工银新版天易通：入金（105）、出金（106）
    /// </summary>
    public class NewICBC : BaseControl
    {
        public NewICBC()
            : base(null, new[] { Operate.FundIn, Operate.FundOut })
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            return op == Operate.FundIn ? Data.NewICBCData.FundIn(marketId, amount, currency, remark, operatorId)
                : Data.NewICBCData.FundOut(marketId, amount, currency, remark, operatorId);
        }
    }
}
