using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 兴业银行：入金（152）、出金（153）、查询余额（154）；签约（150）、解约（151）由银行发起
    /// </summary>
    public class CIB : BaseControl
    {
        public CIB(string clientId)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.Query })
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.CIBData.FundIn(marketId, amount, remark, operatorId);
                case Operate.FundOut:
                    return Data.CIBData.FundOut(marketId, amount, remark, operatorId);
                default:
                    return Data.CIBData.FundQuery(marketId, operatorId);
            }
        }

        protected override string Detail(Operate op, Message reply)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.CIBData.Response.FundIn.Parse(reply).CodeMessage;
                case Operate.FundOut:
                    return Data.CIBData.Response.FundOut.Parse(reply).CodeMessage;
                default:
                    return Balance(Data.CIBData.Response.FundQuery.Parse(reply).Overage);
            }
        }
    }
}
