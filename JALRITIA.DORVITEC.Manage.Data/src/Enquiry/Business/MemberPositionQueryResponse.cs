/*
 * Turns a response message into a paged list of member position results, or null when the header's
 * response code is not zero. Each data row becomes one MemberPositionResult, and the paging counts
 * come from the rows themselves.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class MemberPositionQueryResponse : MessageConverter
    {
        private static readonly Logger logger = LoggerManager
       .GetLogger(typeof(MemberPositionQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<MemberPositionResult> pr = null;
            List<MemberPositionResult> list = null;
            if (result == 0)
            {
                list = new List<MemberPositionResult>();
                int totalPage = 0, totalSize = 0, curPage = 0;
                // Paging fields are repeated on every row and overwritten on each pass, so the
                // last row's values win; with no rows the page counts stay 0 and an empty list is
                // still returned.
                foreach (DataRow row in message)
                {
                    totalPage = row.GetInt("102");
                    totalSize = row.GetInt("103");
                    curPage = row.GetInt("104");
                    MemberPositionResult result1 = new MemberPositionResult();
                    result1.MemberId = row.GetString("1");
                    result1.FullName = row.GetString("2");
                    result1.ContractId = row.GetString("3");
                    result1.BuyDirection = row.GetString("4");
                    result1.PositionOccp = row.GetLong("5");
                    result1.ClearingPrice = row.GetLong("6");
                    result1.PositionQtt = row.GetLong("7");
                    result1.PositionBalance = row.GetLong("8");
                    list.Add(result1);
                }
                pr = new PageResult<MemberPositionResult>(totalPage, totalSize, curPage, list);
            }
            else
            {
                // Failure only logs the code; the method then returns null, so callers must check
                // for it.
                logger.Error("code: {0}", result);
            }
            return pr;
        }
    }
}
