/*
 * Parses the reply to a deal list query into DealInfo objects. Response reads each body row of the
 * message by numeric field keys and converts the values to strings, flags, enums, longs, a
 * timestamp and a double. It returns them in a packet result tagged with the message type. The
 * Dealer passed in is only stored.
 */
using System;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 成交单列表查询
    /// </summary>
    static class DealList_60
    {
        /// <summary>
        /// 成交单列表查询
        /// 响应数据解析器
        /// </summary>
        public class Response : IPacketParser<DealInfo[]>
        {
            //## 返回数据      
            const String DEAL_ID = "1";                  //成交编号       	
            /// <summary>
            /// Keys are looked up by name in each row, so their values have to match what the
            /// server sends; the order of the constructor arguments does not matter to them.
            /// </summary>
            const String EXCHANGE_ID = "2";                //交易所代码     	
            const String CONTRACT_ID = "3";                //合约代码       	
            const String CLIENT_ID = "4";                  //交易账号       	
            const String CLEARING_CLIENT_ID = "5";       //清算账号       	
            const String BUY_DIRECTION = "6";              //买卖标志       	
            const String OFFSET_FLAG = "7";                //开平标志       	
            const String DEAL_TYPE = "8";                  //成交类型       	
            const String OPERATE_TYPE = "9";                //操作类型       	
            const String DEAL_PRICE = "10";                 //成交价格       	
            const String DEAL_QTT = "11";                   //成交数量       	
            const String DEPOSIT = "12";                     //保证金         	
            const String RECEIPT = "13";                     //货款           	
            const String POUNDAGE = "14";                    //手续费         	
            const String OPEN_COST = "15";                   //开仓费用       	
            const String BALANCE = "16";                     //平仓盈亏       	
            const String SPREAD = "17";                      //点差值         	
            const String DETAIL_SEQ = "18";                  //明细流水号     	
            const String DEAL_TIME = "19";                   //成交时间       	
            const String ORDER_ID = "20";                    //委托单号       	
            const String OPP_ORDER_ID = "21";                //对手委托单号    	
            const String EXCHANGE_RATE = "22";               //成交美元汇率    	
            
            /// <summary>
            /// Kept for callers; Parse does not read it.
            /// </summary>
            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer) { Dealer = dealer; }

            public IPacketResult<DealInfo[]> Parse(Message message)
            {
                // The body is parsed before Count and the rows are read. The result array is sized
                // to the row count, so an empty body gives an empty array, not null.
                message.ParseBody();

                PacketResult<DealInfo[]> ret = new PacketResult<DealInfo[]>(
                    message.MessageType(),
                    new DealInfo[message.Count]);

                for (int i = 0; i < message.Count; i++)
                {
                    DataRow row = message[i];

                    // Enum fields arrive as integers and are cast without range checks, so an
                    // unknown code becomes an unnamed enum value rather than an error. Row i fills
                    // result index i, which keeps the server's order.
                    ret.Result[i] = new DealInfo(
                        row.GetString(DEAL_ID),
                        row.GetString(EXCHANGE_ID),
                        row.GetString(CONTRACT_ID),
                        row.GetString(CLIENT_ID),
                        row.GetString(CLEARING_CLIENT_ID),
                        row.GetBool(BUY_DIRECTION),
                        (OffsetFlag)row.GetInt(OFFSET_FLAG),
                        (OrderType)row.GetInt(DEAL_TYPE),
                        (OperateType)row.GetInt(OPERATE_TYPE),
                        row.GetLong(DEAL_PRICE),
                        row.GetLong(DEAL_QTT),
                        row.GetLong(DEPOSIT),
                        row.GetLong(RECEIPT),
                        row.GetLong(POUNDAGE),
                        row.GetLong(OPEN_COST),
                        row.GetLong(BALANCE),
                        row.GetLong(SPREAD),
                        row.GetString(DETAIL_SEQ),
                        row.GetDate(DEAL_TIME),
                        row.GetString(ORDER_ID),
                        row.GetString(OPP_ORDER_ID),
                        row.GetDouble(EXCHANGE_RATE));
                }

                return ret;
            }

            /// <summary>
            /// Explicit non-generic entry point for callers that hold only IPacketParser; it
            /// returns the same typed result.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return this.Parse(message);
            }
        }
    }
}
