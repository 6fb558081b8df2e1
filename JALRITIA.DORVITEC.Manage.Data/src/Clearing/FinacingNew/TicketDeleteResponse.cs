/*
 * Converts a delete response into per-row results holding the bill id from "27" and the error code
 * from "1".
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 票据融资删除响应
    /// </summary>
    public class TicketDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int ret = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<Result> list = null;
            // A zero header response code returns null. Only a non-zero code builds the list, so
            // callers get row details just when the code is non-zero.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                list = new List<Result>();
                foreach (DataRow dataRow in message)
                {
                    list.Add(new Result()
                    {
                        BillID = dataRow.GetLong("27"),
                        ErrorCode = dataRow.GetInt("1")
                    });
                }
            }
            return list;
        }
    }
}
