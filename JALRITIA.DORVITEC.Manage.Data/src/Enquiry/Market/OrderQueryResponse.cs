/*
 * Turns the reply to the order query into a PageResult of OrderQueryResult. Each returned row is
 * read with the OrderQueryResultTag keys, and the paging keys come from PagingTag. The result is
 * null when the header's response code is not zero.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Market
{

    /// <summary>
    /// 报价查询响应
    /// </summary>
    public class OrderQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(OrderQueryResponse));

        /// <summary>
        /// 设置报价查询返回数据
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            PageResult<OrderQueryResult> result = null;
            // Only code 0 leads to parsing. Any other code is logged as an error and Convert
            // returns null, so callers must check for null before casting.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                List<OrderQueryResult> records = new List<OrderQueryResult>();
                // These stay 0 if the reply has no rows, which gives an empty page with start,
                // limit and total all 0.
                int start = 0, limit = 0, totalsize = 0;

                OrderQueryResult order;
                foreach (DataRow child in message)
                {
                    // Paging values are read from every row and overwritten each time, so the page
                    // built below uses the values from the last row.
                    start = child.GetInt(PagingTag.START);
                    limit = child.GetInt(PagingTag.LIMIT);
                    totalsize = child.GetInt(PagingTag.TOTAL_SIZE);
                    order = new OrderQueryResult();
                    order.ContractId = child.GetString(OrderQueryResultTag.CONTRACT_ID);
                    order.MemberId = child.GetString(OrderQueryResultTag.MEMBER_ID);
                    order.ShortName = child.GetString(OrderQueryResultTag.SHORT_NAME);
                    order.BuyDirection = child.GetBool(OrderQueryResultTag.BUY_DIRECTION);
                    order.OffsetFlag = child.GetString(OrderQueryResultTag.OFFSET_FLAG);
                    order.OrderPrice = child.GetLong(OrderQueryResultTag.ORDER_PRICE);
                    order.OrderQtt = child.GetLong(OrderQueryResultTag.ORDER_QTT);
                    order.DealQtt = child.GetLong(OrderQueryResultTag.DEAL_QTT);
                    order.OrderType = child.GetString(OrderQueryResultTag.ORDER_TYPE);
                    order.State = child.GetString(OrderQueryResultTag.STATE);
                    // Times are parsed only when the field's text is non-empty; otherwise
                    // OrderTime or ChancelTime keeps OrderQueryResult's default.
                    if (!string.IsNullOrEmpty(child.GetString(OrderQueryResultTag.ORDER_TIME)))
                        order.OrderTime = child.GetDate(OrderQueryResultTag.ORDER_TIME);
                    if (!string.IsNullOrEmpty(child.GetString(OrderQueryResultTag.CHANCEL_TIME)))
                        order.ChancelTime = child.GetDate(OrderQueryResultTag.CHANCEL_TIME);
                    order.OrderId = child.GetString(OrderQueryResultTag.ORDER_ID);
                    records.Add(order);
                }

                result = new PageResult<OrderQueryResult>(start, limit, totalsize, records);
            }
            else
            {
                logger.Error("查询失败 code: {0}", code);
            }


            return result;
        }
    }
}
