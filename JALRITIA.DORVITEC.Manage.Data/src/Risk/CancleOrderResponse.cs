/*
 * Converts a cancel reply into a list with one ResultInfo per row, taking the order id from key
 * "1", the state from key "2" and an optional time from key "99".
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class CancleOrderResponse:MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CancleOrderResponse));
        public object Convert(Message message)
        {
            logger.Debug("撤销应答包"+message.ToString());
            // The list exists before the loop, so a reply without rows gives an empty list rather
            // than null. The header's response code is never consulted.
            List<ResultInfo> result = new List<ResultInfo>();
            foreach (DataRow row in message)
            {
                result.Add(new ResultInfo(row.GetString("1"), row.GetString("2"), row["99"] == null ? null : (DateTime?)row.GetDate("99")));
            }
            return result;
        }

        /// <summary>
        /// 撤销应答
        /// </summary>
        public class ResultInfo
        {
            public ResultInfo(string orderId, string state, DateTime? time)
            {
                OrderId = orderId;
                State = state;
                Time = time;
            }
            /// <summary>
            /// 委托编号
            /// </summary>
            public string OrderId { get; private set; }
            /// <summary>
            /// 委托状态
            /// </summary>
            public string State { get; private set; }
            /// <summary>
            /// 撤销时间
            /// </summary>
            public DateTime? Time { get; private set; }
        }
    }
}
