/*
 * Builds a query request of type "701" for the active market, setting only the filters the caller
 * supplied plus the two paging fields, which are always sent.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class ForceClosePositionRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ForceClosePositionRequest));

        public static Message ForceQuery(string contractId, string memberId, string memberName, bool? buySell, 
            DateTime? timeStart, DateTime? timeEnd, int curPosition, int perPage)
        {
            // The market id is read from RuntimeValues on each call, so the request targets
            // whichever market is active when it is built.
            Message msg = Packet.CreateRequestMessage("701", RuntimeValues.ActiveMarketId, null, null, null, null);

            DataRow hr = msg.NewRow();
            // Null and empty strings both skip the field; the nullable flag and dates below use
            // HasValue the same way, so an unset filter is omitted rather than sent blank.
            if (!string.IsNullOrEmpty(contractId))
                hr.SetString("3", contractId);

            if (!string.IsNullOrEmpty(memberId))
                hr.SetString("1", memberId);

            if (!string.IsNullOrEmpty(memberName))
                hr.SetString("2", memberName);

            if (buySell.HasValue)
                hr.SetBool("4", buySell.Value);

            if (timeStart.HasValue)
                hr.SetDate("5", timeStart.Value);

            if (timeEnd.HasValue)
                hr.SetDate("6", timeEnd.Value);

            // Paging is written even when zero.
            hr.SetInt("7", curPosition).SetInt("8", perPage);
            logger.Debug(msg.ToString());
            return msg;
        }
    }
}
