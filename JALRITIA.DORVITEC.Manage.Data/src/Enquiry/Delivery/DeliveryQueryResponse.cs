/*
 * Turns paged delivery query replies into page results, in a detailed form and a summed form. Both
 * converters check the header's response code, log and return null on failure, and on success map
 * each body row to a result object, gathering page, size and total from tags 102 to 104 into a
 * PageResult. The two converters read overlapping tag numbers with different meanings, so each tag
 * applies only within its own converter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Delivery
{
    public class DeliveryQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = -1;
            PageResult<DeliveryQueryResult> o = null;

            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0)//纠错码
            {
                List<DeliveryQueryResult> Results = new List<DeliveryQueryResult>();

                // Paging values start at zero and are overwritten by every row, so the last row's
                // values win; a reply with no rows gives page 0, size 0 and total 0 around an
                // empty list.
                int page = 0;
                int size = 0;
                int total = 0;

                foreach (DataRow row in message)
                {
                    page = row.GetInt("102");
                    size = row.GetInt("103");
                    total = row.GetInt("104");

                    DeliveryQueryResult result = new DeliveryQueryResult();
                    result.ContractId = row.GetString("1");
                    result.MemberId = row.GetString("2");
                    result.OppMemberId = row.GetString("3");
                    result.BuyAveragePrice = row.GetLong("4");
                    result.SellAveragePrice = row.GetLong("5");
                    result.Price = row.GetLong("6");
                    result.ProfitBuy = row.GetLong("7");
                    result.ProfitSell = row.GetLong("8");
                    result.MatchQtt = row.GetLong("9");
                    // Qtt is the only quantity read as a double; the other amounts in this row are
                    // read as longs.
                    result.Qtt = row.GetDouble("10");
                    result.Payment = row.GetLong("11");
                    result.Got = row.GetLong("12");
                    result.BuyRate = row.GetLong("13");
                    result.BuyPoundage = row.GetLong("14");
                    result.SellRate = row.GetLong("15");
                    result.SellPoundage = row.GetLong("16");
                    result.OpenDay = row.GetDate("17");
                    result.BuyRatio = row.GetBool("32");
                    result.SellRatio = row.GetBool("33");

                    // Tags 34 to 36 are optional: each date is parsed only when its string is
                    // non-empty, so a row without it leaves that time unset instead of trying to
                    // read an empty value as a date.
                    if (!string.IsNullOrEmpty(row.GetString("34")))
                    {
                        result.MatchTime = row.GetDate("34");
                    }

                    if (!string.IsNullOrEmpty(row.GetString("35")))
                    {
                        result.DoingTime = row.GetDate("35");
                    }

                    if (!string.IsNullOrEmpty(row.GetString("36")))
                    {
                        result.CloseTime = row.GetDate("36");
                    }

                    Results.Add(result);
                }

                o = new PageResult<DeliveryQueryResult>(page, size, total, Results);
            }
            else
            {
                logger.Error("code: {0}", code);
            }

            return o;
        }

        
    }

    public class DeliveryQuerySumResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(DeliveryQuerySumResponse));
        /// <summary>
        /// Same flow as the detailed converter, including last-row-wins paging and null on a
        /// nonzero code, but with fewer fields per row.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = -1;
            PageResult<DeliveryQuerySumResult> o = null;

            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0)//纠错码
            {
                List<DeliveryQuerySumResult> Results = new List<DeliveryQuerySumResult>();

                var page = 0;
                var size = 0;
                var total = 0;

                foreach (DataRow row in message)
                {
                    page = row.GetInt("102");
                    size = row.GetInt("103");
                    total = row.GetInt("104");

                    DeliveryQuerySumResult result = new DeliveryQuerySumResult();
                    // Tag 17 is read here as a string, while the detailed converter reads the same
                    // tag as a date; ContractId stays on tag 1, but tags 2 to 9 hold different
                    // fields than in the detailed reply.
                    result.OpenDay = row.GetString("17");
                    result.ContractId = row.GetString("1");
                    result.MatchQtt = row.GetLong("2");
                    result.Qtt = row.GetDouble("3");
                    result.SellRate = row.GetLong("4");
                    result.OppSellRate = row.GetLong("5");
                    result.Payment = row.GetLong("6");
                    result.Got = row.GetLong("7");
                    result.ProfitBuy = row.GetLong("8");
                    result.ProfitSell = row.GetLong("9");

                    Results.Add(result);
                }

                o = new PageResult<DeliveryQuerySumResult>(page, size, total, Results);
            }
            else
            {
                logger.Error("code: {0}", code);
            }

            return o;
        }


    }
}
