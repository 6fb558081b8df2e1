using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 中信银行：签约（121）、解约（122）、查询余额（123）、入金（124）、出金（125）
    /// </summary>
    public class CITIC : BaseControl
    {
        public CITIC(string clientId)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.Query, Operate.SignOn, Operate.SignOff }, Operate.FundOut, Operate.Query, Operate.SignOn, Operate.SignOff)
        {
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            switch (op)
            {
                case Operate.FundIn:
                    return Data.CITICData.FundIn(marketId, amount, remark, operatorId);
                case Operate.FundOut:
                    return Data.CITICData.FundOut(marketId, amount, password, remark, operatorId);
                case Operate.Query:
                    return Data.CITICData.FundQuery(marketId, operatorId, password);
                case Operate.SignOn:
                    return Data.CITICData.SignOn(marketId, operatorId, password, remark);
                default:
                    return Data.CITICData.SignOff(marketId, operatorId, password, remark);
            }
        }

        protected override string Detail(Operate op, Message reply)
        {
            return op == Operate.Query ? Balance(reply[0].GetString(Data.CITICData.Response.FUND)) : reply[0].GetString(Data.CITICData.Response.MESSAGE);
        }
    }
}
