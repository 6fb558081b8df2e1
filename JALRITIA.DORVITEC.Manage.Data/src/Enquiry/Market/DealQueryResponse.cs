/*
 * Converts replies to the deal detail and deal summary queries into PageResult objects. Both
 * converters follow the same path. On a response code of 0, each body row maps to one result
 * record by numeric tag, and paging values are taken from the rows. On any other code they log the
 * code and return null. The mappings are fixed tag lists, so any tag change in the reply must be
 * mirrored here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{
    /// <summary>
    /// 成交明细查询应答
    /// </summary>
    public class DealQueryDetailResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQueryDetailResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // The code is read from the header before any rows, and only 0 counts as success.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<DealQueryDetailResult> pageResult = null;
            List<DealQueryDetailResult> resultList = null;
            if (code == 0)
            {
                resultList = new List<DealQueryDetailResult>();

                int start = 0;
                int limit = 0;
                int totalSize = 0;
                // Paging tags 102 to 104 are read from every row and overwritten each time, so the
                // last row sets start, limit and total. An empty reply gives 0, 0, 0 and an empty
                // list.
                foreach (DataRow dataRow in message)
                {
                    start = dataRow.GetInt("102");
                    limit = dataRow.GetInt("103");
                    totalSize = dataRow.GetInt("104");
                    

                    DealQueryDetailResult dealInfo = new DealQueryDetailResult();
                    dealInfo.MemberId = dataRow.GetString("1");
                    dealInfo.ShortName = dataRow.GetString("2");
                    dealInfo.OppMemberId = dataRow.GetString("3");
                    dealInfo.OppShortName = dataRow.GetString("4");
                    dealInfo.ContractId = dataRow.GetString("5");
                    dealInfo.BuyDirection = dataRow.GetBool("6");
                    dealInfo.OffsetFlag = dataRow.GetString("7");
                    dealInfo.DealType = dataRow.GetString("8");
                    dealInfo.DealPrice = dataRow.GetLong("9");
                    dealInfo.DealQtt = dataRow.GetLong("10");
                    dealInfo.OrderPrice = dataRow.GetLong("11");
                    dealInfo.OppOrderPrice = dataRow.GetLong("12");
                    dealInfo.poundage = dataRow.GetLong("13");
                    dealInfo.clearingPoundage = dataRow.GetLong("14");
                    // Tags 15, 17 and 19 are read with GetDate into non-nullable DateTime
                    // properties.
                    dealInfo.DealTime = dataRow.GetDate("15");
                    dealInfo.DealId = dataRow.GetString("16");
                    dealInfo.OrderTime = dataRow.GetDate("17");
                    dealInfo.OrderId = dataRow.GetString("18");
                    dealInfo.OppOrderTime = dataRow.GetDate("19");
                    dealInfo.OppOrderId = dataRow.GetString("20");
                    // The detail tags jump from 20 to 32; tags 21 to 31 are not read.
                    dealInfo.OpenPrice = dataRow.GetLong("32");
                    dealInfo.PositionPrice = dataRow.GetLong("33");
                    dealInfo.Receipt = dataRow.GetLong("34");
                    dealInfo.Balance = dataRow.GetLong("35");
                    // Tag 36 is the only value read as a double.
                    dealInfo.ExchangeRate = dataRow.GetDouble("36");
                    resultList.Add(dealInfo);
                }

                pageResult = new PageResult<DealQueryDetailResult>(start, limit, totalSize, resultList);
            }
            else
            {
                // Failure is logged and null is returned, so callers must check for null before
                // using the page.
                logger.Error("删除失败 code: {0}", code);
            }
            return pageResult;
        }
    }

    /// <summary>
    /// 成交汇总查询应答
    /// </summary>
    public class DealQuerySumResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQuerySumResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<DealQuerySumResult> pageResult = null;
            List<DealQuerySumResult> resultList = null;
            if (code == 0)
            {
                resultList = new List<DealQuerySumResult>();

                int start = 0;
                int limit = 0;
                int totalSize = 0;
                // Same paging rule as the detail converter: the last row's tags 102 to 104 win.
                foreach (DataRow dataRow in message)
                {
                    start = dataRow.GetInt("102");
                    limit = dataRow.GetInt("103");
                    totalSize = dataRow.GetInt("104");

                    DealQuerySumResult sumInfo = new DealQuerySumResult();
                    // Tags are read out of numeric order: OpenDay from 22, goods from 3 and 4,
                    // contract from 1 and 2, and member from 5. Tag 6 is skipped.
                    sumInfo.OpenDay = dataRow.GetString("22");
                    sumInfo.GoodsId = dataRow.GetString("3");
                    sumInfo.GoodsName = dataRow.GetString("4");
                    sumInfo.ContractId = dataRow.GetString("1");
                    sumInfo.ContractName = dataRow.GetString("2");
                    sumInfo.MemberId = dataRow.GetString("5");

                    // Tags 7 to 18 come in four blocks of three longs (column, amount and fee) for
                    // buy open, sell open, buy close and sell close, in that order.
                    sumInfo.BuyOpenColumn = dataRow.GetLong("7");
                    sumInfo.BuyOpenAmount = dataRow.GetLong("8");
                    sumInfo.ByOpenFee = dataRow.GetLong("9");

                    sumInfo.SellOpenColumn = dataRow.GetLong("10");
                    sumInfo.SellOpenAmount = dataRow.GetLong("11");
                    sumInfo.SellOpenFee = dataRow.GetLong("12");

                    sumInfo.BuyCloseColumn = dataRow.GetLong("13");
                    sumInfo.BuyCloseAmount = dataRow.GetLong("14");
                    sumInfo.ByCloseFee = dataRow.GetLong("15");

                    sumInfo.SellCloseColumn = dataRow.GetLong("16");
                    sumInfo.SellCloseAmount = dataRow.GetLong("17");
                    sumInfo.SellCloseFee = dataRow.GetLong("18");
                    
                    resultList.Add(sumInfo);
                }

                // The page wraps the list even when it is empty.
                pageResult = new PageResult<DealQuerySumResult>(start, limit, totalSize, resultList);
            }
            else
            {
                // As in the detail converter, a nonzero code yields null.
                logger.Error("删除失败 code: {0}", code);
            }
            return pageResult;
        }
    }
}
