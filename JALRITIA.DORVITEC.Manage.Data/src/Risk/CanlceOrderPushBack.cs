/*
 * Turns a pushed cancel notification into a single CancleOrderInfoPush. Convert reads every field
 * from the first row only, pulling each value by its string key into a local. It then passes all
 * 29 locals positionally to the constructor, which copies them into properties with private
 * setters. An empty message returns null, and rows after the first are ignored.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class CanlceOrderPushBack:MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CanlceOrderPushBack));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // This check must stay ahead of every message[0] access below.
            if (message.IsEmpty)
                return null;
            CancleOrderInfoPush valueBack=null;
            #region 获取相应字段
            // The order id comes from key "26" while key "1" holds the cancel order id, so the
            // keys do not follow the constructor's argument order. Key "17" is never read.
            string orderId = message[0].GetString("26");
            string exchangeId = message[0].GetString("2");
            string contractId = message[0].GetString("3");
            string clientId = message[0].GetString("4");
            string clearingClientId = message[0].GetString("5");
            bool buySell = message[0].GetBool("6");
            string flag = message[0].GetString("7");
            string orderType = message[0].GetString("8");
            string orderWay = message[0].GetString("9");
            string detailSeq = message[0].GetString("10");
            bool depositWay = message[0].GetBool("11");//0金额 1资金比率
            long price = message[0].GetLong("12");
            long num = message[0].GetLong("13");
            long leftNum = message[0].GetLong("14");
            long depositRate = message[0].GetLong("15");
            bool depositRatio = message[0].GetBool("16");
            long poundageRate = message[0].GetLong("18");
            bool poundageRatio = message[0].GetBool("19");
            float taxRate = message[0].GetFloat("20");
            // The indexer is tested before GetDate, so a missing key yields a null DateTime?
            // instead of reaching GetDate. The same pattern covers keys "23" and "28".
            DateTime? validity = message[0]["21"] == null ? (DateTime?)null : message[0].GetDate("21");
            long dealOperator = message[0].GetLong("22");
            DateTime? orderTime = message[0]["23"] == null ? (DateTime?)null : message[0].GetDate("23");
            string orderIp = message[0].GetString("24");
            string orderState = message[0].GetString("25");
            string cancleOrderId = message[0].GetString("1");
            long cancleOperator = message[0].GetLong("27");
            DateTime? cancleTime = message[0]["28"] == null ? (DateTime?)null : message[0].GetDate("28");
            string cancleIp = message[0].GetString("29");
            string remark = message[0].GetString("30");
            #endregion
            // The arguments are positional, and many neighbours share a type, such as the string
            // ids and the longs price, num and leftNum. Reordering either this call or the
            // constructor signature would silently swap values rather than fail to compile.
            valueBack = new CancleOrderInfoPush(orderId, exchangeId, contractId, clientId, clearingClientId, buySell, flag, orderType, orderWay, detailSeq, depositWay, price, num, leftNum,
    depositRate, depositRatio, poundageRate, poundageRatio, taxRate, validity, dealOperator, orderTime, orderIp, orderState, cancleOrderId, cancleOperator, cancleTime, cancleIp, remark);
            return valueBack;
        }

        /// <summary>
        /// 撤销推送信息
        /// </summary>
        public class CancleOrderInfoPush
        {
            /// <summary>
            /// A plain one-to-one copy with no validation. buySell is stored as BuyDirection and
            /// flag as OffsetFlag, the only parameters whose property names differ.
            /// </summary>
            public CancleOrderInfoPush( string orderId, string exchangeId,string contractId,string clientId,string clearingClientId,bool buySell,string flag,string orderType,
                string orderWay,string detailSeq,bool depositWay,long price,long num,long leftNum,long depositRate,bool depositRatio,
    long poundageRate,bool poundageRatio,float taxRate,DateTime? validity,long dealOperator,DateTime? orderTime,string orderIp,string orderState,
                string cancleOrderId,long cancleOperator,DateTime? cancleTime,string cancleIp,string remark)
            {
                OrderId = orderId;
                ExchangeId = exchangeId;
                ContractId = contractId;
                ClientId = clientId;
                ClearingClientId = clearingClientId;
                BuyDirection = buySell;
                OffsetFlag = flag;
                OrderType = orderType;
                OrderWay = orderWay;
                DetailSeq = detailSeq;
                DepositWay = depositWay;
                Price = price;
                Num = num;
                LeftNum = leftNum;
                DepositRate = depositRate;
                DepositRatio = depositRatio;
                PoundageRate = poundageRate;
                PoundageRatio = poundageRatio;
                TaxRate = taxRate;
                Validity = validity;
                DealOperator = dealOperator;
                OrderTime = orderTime;
                OrderIp = orderIp;
                OrderState = orderState;
                CancleOrderId = cancleOrderId;
                CancleOperator = cancleOperator;
                CancleTime = cancleTime;
                CancleIp = cancleIp;
                Remark = remark;
            }
            /// <summary>
            /// 委托编号
            /// </summary>
            public string OrderId { get; private set; }
            /// <summary>
            /// 交易市场
            /// </summary>
            public string ExchangeId { get; private set; }
            /// <summary>
            /// 合约代码
            /// </summary>
            public string ContractId { get; private set; }
            /// <summary>
            /// 客户号
            /// </summary>
            public string ClientId { get; private set; }
            /// <summary>
            /// 清算客户号
            /// </summary>
            public string ClearingClientId { get; private set; }
            /// <summary>
            /// 买0/卖1
            /// </summary>
            public bool BuyDirection { get; private set; }
            /// <summary>
            /// 开平标志
            /// </summary>
            public string OffsetFlag { get; private set; }
            /// <summary>
            /// 委托类型
            /// </summary>
            public string OrderType { get; private set; }
            /// <summary>
            /// 委托方式
            /// </summary>
            public string OrderWay { get; private set; }
            /// <summary>
            /// 委托序号
            /// </summary>
            public string DetailSeq { get; private set; }
            /// <summary>
            /// 0 金额/1 资金比率
            /// </summary>
            public bool DepositWay { get; private set; }
            /// <summary>
            /// 委托价格
            /// </summary>
            public long Price { get; private set; }
            /// <summary>
            /// 委托数量
            /// </summary>
            public long Num { get; private set; }
            /// <summary>
            /// 剩余未成交量/委托撤销的模糊数量
            /// </summary>
            public long LeftNum { get; private set; }
            /// <summary>
            /// Filled from key "15" and stored exactly as received, with no scaling in this code.
            /// </summary>
            public long DepositRate { get; private set; }
            public bool DepositRatio { get; private set; }
            /// <summary>
            /// Filled from key "18". Its companion flag from key "19" is held in PoundageRatio.
            /// </summary>
            public long PoundageRate { get; private set; }
            public bool PoundageRatio { get; private set; }
            /// <summary>
            /// The only floating-point value in the push, read with GetFloat from key "20".
            /// </summary>
            public float TaxRate { get; private set; }

            /// <summary>
            /// 有效期
            /// </summary>
            public DateTime? Validity { get; private set; }
            /// <summary>
            /// Filled from key "22" as a long.
            /// </summary>
            public long DealOperator { get; private set; }
            /// <summary>
            /// 委托时间
            /// </summary>
            public DateTime? OrderTime { get; private set; }
            /// <summary>
            /// 委托IP
            /// </summary>
            public string OrderIp { get; private set; }
            /// <summary>
            /// 委托状态
            /// </summary>
            public string OrderState { get; private set; }
            /// <summary>
            /// 撤销委托编号
            /// </summary>
            public string CancleOrderId { get; private set; }
            /// <summary>
            /// Filled from key "27" as a long.
            /// </summary>
            public long CancleOperator { get; private set; }
            /// <summary>
            /// 撤销时间
            /// </summary>
            public DateTime? CancleTime { get; private set; }
            /// <summary>
            /// 撤销Ip
            /// </summary>
            public string CancleIp { get; private set; }
            /// <summary>
            /// Filled from key "30". It has no default, so it holds whatever GetString returned.
            /// </summary>
            public string Remark { get; private set; }
        }
    }
}
