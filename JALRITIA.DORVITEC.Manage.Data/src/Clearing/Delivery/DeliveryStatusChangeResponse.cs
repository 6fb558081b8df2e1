/*
 * Turns a status-change reply into a list of per-trade results, one ChangeResult per message row,
 * holding the match id from field 1 and the code from field 2.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class DeliveryStatusChangeResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryStatusChangeResponse));
        public object Convert(Message message)
        {
            logger.Debug("交收状态变更应答包:" + message);
            List<ChangeResult> changeResults = null;
            // Checked before the list is created, so callers get null for an empty reply, not an
            // empty list, and must handle both.
            if (message.IsEmpty)
                return null;
            changeResults = new List<ChangeResult>();
            foreach (DataRow row in message)
            {
                changeResults.Add(new ChangeResult(row.GetLong("1"), row.GetInt("2")));
            }
            return changeResults;
        }

        public class ChangeResult
        {
            public long MatchId { get; private set; }
            public int ErrorCode { get; private set; }

            public ChangeResult(long id, int code)
            {
                MatchId = id;
                ErrorCode = code;
            }
        }
    }
}
