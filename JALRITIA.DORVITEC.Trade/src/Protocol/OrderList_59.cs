/*
 * Parses the reply to an order list query into OrderInfo objects, one per body row, in the order
 * the server sends them. Each field is read by a numeric key and converted to a string, flag,
 * long, float, date or enum. Three fields that may be absent are checked for null first and become
 * nullable values. The result carries the message type; the stored Dealer is not read.
 */
using System;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 委托单列表查询
    /// </summary>
    static class OrderList_59
    {
        /// <summary>
        /// 委托单列表查询 回报
        /// </summary>
        public class Response : IPacketParser<OrderInfo[]>
        {
            //## 返回数据      
            const String ORDER_ID = "1";              //委托单号      	
            const String EXCHANGE_ID = "2";            //交易所代码     	
            const String CONTRACT_ID = "3";            //合约代码       	
            const String CLIENT_ID = "4";              //交易账号       	
            const String CLEARING_CLIENT_ID = "5";   //清算账号       	
            const String BUY_DIRECTION = "6";          //买卖标志       	
            const String OFFSET_FLAG = "7";            //开平标志       	
            const String ORDER_TYPE = "8";            //委托类型       	
            const String ORDER_WAY = "9";             //委托方式       	
            const String DETAIL_SEQ = "10";            //明细流水号     	
            const String DEPOSIT_WAY = "11";           //保证金处理方式   	
            const String ORDER_PRICE = "12";           //委托价格       	
            const String ORDER_QTT = "13";             //委托数量       	
            const String LEFT_QTT = "14";              //委托单剩余数量  	
            /// <summary>
            /// DEPOSIT_RATE and POUNDAGE_RATE each come with a boolean from DEPOSIT_RATIO and
            /// POUNDAGE_RATIO that tells whether the value is a ratio or an amount.
            /// </summary>
            const String DEPOSIT_RATE = "15";           //保证金值       	
            const String DEPOSIT_RATIO = "16";          //保证金比       	
            const String DEPOSIT_TYPE = "17";           //保证金收码方式   	
            const String POUNDAGE_RATE = "18";          //手续费值       	
            const String POUNDAGE_RATIO = "19";         //手续费比       	
            const String TAX_RATE = "20";              //费税比例       	
            const String VALIDITY = "21";              //委托单有效期    	
            /// <summary>
            /// OPERATOR is read as a long; Order_80 writes the same property into its request
            /// header with ToString.
            /// </summary>
            const String OPERATOR = "22";              //操作员代码      	
            const String ORDER_TIME = "23";             //委托时间       	
            const String ORDER_IP = "24";              //委托IP         	
            const String STATE = "25";                 //订单状态       	
            const String CANCEL_ORDER_ID = "26";       //撤单流水号     	
            const String CANCEL_OPERATOR = "27";       //删除操作员代码   	
            const String CANCEL_TIME = "28";          //撤单时间       	
            const String CANCEL_IP = "29";             //撤单IP         	
            const String REMARK = "30";                //备注           	

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<OrderInfo[]> Parse(Message message)
            {
                // The body is parsed first, and the array length equals message.Count, so zero
                // rows give an empty array.
                message.ParseBody();

                PacketResult<OrderInfo[]> ret = new PacketResult<OrderInfo[]>(
                    message.MessageType(),
                    new OrderInfo[message.Count]);

                for (int i = 0; i < message.Count; i++)
                {
                    DataRow row = message[i];

                    // Arguments are positional and must follow the OrderInfo constructor order;
                    // enum fields are cast from integers without validation. VALIDITY,
                    // CANCEL_OPERATOR and CANCEL_TIME are tested with row[key] == null before
                    // conversion, so an order with no validity, or one never cancelled, gets null
                    // there and no conversion is attempted. Other fields, including
                    // CANCEL_ORDER_ID and CANCEL_IP, are read directly.
                    ret.Result[i] = new OrderInfo(
                        row.GetString(ORDER_ID),
                        row.GetString(EXCHANGE_ID),
                        row.GetString(CONTRACT_ID),
                        row.GetString(CLIENT_ID),
                        row.GetString(CLEARING_CLIENT_ID),
                        row.GetBool(BUY_DIRECTION),
                        (OffsetFlag)row.GetInt(OFFSET_FLAG),
                        (OrderType)row.GetInt(ORDER_TYPE),
                        row.GetString(ORDER_WAY),
                        row.GetString(DETAIL_SEQ),
                        row.GetBool(DEPOSIT_WAY),
                        row.GetLong(ORDER_PRICE),
                        row.GetLong(ORDER_QTT),
                        row.GetLong(LEFT_QTT),
                        row.GetLong(DEPOSIT_RATE),
                        row.GetBool(DEPOSIT_RATIO), 
                        (DepositCountType)row.GetInt(DEPOSIT_TYPE),
                        row.GetLong(POUNDAGE_RATE),
                        row.GetBool(POUNDAGE_RATIO), 
                        row.GetFloat(TAX_RATE),
                        row[VALIDITY] == null ? null : (DateTime?)row.GetDate(VALIDITY),
                        row.GetLong(OPERATOR),
                        row.GetDate(ORDER_TIME), 
                        row.GetString(ORDER_IP),
                        (OrderState)row.GetInt(STATE), 
                        row.GetString(CANCEL_ORDER_ID),
                        row[CANCEL_OPERATOR] == null ? null : (long?)row.GetLong(CANCEL_OPERATOR),
                        row[CANCEL_TIME] == null ? null : (DateTime?)row.GetDate(CANCEL_TIME),
                        row.GetString(CANCEL_IP),
                        row.GetString(REMARK));
                }

                return ret;
            }

            /// <summary>
            /// Non-generic interface member that forwards to the typed Parse.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return this.Parse(message);
            }
        }    
    }
}
