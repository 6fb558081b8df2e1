/*
 * Turns the server's reply to a trading summary inquiry into a PageResult of
 * GoodsDealQuerySumResult. Convert logs the message and checks the header response code. Only on
 * success does it walk every data row, copying paging values and summary columns into one result
 * object per row. Most column tags come from DealQuerySumResultTag, while six are literal tag
 * strings. On any other code it logs the code and returns null, and the file also defines
 * GoodsDealQueryDetailResult, a plain holder for one deal-detail row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Enquiry.Market;
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    /// <summary>
    /// Implements MessageConverter; Convert returns object, so the caller receives either a
    /// PageResult&lt;GoodsDealQuerySumResult&gt; or null.
    /// </summary>
    public class GoodsDealQuerySumResponse : MessageConverter
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(GoodsDealQuerySumResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int ret;
            PageResult<GoodsDealQuerySumResult> pr = null;
            List<GoodsDealQuerySumResult> list = null;
            // The response code is read once into ret so that the failure branch can log it;
            // success means it equals RetCode.SUCCESS cast to int.
            if ((ret = message.Header.GetInt(FieldId.RESPONSE_CODE)) == (int)RetCode.SUCCESS)
            { 
            list = new List<GoodsDealQuerySumResult>();
            // The paging values start at zero, so a successful reply with no rows still yields a
            // PageResult with index, size and count of 0 and an empty list.
            int pageIndex = 0, pageSize = 0, pageCount = 0;
            // Paging values are read from every row and overwritten each time, so the result keeps
            // those of the last row; each row also becomes one summary entry, in message order.
            foreach (DataRow dr in message)
            {
                //取出分页相关字段
                pageIndex = dr.GetInt("102");
                pageSize = dr.GetInt("103");
                pageCount = dr.GetInt("104");
                //取出明细字段
                GoodsDealQuerySumResult r = new GoodsDealQuerySumResult();
                // OpenDay is kept as the raw string the server sends; no date parsing happens
                // here.
                r.OpenDay =  dr.GetString(DealQuerySumResultTag.OPEN_DAY);

                r.GoodsId = dr.GetString(DealQuerySumResultTag.GOODS_ID);
                r.GoodsName = dr.GetString(DealQuerySumResultTag.GOODS_NAME);
                r.ContractId = dr.GetString(DealQuerySumResultTag.CONTRACT_ID);
                r.ContractName = dr.GetString(DealQuerySumResultTag.CONTRACT_NAME);
                r.MemberId = dr.GetString(DealQuerySumResultTag.MEMBER_ID);
                r.BuyOpenColumn = dr.GetLong(DealQuerySumResultTag.BUY_OPEN_COLUMN);
                r.BuyOpenAmount = dr.GetLong(DealQuerySumResultTag.BUY_OPEN_AMOUNT);
                r.ByOpenFee = dr.GetLong(DealQuerySumResultTag.BY_OPEN_FEE);
                r.SellOpenColumn = dr.GetLong(DealQuerySumResultTag.SELL_OPEN_COLUMN);
                r.SellOpenAmount = dr.GetLong(DealQuerySumResultTag.SELL_OPEN_AMOUNT);
                r.SellOpenFee = dr.GetLong(DealQuerySumResultTag.SELL_OPEN_FEE);
                r.BuyCloseColumn = dr.GetLong(DealQuerySumResultTag.BUY_CLOSE_COLUMN);
                r.BuyCloseAmount = dr.GetLong(DealQuerySumResultTag.BUY_CLOSE_AMOUNT);
                r.ByCloseFee = dr.GetLong(DealQuerySumResultTag.BY_CLOSE_FEE);
                r.SellCloseColumn = dr.GetLong(DealQuerySumResultTag.SELL_CLOSE_COLUMN);
                r.SellCloseAmount = dr.GetLong(DealQuerySumResultTag.SELL_CLOSE_AMOUNT);
                r.SellCloseFee = dr.GetLong(DealQuerySumResultTag.SELL_CLOSE_FEE);

                // The six fields from hCount to vPoundage are read under literal tags "26" through
                // "31", which are not in DealQuerySumResultTag, so a change to those tags must be
                // made in this method.
                r.hCount = dr.GetLong("26");//hCount
                r.hMoney = dr.GetLong("27");
                r.hPoundage = dr.GetLong("28");
                r.vCount = dr.GetLong("29");
                r.vMoney = dr.GetLong("30");
                r.vPoundage = dr.GetLong("31");
                list.Add(r);
            }
            pr = new PageResult<GoodsDealQuerySumResult>(pageIndex, pageSize, pageCount, list);
            }
            else
            {
                logger.Error("删除失败 code: {0}", ret);
            }
            // pr stays null on a failure code, so the caller sees null rather than an empty page
            // when the inquiry fails.
            return pr;
        }
    }
    /// <summary>
    /// Holds one deal-detail row: member and counterparty identities, contract, direction, prices,
    /// quantity, fees, and deal and order times as nullable DateTime values; its fields line up
    /// with the tags in DealQueryDetailResultTag.
    /// </summary>
    public class GoodsDealQueryDetailResult
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 会员简称
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// 对手会员ID
        /// </summary>
        public string OppMemberId { get; set; }
        /// <summary>
        /// 对手会员简称
        /// </summary>
        public string OppShortName { get; set; }
        /// <summary>
        /// 合约ID
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 买入方向
        /// </summary>
        public bool BuyDirection { get; set; }
        /// <summary>
        /// 开平仓标志
        /// </summary>
        public string OffsetFlag { get; set; }
        /// <summary>
        /// 成交类型
        /// </summary>
        public string DealType { get; set; }
        /// <summary>
        /// 成交价
        /// </summary>
        public long DealPrice { get; set; }
        /// <summary>
        /// 成交量
        /// </summary>
        public long DealQtt { get; set; }
        /// <summary>
        /// 委托价
        /// </summary>
        public long OrderPrice { get; set; }
        /// <summary>
        /// 对手委托价
        /// </summary>
        public long OppOrderPrice { get; set; }
        /// <summary>
        /// 手续费
        /// </summary>
        public long poundage { get; set; }
        /// <summary>
        /// 清算手续费
        /// </summary>
        public long clearingPoundage { get; set; }
        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime? DealTime { get; set; }
        /// <summary>
        /// 成交号
        /// </summary>
        public string DealId { get; set; }
        /// <summary>
        /// 委托时间
        /// </summary>
        public DateTime? OrderTime { get; set; }
        /// <summary>
        /// 委托ID
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 对手委托时间
        /// </summary>
        public DateTime? OppOrderTime { get; set; }
        /// <summary>
        /// 对手委托ID
        /// </summary>
        public string OppOrderId { get; set; }
    }


}
