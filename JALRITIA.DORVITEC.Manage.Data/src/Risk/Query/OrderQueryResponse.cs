/*
 * Converts an order query reply into a page of immutable order records. Convert returns null for
 * an empty message. Otherwise it reads the order group under key "4" of the first body row and
 * maps every row in it positionally onto the OrderInfo constructor. It then wraps that list,
 * together with three integers from the first row, in a PageResult. Only IsEmpty is checked before
 * reading; the header response code is not consulted.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;
using JALRITIA.Logs;
namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    public class OrderQueryResponse : MessageConverter
    {
        public static Logger logger =LoggerManager.GetLogger(typeof(OrderQueryResponse));
        /// <summary>
        /// Every property has a private setter and only the constructor assigns them, so an
        /// instance does not change after Convert builds it.
        /// </summary>
        public class OrderInfo
        {
            public string OrderId { get; private set; }

            public string ContractId { get; private set; }

            public string MemberId { get; private set; }

            public bool BuyDirection { get; private set; }

            public string OffsetFlag { get; private set; }

            public string OrderType { get; private set; }

            public string OrderWay { get; private set; }

            public string DetailSeq { get; private set; }

            public bool DepositWay { get; private set; }

            public long Price { get; private set; }

            public long Num { get; private set; }

            public long LeftNum { get; private set; }

            public long DepositRate { get; private set; }

            public bool DepositRatio { get; private set; }

            public long PoundageRate { get; private set; }

            public bool PoundageRatio { get; private set; }

            public float TaxRate { get; private set; }

            /// <summary>
            /// Validity, OrderTime, CancleOperator and CancleTime are nullable because Convert maps
            /// an absent key to null for them; every other field is read with a plain getter
            /// whatever the row holds.
            /// </summary>
            public DateTime? Validity { get; private set; }

            public long DealOperator { get; private set; }

            public DateTime? OrderTime { get; private set; }

            public string OrderIp { get; private set; }

            public string OrderState { get; private set; }

            public string CancleOrderId { get; private set; }

            public long? CancleOperator { get; private set; }

            public DateTime? CancleTime { get; private set; }

            public string CancleIp { get; private set; }

            public string Remark { get; private set; }


            /// <summary>
            /// Parameters are taken in property declaration order, with buySell stored as
            /// BuyDirection and flag as OffsetFlag; since Convert calls this positionally, a new
            /// field must be inserted at the same position in both places.
            /// </summary>
            public OrderInfo(string orderId, string contractId, string memberId, bool buySell, string flag,
                             string orderType, string orderWay, string detailSeq, bool depositWay, long price, long num,
                             long leftNum, long depositRate, bool depositRatio, long poundageRate, bool poundageRatio,
                             float taxRate, DateTime? validity, long dealOperator, DateTime? orderTime, string orderIp,
                             string orderState, string cancleOrderId, long? cancleOperator, DateTime? cancleTime,
                             string cancleIp, string remark)
            {
                this.OrderId = orderId;
                this.ContractId = contractId;
                this.MemberId = memberId;
                this.BuyDirection = buySell;
                this.OffsetFlag = flag;
                this.OrderType = orderType;
                this.OrderWay = orderWay;
                this.DetailSeq = detailSeq;
                this.DepositWay = depositWay;
                this.Price = price;
                this.Num = num;
                this.LeftNum = leftNum;
                this.DepositRate = depositRate;
                this.DepositRatio = depositRatio;
                this.PoundageRate = poundageRate;
                this.PoundageRatio = poundageRatio;
                this.TaxRate = taxRate;
                this.Validity = validity;
                this.DealOperator = dealOperator;
                this.OrderTime = orderTime;
                this.OrderIp = orderIp;
                this.OrderState = orderState;
                this.CancleOrderId = cancleOrderId;
                this.CancleOperator = cancleOperator;
                this.CancleTime = cancleTime;
                this.CancleIp = cancleIp;
                this.Remark = remark;
            }

        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply yields null rather than an empty page, so callers must handle both.
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<OrderInfo> pageResult=null;

            List<OrderInfo> content = null;
            // Only the first body row is read; any further rows are ignored.
            DataGroup orders = message[0].GetGroup("4");
            // When the group is missing, content stays null and the page is still built with a
            // null list, not an empty one.
            if (orders != null)
            {
                content = new List<OrderInfo>();
                foreach (DataRow order in orders)
                {
                    // Keys run "1" to "27" in parameter order, except that "3" feeds contractId
                    // and "2" feeds memberId. Keys "18", "20", "24" and "25" are tested through
                    // the indexer first, so a missing value becomes null instead of being passed
                    // to GetDate or GetLong.
                    content.Add(new OrderInfo(
                        order.GetString("1"),
                        order.GetString("3"),
                        order.GetString("2"),
                        order.GetBool("4"),
                        order.GetString("5"),
                        order.GetString("6"),
                        order.GetString("7"),
                        order.GetString("8"),
                        order.GetBool("9"),
                        order.GetLong("10"),
                        order.GetLong("11"),
                        order.GetLong("12"),
                        order.GetLong("13"),
                        order.GetBool("14"),
                        order.GetLong("15"),
                        order.GetBool("16"),
                        order.GetFloat("17"),
                        (order["18"] == null) ? null : new DateTime?(order.GetDate("18")),
                        order.GetLong("19"),
                        (order["20"] == null) ? null : new DateTime?(order.GetDate("20")),
                        order.GetString("21"),
                        order.GetString("22"),
                        order.GetString("23"),
                        (order["24"] == null) ? null : new long?(order.GetLong("24")),
                        (order["25"] == null) ? null : new DateTime?(order.GetDate("25")),
                        order.GetString("26"),
                        order.GetString("27")
                        ));
                }
            }

            // The three integers come from keys "2", "3" and "1", in that argument order.
            pageResult = new PageResult<OrderInfo>(
                message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"),
                content
                );

            return pageResult;
        }
    }
}
