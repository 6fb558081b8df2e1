using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 农信银Ⅱ代（银商通）：签约（116）、解约（117）、出金（118）、入金（119）、查询余额（120），都要交易密码
    /// </summary>
    public class ABCYst : BaseControl
    {
        public ABCYst(string clientId)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.Query, Operate.SignOn, Operate.SignOff }, Operate.FundIn, Operate.FundOut, Operate.Query, Operate.SignOn, Operate.SignOff)
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.ABCYstData.FundIn(marketId, amount, password, remark, operatorId);
                case Operate.FundOut:
                    return Data.ABCYstData.FundOut(marketId, amount, password, remark, operatorId);
                case Operate.Query:
                    return Data.ABCYstData.FundQuery(marketId, operatorId, password);
                case Operate.SignOn:
                    return Data.ABCYstData.SignOn(marketId, operatorId, password, remark);
                default:
                    return Data.ABCYstData.SignOff(marketId, operatorId, password, remark);
            }
        }

        protected override string Detail(Operate op, Message reply)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.ABCYstData.Response.FundIn.Parse(reply).CodeMessage;
                case Operate.FundOut:
                    return Data.ABCYstData.Response.FundOut.Parse(reply).CodeMessage;
                case Operate.Query:
                    return Balance(Data.ABCYstData.Response.FundQuery.Parse(reply).Overage);
                case Operate.SignOn:
                    return Data.ABCYstData.Response.SignOn.Parse(reply).CodeMessage;
                default:
                    return Data.ABCYstData.Response.SignOff.Parse(reply).CodeMessage;
            }
        }
    }
}
