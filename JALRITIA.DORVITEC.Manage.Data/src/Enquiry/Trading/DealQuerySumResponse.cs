/*
 * Converts the answer to a deal summary query into a paged list of DealQuerySumResult. On a zero
 * response code, each row becomes one result. The trading date and the goods, contract and member
 * identifiers are kept as strings, and the open, close and H/V count, amount and fee columns as
 * 64-bit integers. Any other code is logged and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// 查询汇总 响应
    /// </summary>
    public class DealQuerySumResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQuerySumResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            // Null signals a failed query; a successful empty response gives a page instead.
            PageResult<DealQuerySumResult> pageResult = null;

            if (code == 0)
            {
                List<DealQuerySumResult> list = new List<DealQuerySumResult>();

                // Zero defaults keep start, count and total defined when no rows arrive.
                int start = 0;
                int count = 0;
                int total = 0;

                foreach (DataRow row in message)
                {

                    // The paging fields sit on every row and are overwritten each pass, so the
                    // page keeps the last row's values; with three rows, the third row's tags 102
                    // to 104 win.
                    start = row.GetInt("102");
                    count = row.GetInt("103");
                    total = row.GetInt("104");

                    DealQuerySumResult data = new DealQuerySumResult();
                    // The date is kept as the raw string from tag 22 with no parsing applied.
                    data.OpenDay = row.GetString(DealQuerySumResultTag.OPEN_DAY);
                    data.GoodsId = row.GetString(DealQuerySumResultTag.GOODS_ID); //商品代码
                    data.GoodsName = row.GetString(DealQuerySumResultTag.GOODS_NAME); //商品名称
                    data.ContractId = row.GetString(DealQuerySumResultTag.CONTRACT_ID);  //合同号
                    data.ContractName = row.GetString(DealQuerySumResultTag.CONTRACT_NAME); //合同名称
                    data.MemberId = row.GetString(DealQuerySumResultTag.MEMBER_ID); //会员代码
                    // FullName is declared as object on the result, so the string read here is
                    // stored untyped.
                    data.FullName = row.GetString(DealQuerySumResultTag.FULL_NAME); //会员名称
                    data.BuyOpenColumn = row.GetLong(DealQuerySumResultTag.BUY_OPEN_COLUMN); //买开笔数
                    data.BuyOpenAmount = row.GetLong(DealQuerySumResultTag.BUY_OPEN_AMOUNT); //买开数量
                    data.ByOpenFee = row.GetLong(DealQuerySumResultTag.BY_OPEN_FEE); //买开手续费
                    data.SellOpenColumn = row.GetLong(DealQuerySumResultTag.SELL_OPEN_COLUMN); //卖开笔数
                    data.SellOpenAmount = row.GetLong(DealQuerySumResultTag.SELL_OPEN_AMOUNT); //卖开数量
                    data.SellOpenFee = row.GetLong(DealQuerySumResultTag.SELL_OPEN_FEE); //卖开手续费
                    data.BuyCloseColumn = row.GetLong(DealQuerySumResultTag.BUY_CLOSE_COLUMN); //买平笔数
                    data.BuyCloseAmount = row.GetLong(DealQuerySumResultTag.BUY_CLOSE_AMOUNT); //买平数量
                    data.ByCloseFee = row.GetLong(DealQuerySumResultTag.BY_CLOSE_FEE); //买平手续费
                    data.SellCloseColumn = row.GetLong(DealQuerySumResultTag.SELL_CLOSE_COLUMN); //卖平笔数
                    data.SellCloseAmount = row.GetLong(DealQuerySumResultTag.SELL_CLOSE_AMOUNT); //卖平数量
                    data.SellCloseFee = row.GetLong(DealQuerySumResultTag.SELL_CLOSE_FEE); //卖平手续费
                    data.hCount = row.GetLong(DealQuerySumResultTag.H_COUNT); //竖平数量
                    data.hMoney = row.GetLong(DealQuerySumResultTag.H_MONEY); //竖平金额
                    data.hPoundage = row.GetLong(DealQuerySumResultTag.H_POUNDAGE); //竖平手续费
                    data.vCount = row.GetLong(DealQuerySumResultTag.V_COUNT); //横平数量
                    data.vMoney = row.GetLong(DealQuerySumResultTag.V_MONEY); //横平金额
                    data.vPoundage = row.GetLong(DealQuerySumResultTag.V_POUNDAGE); //横平手续费


                    list.Add(data);
                }

                // The page is built once, after the loop, from the collected list and the last
                // paging values.
                pageResult = new PageResult<DealQuerySumResult>(start, count, total, list);
            }
            else
            {
                logger.Error("删除失败 code: {0}", code);
            }

            return pageResult;
        }

    }
}
