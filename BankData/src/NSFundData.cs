/*
 * Builds one request for both deposit and withdrawal under type 72. The row holds the amount in
 * column 5, the currency in column 6 and a caller-supplied type string in column 16. A remark goes
 * to column 7 only when non-empty.
 */
namespace BankData
{
    public partial class Data
    {
        public class NSFundData
        {
            public const string NS_FUND_INOUT_MESSAGETYPE = "72";

            public static JALRITIA.Net.Message FundInOut(string marketId, long num, string curency, string type, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(NS_FUND_INOUT_MESSAGETYPE, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                Row1.SetLong("5", num).SetString("6", curency).SetString("16", type);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("7", remark);
                }
                logger.Debug("非结算会员出入金请求包:" + message.Header.ToString());
                return message;
            }
        }
    }
}
