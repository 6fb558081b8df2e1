/*
 * Builds the request that withdraws delivery applications and turns the reply into per-application
 * results. ApplyCancle packs the IDs and a reason into message type 1120 for the active market.
 * CancleResponse.Convert reads rows from the reply only when the header response code is nonzero,
 * and returns null otherwise.
 */
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// 交割申请撤销请求
    /// </summary>
    public class DeliveryApplyCancle
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryApplyCancle));

        /// <summary>
        /// 申请撤销
        /// </summary>
        /// <param name="ids">待撤销项</param>
        /// <param name="reason">撤销原因</param>
        /// <returns>请求包</returns>
        public static Message ApplyCancle(List<string> ids, string reason)
        {
            Message msg = Packet.CreateRequestMessage("1120", RuntimeValues.ActiveMarketId);
            // With a null or empty ID list no body row is added, so the reason is not sent either
            // and the message carries only its header.
            if (ids != null && ids.Count > 0)
            {
                DataGroup dataGroup = new DataGroup();
                foreach (string id in ids)
                {
                    // Each ID gets its own row in this nested group under tag 1; for example, IDs
                    // A and B give two group rows.
                    DataRow row = dataGroup.NewRow();
                    row.SetString("1", id);
                }

                DataRow list = msg.NewRow();
                list.SetGroup("1", dataGroup);
                list.SetString("2", reason);
            }

            logger.Debug("交收申报撤销请求包" + msg);
            return msg;
        }
    }

    /// <summary>
    /// 交割申请撤销应答
    /// </summary>
    public class CancleResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CancleResponse));

        /// <summary>
        /// 交割申请撤销应答
        /// </summary>
        public class CancleResult
        {
            /// <summary>
            /// 申请ID
            /// </summary>
            public string ApplyID { get; set; }
            /// <summary>
            /// 错误ID
            /// </summary>
            public int ErrorCode { get; set; }
        }


        /// <summary>
        /// 交割申请撤销应答
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug("交收申请撤销应答包" + message);
            if (message.IsEmpty)
            {
                return null;
            }

            List<CancleResult> list = null;
            // A zero response code skips parsing and returns null. A nonzero code is read as a
            // list, with each row giving an application ID (tag 1) and an error code (tag 2).
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                if (message.IsEmpty)
                {
                    return null;
                }

                list = new List<CancleResult>();
                foreach (DataRow row in message)
                {
                    CancleResult result = new CancleResult();
                    result.ApplyID = row.GetString("1");
                    result.ErrorCode = row.GetInt("2");

                    list.Add(result);
                }
            }

            return list;
        }

    }
}
