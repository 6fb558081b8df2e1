using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 江苏银行：出金（130）、入金（131）、查询余额（132）、解约（133）；签约在银行端办理
    /// </summary>
    public class JSCB : BaseControl
    {
        public JSCB(string clientId)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.Query, Operate.SignOff })
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.JSCBData.FundIn(marketId, amount, remark, operatorId);
                case Operate.FundOut:
                    return Data.JSCBData.FundOut(marketId, amount, remark, operatorId);
                case Operate.Query:
                    return Data.JSCBData.FundQuery(marketId, operatorId);
                default:
                    return Data.JSCBData.SignOff(marketId, operatorId, remark);
            }
        }

        protected override string Detail(Operate op, Message reply)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.JSCBData.Response.FundIn.Parse(reply).CodeMessage;
                case Operate.FundOut:
                    return Data.JSCBData.Response.FundOut.Parse(reply).CodeMessage;
                case Operate.Query:
                    return Balance(Data.JSCBData.Response.FundQuery.Parse(reply).Overage);
                default:
                    return Data.JSCBData.Response.SignOff.Parse(reply).CodeMessage;
            }
        }
    }
}
