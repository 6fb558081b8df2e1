/*
 * Builds the deal totals query request, type "711", with all filters in one row under numeric
 * field tags. Optional strings are written only when non-empty, and times only when they have a
 * value. sumTotal and both paging values are written in every case.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class DealTotalQuery
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(DealTotalQuery));

        public static JALRITIA.Net.Message DealTotalQueryRequest(string sumTotal, string memberId, string memberName, string contractId, DateTime? timeStart, DateTime? timeEnd, string id, string goodId, int curPosition, int perPage)
        {
            Message message = Packet.CreateRequestMessage("711", RuntimeValues.ActiveMarketId);
            DataRow dataRow = message.NewRow();
            // sumTotal goes to SetString without any check, unlike the other strings.
            dataRow.SetString("1", sumTotal);
            if (!string.IsNullOrEmpty(contractId))
            {
                dataRow.SetString("6", contractId);
            }
            if (!string.IsNullOrEmpty(memberId))
            {
                dataRow.SetString("4", memberId);
            }
            if (!string.IsNullOrEmpty(memberName))
            {
                dataRow.SetString("5", memberName);
            }
            if (!string.IsNullOrEmpty(id))
            {
                dataRow.SetString("7", id);
            }
            if (timeStart.HasValue)
            {
                // Times are set with SetDate rather than as formatted strings like those in the
                // broker queries.
                dataRow.SetDate("2", timeStart.Value);
            }
            if (timeEnd.HasValue)
            {
                dataRow.SetDate("3", timeEnd.Value);
            }
            if (!string.IsNullOrEmpty(goodId))
            {
                dataRow.SetString("10", goodId);
            }
            // SetInt returns the row, which lets the two paging values chain in one statement.
            dataRow.SetInt("8", curPosition).SetInt("9", perPage);
            logger.Debug(message.ToString());
            return message;
        }
    }
}
