/*
 * Converts the answer to a deal detail query into a paged list of DealQueryDetailResult. On a zero
 * response code, each row becomes one result object, with strings, 64-bit amounts, a boolean side,
 * a double rate and three optional timestamps copied from the DealQueryDetailResultTag fields. Any
 * other code is logged and yields null. The paging values are taken from the rows themselves.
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
    /// 查询明细 响应
    /// </summary>
    public class DealQueryDetailResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQueryDetailResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            // Remains null on a non-zero code, which is how callers tell a failed query from an
            // empty page.
            PageResult<DealQueryDetailResult> pageResult = null;

            if (code == 0)
            {
                List<DealQueryDetailResult> list = new List<DealQueryDetailResult>();
                
                // These default to zero, so a successful response with no rows still produces a
                // page with an empty list and zero counts.
                int start = 0;
                int count = 0;
                int total = 0;

                foreach (DataRow row in message)
                {

                    // Each row repeats start, count and total, and these assignments overwrite one
                    // another, so the page takes the last row's values.
                    start = row.GetInt("102");
                    count = row.GetInt("103");
                    total = row.GetInt("104");

                    DealQueryDetailResult data = new DealQueryDetailResult();
                    data.MemberId = row.GetString(DealQueryDetailResultTag.MEMBER_ID); //成交会员代码
                    data.ShortName = row.GetString(DealQueryDetailResultTag.SHORT_NAME); //成交会员名称
                    data.OppMemberId = row.GetString(DealQueryDetailResultTag.OPP_MEMBER_ID); //对手成交会员代码
                    data.OppShortName = row.GetString(DealQueryDetailResultTag.OPP_SHORT_NAME); //对手成交会员名称
                    data.ContractId = row.GetString(DealQueryDetailResultTag.CONTRACT_ID); //合同代码
                    data.BuyDirection = row.GetBool(DealQueryDetailResultTag.BUY_DIRECTION); //买卖方向
                    data.OffsetFlag = row.GetString(DealQueryDetailResultTag.OFFSET_FLAG); //开平方向
                    data.DealType = row.GetString(DealQueryDetailResultTag.DEAL_TYPE); //成交类型
                    // Prices, quantities and fees are copied as raw 64-bit integers; no scaling is
                    // applied here.
                    data.DealPrice = row.GetLong(DealQueryDetailResultTag.DEAL_PRICE); //成交价格
                    data.DealQtt = row.GetLong(DealQueryDetailResultTag.DEAL_QTT); //成交数量
                    data.OrderPrice = row.GetLong(DealQueryDetailResultTag.ORDER_PRICE); //委托价格
                    data.OppOrderPrice = row.GetLong(DealQueryDetailResultTag.OPP_ORDER_PRICE); //对手委托价格
                    data.poundage = row.GetLong(DealQueryDetailResultTag.POUNDAGE); //手续费
                    data.clearingPoundage = row.GetLong(DealQueryDetailResultTag.CLEARING_POUNDAGE); //交收手续费
                    // The time string is checked first, and GetDate is called only when it is
                    // non-empty, so an absent time leaves DealTime null instead of parsing an
                    // empty value.
                    if (!string.IsNullOrEmpty(row.GetString(DealQueryDetailResultTag.DEAL_TIME)))
                    {
                        data.DealTime = row.GetDate(DealQueryDetailResultTag.DEAL_TIME);//成交时间
                    }
                    data.DealId = row.GetString(DealQueryDetailResultTag.DEAL_ID); //成交序号
                    if (!string.IsNullOrEmpty(row.GetString(DealQueryDetailResultTag.ORDER_TIME)))
                    {
                        data.OrderTime = row.GetDate(DealQueryDetailResultTag.ORDER_TIME);//委托时间
                    }
                    data.OrderId = row.GetString(DealQueryDetailResultTag.ORDER_ID); //委托编号
                    if (!string.IsNullOrEmpty(row.GetString(DealQueryDetailResultTag.OPP_ORDER_TIME)))
                    {
                        data.OppOrderTime = row.GetDate(DealQueryDetailResultTag.OPP_ORDER_TIME);//对手委托时间
                    }
                    data.OppOrderId = row.GetString(DealQueryDetailResultTag.OPP_ORDER_ID); //对手委托编号
                    data.OpenPrice = row.GetLong(DealQueryDetailResultTag.OPEN_PRICE); //开仓价格
                    data.PositionPrice = row.GetLong(DealQueryDetailResultTag.POSITION_PRICE); //持仓价格
                    data.Receipt = row.GetLong(DealQueryDetailResultTag.RECEIPT); //平仓盈亏
                    data.Balance = row.GetLong(DealQueryDetailResultTag.BALANCE); //交易余额
                    // This is the only floating-point field; every other amount stays integral.
                    data.ExchangeRate = row.GetDouble(DealQueryDetailResultTag.EXCHANGE_RATE); //结算汇率
                    list.Add(data);
                }

                pageResult = new PageResult<DealQueryDetailResult>(start, count, total, list);
            }
            else
            {
                // This branch only logs; the pageResult that is still null is returned below.
                logger.Error("删除失败 code: {0}", code);
            }

            return pageResult;
        }
    }
}
