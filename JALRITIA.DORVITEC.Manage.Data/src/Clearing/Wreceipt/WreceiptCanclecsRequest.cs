/*
 * Builds the type "860" cancel request for the active market, writing the six arguments in order
 * as fields 1 to 6 of one row.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// 注销仓单
    /// </summary>
    public class WreceiptCanclecsRequest
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(WreceiptCanclecsRequest));
        public static Message WreceiptCancle(string wreceiptId, string goodId,
            long registerNum, long availableNum, double realNum, string remark)
        {
            Message message = Packet.CreateRequestMessage("860", RuntimeValues.ActiveMarketId);
            DataGroup group = message;
            JALRITIA.Net.FieldMap map = group.NewRow();
            // The setters are chained, and remark is written even when null or empty, unlike the
            // remark in DocmuntRequest.Docmuent.
            map.SetString("1", wreceiptId)
                .SetString("2", goodId)
                .SetLong("3", registerNum)
                .SetLong("4", availableNum)
                .SetDouble("5", realNum)
                .SetString("6", remark);
            logger.Debug(message.ToString());
            return message;
        }
    }
}
