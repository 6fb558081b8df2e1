/*
 * Builds one status-change request for a set of matched trades: each match id becomes a row in a
 * nested group, and that group, the new status and an optional remark go into a single row of a
 * request message created with RuntimeValues.ActiveMarketId.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class DeliveryStatusChangeRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryStatusChangeRequest));

        /// <summary>
        /// 交收状态变更请求
        /// </summary>
        /// <param name="status">状态号值</param>
        /// <param name="remark">备注</param>
        /// <param name="matchIds">成交编号列表</param>
        public static Message DeliveryStatusChange(long status, string remark, List<long> matchIds)
        {
            Message msg = Packet.CreateRequestMessage("874", RuntimeValues.ActiveMarketId, null, null, null,
                null);
            DataGroup dg = new DataGroup();
            // An empty list still yields an attached group with no rows; a null list throws here
            // before any message is returned.
            foreach (long id in matchIds)
            {
                dg.NewRow().SetLong("1", id);
            }

            DataRow row = msg.NewRow();
            row.SetGroup("1", dg).SetLong("2", status);
            if (!string.IsNullOrEmpty(remark))
                row.SetString("3", remark);
            logger.Debug("交收状态变更请求包:" + msg);
            return msg;
        }
    }
}
