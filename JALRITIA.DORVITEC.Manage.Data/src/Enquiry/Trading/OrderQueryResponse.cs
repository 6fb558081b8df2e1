/*
 * Decodes the reply to an order query into a PageResult of OrderQueryResult. If the header
 * response code is zero, each DataRow becomes one result with fields read from literal keys "1" to
 * "13". Page number, size and total come from keys "102" to "104" of the last row. Any other code
 * is logged and null is returned.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class OrderQueryResponse : MessageConverter {
         private static Logger logger = LoggerManager.GetLogger(typeof(OrderQueryResponse));
        public object Convert(Message message) {
            logger.Debug(message.ToString());
            int code;
            PageResult<OrderQueryResult> result = null;
            List<OrderQueryResult> rtList = null;
            if ((code = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0) {
                rtList = new List<OrderQueryResult>();
                int pageNo = 0 ,pageSize = 0, total = 0;
                foreach (DataRow row in message) {
                    // Paging values are overwritten on each row, so the last row wins; with no
                    // rows they stay 0.
                    pageNo = row.GetInt("102");
                    pageSize = row.GetInt("103");
                    total = row.GetInt("104");
                    OrderQueryResult r = new OrderQueryResult();
                    r.ContractId = row.GetString("1");
                    r.MemberId = row.GetString("2");
                    r.ShortName = row.GetString("3");
                    r.BuyDirection = row.GetBool("4");
                    r.OffsetFlag = row.GetString("5");
                    r.OrderPrice = row.GetLong("6");
                    r.OrderQtt = row.GetLong("7");
                    r.DealQtt = row.GetLong("8");
                    r.OrderType = row.GetString("9");
                    r.State = row.GetString("10");
                    // The value is first read as a string, so an absent or empty time leaves
                    // OrderTime null and GetDate is not called on it.
                    if(!string.IsNullOrEmpty(row.GetString("11"))) {
                        r.OrderTime = row.GetDate("11");
                    }
                    // Same guard for the cancel time: an order with no cancel time keeps
                    // ChancelTime null.
                    if (!string.IsNullOrEmpty(row.GetString("12"))) {
                        r.ChancelTime = row.GetDate("12");
                    }
                    r.OrderId = row.GetString("13");
                    rtList.Add(r);
                }
                // With no rows the PageResult is still created, with zero paging values and an
                // empty list.
                result = new PageResult<OrderQueryResult>(pageNo, pageSize, total, rtList);
            } else {
                logger.Error("查询失败 code: {0}", code);
            }
            return result;
        }
    }
}
