/*
 * Converts an order query reply into a page of OrderInfo records, or null when the message is
 * empty. Convert takes the first row's group under tag "4" and passes each of its rows to the
 * 27-argument OrderInfo constructor, strictly by position. The page bounds come from tags "2", "3"
 * and "1" of that first row. OrderInfo has private setters, so its values are fixed once the
 * constructor has run.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
    /// <summary>
    /// 委托查询请求应答
    /// </summary>
    public class GoodsOrderQueryResponse : MessageConverter
    {
        /// <summary>
        /// The logger is public and static, so other code can log through it as well.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(GoodsOrderQueryResponse));


        /// <summary> 
        /// 转换响应包
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<OrderInfo> result = null;
            List<OrderInfo> list = null;
            DataGroup detailGroup = message[0].GetGroup("4");
            // Only a null group leaves the list null. A group that exists but has no rows gives an
            // empty list, which differs from DeliveryMatchQueryResponse, where an empty group also
            // leaves it null.
            if (detailGroup != null)
            {
                list = new List<OrderInfo>();
                foreach (DataRow dr in detailGroup)
                {
                    // Arguments map by position to the constructor parameters, and many share a
                    // type (String, long, bool), so reordering either side silently swaps fields.
                    // Note that contractId receives tag "3" and memberId tag "2". Tags "18", "20",
                    // "24" and "25" are tested with dr[tag] != null and become null when absent.
                    // Tag "17" is read as a float.
                    list.Add(new OrderInfo(
                         dr.GetString("1"),
                         dr.GetString("3"),
                         dr.GetString("2"),
                         dr.GetBool("4"),
                         dr.GetString("5"),
                         dr.GetString("6"),
                         dr.GetString("7"),
                         dr.GetString("8"),
                         dr.GetBool("9"),
                         dr.GetLong("10"),
                         dr.GetLong("11"),
                         dr.GetLong("12"),
                         dr.GetLong("13"),
                         dr.GetBool("14"),
                         dr.GetLong("15"),
                         dr.GetBool("16"),
                         dr.GetFloat("17"),
                          dr["18"] != null ? (DateTime?)dr.GetDate("18") : null,
                         dr.GetLong("19"),
                         dr["20"] != null ? (DateTime?)dr.GetDate("20") : null,
                         dr.GetString("21"),
                         dr.GetString("22"),
                         dr.GetString("23"),
                         dr["24"] != null ? (long?)dr.GetLong("24") : null,
                         dr["25"] != null ? (DateTime?)dr.GetDate("25") : null,
                         dr.GetString("26"),
                         dr.GetString("27")
                        ));
                }
            }
            // The page is built even when the list is null, with bounds read from the first row as
            // in DeliveryMatchQueryResponse.
            result = new PageResult<OrderInfo>(
                 message[0].GetInt("2"),
                 message[0].GetInt("3"),
                 message[0].GetInt("1"),
                 list);

            return result;
        }


        /// <summary>
        /// An order record that cannot be changed after construction, because every setter is
        /// private.
        /// </summary>
        public class OrderInfo
        {
            /// <summary>
            /// 委托单号
            /// </summary>
            public String OrderId
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托商品合约代码
            /// </summary>        
            public String ContractId
            {
                get;
                private set;
            }

            /// <summary>
            /// 会员代码
            /// </summary>        
            public String MemberId
            {
                get;
                private set;
            }

            /// <summary>
            /// 买卖方向：买true、卖false
            /// </summary>        
            public bool BuyDirection
            {
                // Set from the buySell argument, which Convert reads from tag "4" with GetBool.
                get;
                private set;
            }

            /// <summary>
            /// 开平标志
            /// </summary>        
            public String OffsetFlag
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托类型
            /// </summary>        
            public String OrderType
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托方式
            /// </summary>        
            public String OrderWay
            {
                get;
                private set;
            }

            /// <summary>
            /// 详细委托明细
            /// </summary>        
            public String DetailSeq
            {
                get;
                private set;
            }

            /// <summary>
            /// 保证金方式：按金额0，按比例1
            /// </summary>        
            public bool DepositWay
            {
                // Stored as a bool from tag "9"; the summary above describes amount as 0 and ratio
                // as 1.
                get;
                private set;
            }

            /// <summary>
            /// 委托价格
            /// </summary>        
            public long Price
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托数量
            /// </summary>        
            public long Num
            {
                get;
                private set;
            }

            /// <summary>
            /// 剩余委托数量
            /// </summary>        
            public long LeftNum
            {
                get;
                private set;
            }

            /// <summary>
            /// 保证金系数
            /// </summary>        
            public long DepositRate
            {
                get;
                private set;
            }

            /// <summary>
            /// 保证金比例：按金额0，按比例1
            /// </summary>        
            public bool DepositRatio
            {
                get;
                private set;
            }

            /// <summary>
            /// 手续费系数
            /// </summary>        
            public long PoundageRate
            {
                get;
                private set;
            }

            /// <summary>
            /// 手续费比例：按金额0，按比例1
            /// </summary>        
            public bool PoundageRatio
            {
                get;
                private set;
            }

            /// <summary>
            /// 税款系数
            /// </summary>        
            public float TaxRate
            {
                // The only float field; it comes from tag "17" through GetFloat.
                get;
                private set;
            }

            /// <summary>
            /// 申报有效期
            /// </summary>        
            public DateTime? Validity
            {
                // Null when tag "18" is absent from the row.
                get;
                private set;
            }

            /// <summary>
            /// 经办交易员
            /// </summary>        
            public long DealOperator
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托时间
            /// </summary>        
            public DateTime? OrderTime
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托IP
            /// </summary>        
            public String OrderIp
            {
                get;
                private set;
            }

            /// <summary>
            /// 委托状态
            /// </summary>        
            public String OrderState
            {
                get;
                private set;
            }

            /// <summary>
            /// 撤单记录编号
            /// </summary>        
            public String CancleOrderId
            {
                get;
                private set;
            }

            /// <summary>
            /// 申请撤单会员工号
            /// </summary>        
            public long? CancleOperator
            {
                // Nullable; it stays null when tag "24" is missing.
                get;
                private set;
            }

            /// <summary>
            /// 撤单委托时间
            /// </summary>        
            public DateTime? CancleTime
            {
                get;
                private set;
            }

            /// <summary>
            /// 撤单IP
            /// </summary>        
            public String CancleIp
            {
                get;
                private set;
            }

            /// <summary>
            /// 备注
            /// </summary>        
            public String Remark
            {
                get;
                private set;
            }

            /// <summary>
            /// Copies each argument into the matching property without checks, so null strings and
            /// null dates are stored as given. The parameter order must match the argument order
            /// used in Convert.
            /// </summary>
            public OrderInfo(
                 String orderId,
                 String contractId,
                 String memberId,
                 bool buySell,
                 String flag,
                 String orderType,
                 String orderWay,
                 String detailSeq,
                 bool depositWay,
                 long price,
                 long num,
                 long leftNum,
                 long depositRate,
                 bool depositRatio,
                 long poundageRate,
                 bool poundageRatio,
                 float taxRate,
                 DateTime? validity,
                 long dealOperator,
                 DateTime? orderTime,
                 String orderIp,
                 String orderState,
                 String cancleOrderId,
                 long? cancleOperator,
                 DateTime? cancleTime,
                 String cancleIp,
                 String remark
                )
            {
                this.OrderId = orderId;
                this.ContractId = contractId;
                this.MemberId = memberId;
                // The buySell parameter is stored as BuyDirection, and flag is stored as
                // OffsetFlag below.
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
    }
}
