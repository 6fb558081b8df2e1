/*
 * Extracts the bill id ("27") and ticket number ("2") from a response into a single TicketPics
 * object.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class TicketPicsReportResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketPicsReportResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            TicketPics pic = null;
            // An empty message returns null. Each row overwrites pic, so with several rows only
            // the last row's values are returned.
            if (!message.IsEmpty)
            {
                foreach (DataRow dataRow in message)
                {
                    pic = new TicketPics()
                    {
                        BillId = dataRow.GetLong("27"),
                        TicketNo = dataRow.GetString("2")
                    };
                }
            }
            return pic;
        }
    }
}
