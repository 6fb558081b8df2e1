using BankData;
using JALRITIA.Net;
using Client = BankData.Client;
using Message = JALRITIA.Net.Message;

namespace BankFund
{
    /// <summary>
    /// 农行转账易：每次操作先取市场流水号（100），再以流水号签约、解约、入金、出金（101-104）
    /// </summary>
    public class ABC : BaseControl
    {
        private readonly string merchantId;
        private readonly string merchantName;
        private readonly string clientName;

        public ABC(string merchantId, string merchantName, string clientId, string clientName)
            : base(clientId, new[] { Operate.FundIn, Operate.FundOut, Operate.SignOn, Operate.SignOff })
        {
            this.merchantId = merchantId;
            this.merchantName = merchantName;
            this.clientName = clientName;
        }

        protected override Message Request(Operate op, long amount, string currency, string password, string remark)
        {
            return Data.ABCData.CreateGetRequestID(marketId, operatorId);
        }

        protected override Message Next(Operate op, Message reply)
        {
            if (reply.Header.GetString(Packet.MESSAGE_TYPE) != Data.ABCData.GET_REQUEST_ID_MESSAGETYPE || reply.Header.GetLong(Packet.RESPONSE_CODE) != 0 || reply.Count == 0)
            {
                return null;
            }
            string requestId = reply[0].GetString(Data.ABCData.Response.ABC_REQUEST_ID);
            switch (op)
            {
                case Operate.FundIn:
                    return Data.ABCData.FundIn(marketId, requestId, merchantId, clientId, amount, remarkTextBox.Text, clientName, operatorId);
                case Operate.FundOut:
                    return Data.ABCData.FundOut(marketId, requestId, clientId, amount, remarkTextBox.Text, clientName, merchantId, operatorId);
                case Operate.SignOn:
                    return Data.ABCData.SignOn(marketId, requestId, merchantId, clientName, merchantName, operatorId);
                default:
                    return Data.ABCData.SignOff(marketId, requestId, merchantId, clientName, merchantName, clientId, operatorId);
            }
        }

        protected override string Detail(Operate op, Message reply)
        {
            return reply[0].GetString(Data.ABCData.Response.ABC_OPERATE_INFO);
        }

        protected override string SignedClientId(Message reply)
        {
            return reply.Count > 0 ? reply[0].GetString(Data.ABCData.Response.ABC_CUST_ID) : clientId;
        }
    }
}
