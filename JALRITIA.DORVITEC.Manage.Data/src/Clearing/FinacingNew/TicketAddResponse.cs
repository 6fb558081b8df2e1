/*
 * Converts an add response into a list of Result objects, one per message row, reading the bill id
 * from "27", the error code from "1" and the bill number from "2".
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 票据融资响应类获取
    /// </summary>
    public class TicketAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<Result> list = null;
            list = new List<Result>();
            // The header response code is not checked, so the list is always built; a message with
            // no rows gives an empty list rather than null.
            foreach (DataRow dataRow in message)
            {
                list.Add(new Result()
                {
                    BillID = dataRow.GetLong("27"),
                    ErrorCode = dataRow.GetInt("1"),
                    BillNo = dataRow.GetString("2")
                });
            }
            return list;
        }
    }
}
