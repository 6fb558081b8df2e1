/*
 * Turns a risk daily report response into a paged list of RiskDailyReport records, in the same way
 * as the member position converter: a non-zero response code logs an error and yields null,
 * otherwise each row maps to one record.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class RiskDailyReportQueryResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager
             .GetLogger(typeof(RiskDailyReportQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<RiskDailyReport> pr = null;
            List<RiskDailyReport> list = null;
            if (result == 0)
            {
                list = new List<RiskDailyReport>();
                int totalPage = 0, totalSize = 0, curPage = 0;
                foreach (DataRow row in message)
                {
                    // Page totals are read on each row and the last row's values are kept; an
                    // empty result gives a page with zeros and no items.
                    totalPage = row.GetInt("102");
                    totalSize = row.GetInt("103");
                    curPage = row.GetInt("104");
                    RiskDailyReport rdr = new RiskDailyReport();
                    rdr.MemberId = row.GetString("1");
                    rdr.FullName = row.GetString("2");
                    rdr.Degree = row.GetString("3");
                    rdr.AvlbFund = row.GetLong("4");
                    rdr.PositionOccp = row.GetLong("5");
                    rdr.RealtimeBalance = row.GetLong("6");
                    rdr.PositionQtt = row.GetLong("7");
                    rdr.WreceiptNum = row.GetLong("8");
                    rdr.FinancingFund = row.GetLong("9");
                    // OpenDay is read as a string, unlike the fund and quantity fields around it,
                    // which are read as longs.
                    rdr.OpenDay = row.GetString("14");
                    list.Add(rdr);
                }
                pr = new PageResult<RiskDailyReport>(totalPage, totalSize, curPage, list);
            }
            else
            {
                logger.Error("code: {0}", result);
            }
            return pr;
        }
    }
}
