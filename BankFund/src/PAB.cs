using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 平安银行：入金（147）、出金（148）、查询余额（149）；签约（145）、解约（146）由银行发起
    /// </summary>
    public class PAB : BaseControl
    {
        public PAB(string clientId)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.Query })
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.PABData.FundIn(marketId, amount, remark, operatorId);
                case Operate.FundOut:
                    return Data.PABData.FundOut(marketId, amount, remark, operatorId);
                default:
                    return Data.PABData.FundQuery(marketId, operatorId);
            }
        }

        protected override string Detail(Operate op, Message reply)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.PABData.Response.FundIn.Parse(reply).CodeMessage;
                case Operate.FundOut:
                    return Data.PABData.Response.FundOut.Parse(reply).CodeMessage;
                default:
                    return Balance(Data.PABData.Response.FundQuery.Parse(reply).Overage);
            }
        }
    }
}
