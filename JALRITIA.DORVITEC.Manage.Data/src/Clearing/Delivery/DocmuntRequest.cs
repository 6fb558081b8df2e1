/*
 * Builds the two outgoing delivery requests for the active market: a paged query of type "616" and
 * a create request of type "617" that carries match ids. Each method fills one row of the
 * message's data group, writes optional fields only when supplied, logs the packet and returns it
 * unsent.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class DocmuntRequest
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DocmuntRequest));
        /// <summary>
        /// Fields 1 and 2 are left out when their bound is null, so a call with both null still
        /// sends cur as field 3 and limit as field 4.
        /// </summary>
        public static Message DocmuentQuery(DateTime? timeStart, DateTime? timeEnd,
            int cur, int limit)
        {
            Message message = Packet.CreateRequestMessage("616", RuntimeValues.ActiveMarketId);
            DataGroup group = message;
            DataRow row = group.NewRow();
            if (timeStart.HasValue)
            {
                row.SetDate("1", timeStart.Value);
            }
            if (timeEnd.HasValue)
            {
                row.SetDate("2", timeEnd.Value);
            }
            row.SetInt("3", cur);
            row.SetInt("4", limit);

            logger.Debug("提货凭证查询请求包:" + message.ToString());

            return message;
        }

        public static Message Docmuent(string remark, List<long> matchIds)
        {
            Message message = Packet.CreateRequestMessage("617", RuntimeValues.ActiveMarketId);
            DataGroup group = message;
            DataRow row = group.NewRow();
            // Each match id becomes its own row, with the id in field 1, inside a nested group
            // stored as field 1. An empty list sends an empty group, and a null list throws in the
            // foreach.
            DataGroup matchs = new DataGroup();
            foreach (long matchId in matchIds)
            {
                matchs.NewRow().SetLong("1", matchId);
            }
            row.SetGroup("1", matchs);
            if (!string.IsNullOrEmpty(remark))
            {
                row.SetString("2", remark);
            }
            logger.Debug("生成提单请求包:" + message.ToString());
            return message;
        }
    }
}
