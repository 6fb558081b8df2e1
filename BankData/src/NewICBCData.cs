/*
 * Builds deposit (type 105) and withdrawal (type 106) requests with the same row: amount in column
 * 1, currency in column 2, and a remark in column 3 only when non-empty. Only the message type in
 * the header separates the two operations.
 */
namespace BankData
{
    public partial class Data
    {
        public class NewICBCData
        {
            public const string NEW_ICBC_FUND_IN_MESSAGETYPE = "105";
            public const string NEW_ICBC_FUND_OUT_MESSAGETYPE = "106";

            public static JALRITIA.Net.Message FundIn(string marketId, long num, string curency, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(NEW_ICBC_FUND_IN_MESSAGETYPE, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // The currency is written even when null or empty; only the remark is optional.
                Row1.SetLong("1", num).SetString("2", curency);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("3", remark);
                }
                logger.Debug("新工行入金请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message FundOut(string marketId, long num, string curency, string remark, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(NEW_ICBC_FUND_OUT_MESSAGETYPE, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                Row1.SetLong("1", num).SetString("2", curency);
                if (!string.IsNullOrEmpty(remark))
                {
                    Row1.SetString("3", remark);
                }
                logger.Debug("新工行出金请求包:" + message.Header.ToString());
                return message;
            }
        }
    }
}
