/*
 * Builds the type "875" request messages for the active market. One builder carries the full set
 * of fields; the other carries only the match id. Both put their fields on a single body row, log
 * the finished message and return it without sending it.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class EndDeliveryRequest
    {
        static Logger logger = LoggerManager.GetLogger(typeof(EndDeliveryRequest));
       /// <param name="matchId">匹配单ID</param>
       /// <param name="buyPay">实际交货金额</param>
       /// <param name="no">NO</param>
       /// <param name="remark">备注</param>
        public static Message DeliveryEnd(long matchId,double  buyPay, string no ,long delayFee  ,long taxFee ,long qualityFee, string remark)
        {
            //请求包头
            Message message = Packet.CreateRequestMessage("875", RuntimeValues.ActiveMarketId);
            //body
            DataRow dataRow = message.NewRow();
            // Tags 1, 2, 4, 5 and 6 are always written, so a zero fee still goes out as 0; only
            // the two strings below are optional.
            dataRow.SetLong("1", matchId).SetDouble("2", buyPay)
                .SetLong("4", delayFee).SetLong("5", taxFee)
                .SetLong("6", qualityFee);
            // A null or empty remark leaves tag 7 out of the row entirely, rather than sending an
            // empty string.
            if (!string.IsNullOrEmpty(remark))
            {
                dataRow.SetString("7", remark);
            }
            if (!string.IsNullOrEmpty(no))
            {
                dataRow.SetString("3", no);
            }

                 logger.Debug("交收了结请求包:"+message.ToString());
            return message;
        }

        public static Message DeliveryEndImport(long matchId)
        {
            //请求包头
            Message message = Packet.CreateRequestMessage("875", RuntimeValues.ActiveMarketId);
            //body
            DataRow dataRow = message.NewRow();
            // Uses the same message type as DeliveryEnd, but only tag 1 is set, so every other
            // field is absent from the row.
            dataRow.SetLong("1", matchId);

            logger.Debug("交收了结请求包(导入交收了结):" + message.ToString());
            return message;
        }

    }
}
