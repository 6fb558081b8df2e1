/*
 * Reduces an edit response to the integer response code read from its header after logging the
 * message, and reads none of its rows.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class TicketEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TicketEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }
}
