/*
 * Builds a withdrawal request under type 112 with the same row layout as NewICBCData.FundOut:
 * amount in column 1, currency in column 2, optional remark in column 3. Only the message type
 * differs.
 */
namespace BankData
{
    public partial class Data
    {
        public class OldICBCData
        {
            public const string OLD_ICBC_FUND_OUT_MESSAGETYPE = "112";

            public static JALRITIA.Net.Message FundOut(string marketId, long num, string curency, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(OLD_ICBC_FUND_OUT_MESSAGETYPE, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                Row1.SetLong("1", num).SetString("2", curency);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("3", remark);
                }
                logger.Debug("老工行出金请求包:" + message.Header.ToString());
                return message;
            }
        }
    }
}
