using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 工银旧版天易通：只有出金（112）
    /// </summary>
    public class OldICBC : BaseControl
    {
        public OldICBC()
            : base(null, new[] { Operate.FundOut })
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            return Data.OldICBCData.FundOut(marketId, amount, currency, remark, operatorId);
        }
    }
}
