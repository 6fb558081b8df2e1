/*
 * Builds order placement requests and parses their replies. Request.Create packs one or more
 * orders into a single message of type "80", one row per order, and takes the header's exchange
 * and operator from the first order. Response.Parse turns each reply row into an OrderResponse and
 * gives it an id made from the request id in header field "34" plus its row index. It returns them
 * together with the message type and a response code.
 */
using System;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 下单
    /// </summary>
    static class Order_80
    {
        /// <summary>
        /// 下单
        /// 格式化器
        /// </summary>
        public static class Request
        {
            //## 请求参数      
            const String EXCHANGE_ID = "207";   //交易所代码     	
            /// <summary>
            /// These request keys differ from the keys the list parsers read for similar fields, so
            /// request and reply keys cannot be used in place of each other.
            /// </summary>
            const String CONTRACT_ID = "55";    //商品代码       	
            const String CLIENT_ID = "50";      //交易账号       	
            const String BUY_DIRECTION = "54";  //买卖标志       	
            const String OFFSET_FLAG = "21";    //开平标志       	
            const String ORDER_TYPE = "40";     //委托类型       	
            const String DEPOSIT = "71";        //保证金处理方式   	
            const String DETAIL_SEQ = "91";     //明细流水号     	
            const String PRICE = "44";          //成交价格       	
            const String QTT = "38";            //成交数量       	
            const String VALIDATE = "92";       //有效期         	
            const String REMARK = "94";         //备注           	

            public static Message Create(params OrderInfo[] infos)
            {
                // Needs at least one order, since an empty call throws at infos[0]. Orders with a
                // different exchange or operator still get their own rows but share the first
                // order's header.
                Message ret = Packet.CreateRequestMessage("80", infos[0].ExchangeId, null, null, infos[0].Operator.ToString(), null);

                foreach (OrderInfo info in infos)
                {
                    DataRow dr = ret.NewRow();

                    // Required fields are chained; enums go out as their integer values and
                    // direction and deposit handling as booleans.
                    dr.SetString(EXCHANGE_ID, info.ExchangeId)
                        .SetString(CONTRACT_ID, info.ContractId)
                        .SetString(CLIENT_ID, info.ClientId)
                        .SetBool(BUY_DIRECTION, info.BuyDirection)
                        .SetInt(OFFSET_FLAG, (int)info.OffsetFlag)
                        .SetInt(ORDER_TYPE, (int)info.OrderType)
                        .SetBool(DEPOSIT, info.DepositWay)
                        .SetLong(PRICE, info.OrderPrice)
                        .SetLong(QTT, info.OrderQtt);

                    // Validity, remark and detail sequence are written only when set, so a missing
                    // value leaves the field out of the row instead of sending an empty one.
                    if (info.Validity != null)
                    {
                        dr.SetDate(VALIDATE, info.Validity.Value);
                    }
                    if (info.Remark != null)
                    {
                        dr.SetString(REMARK, info.Remark);
                    }
                    if (info.DetailSeq != null)
                    {
                        dr.SetString(DETAIL_SEQ, info.DetailSeq);
                    }
                }

                return ret;
            }
        }
        
        /// <summary>
        /// 下单
        /// 结果解析器
        /// </summary>
        public class Response : IPacketParser<OrderResponse[]>
        {
            //## 下单请求回报

            //订单号   ORDER_ID     VARCHAR   13      否       
            const String ORDER_ID = "11";
            //结果代码   RESULT_CODE   INTEGE        否       
            const String RESULT_CODE = "93";
            //备注 REMARK    VARCHAR   256     是       
            const String REMARK = "94";
            //委托时间  ORDER_TIME    CHAR(8)   8       否       
            const String ORDER_TIME = "23";
            //保证金金额或保证金比例     DEPOSIT_RATE      BIGINT        否       
            const String DEPOSIT_RATE = "15";
            //保证金比              DEPOSIT_RATIO     BOOLEAN       否           
            const String DEPOSIT_RATIO = "16";
            //保证金收码方式 DEPOSIT_TYPE      INTEGER       否              
            const String DEPOSIT_TYPE = "17";
            //手续费金额或手续费比例     POUNDAGE_RATE    BIGINT        否       
            const String POUNDAGE_RATE = "18";
            //手续费比 POUNDAGE_RATIO   BOOLEAN       否        
            const String POUNDAGE_RATIO = "19";
            //委托IP 	ORDER_IP       	VARCHAR(15)  N		委托客户端IP地址       	
            const String ORDER_IP = "24";
            //撤单时间 	CANCEL_TIME    	TIMESTAMP   N		撤单时间       	
            const String CANCEL_TIME = "28";
            //撤单IP 	CANCEL_IP      	VARCHAR(15) N		撤单客户端IP地址       	
            const String CANCEL_IP = "29";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }
            public IPacketResult<OrderResponse[]> Parse(Message message)
            {
                message.ParseBody();

                // Header field "34" is read once and shared by every row of this reply.
                String requestId = message.Header.GetString("34");
                OrderResponse[] infos = new OrderResponse[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];

                    // Each result id is the request id text followed by the row index, e.g.
                    // request id "1005" and row 2 give "10052". A null request id gives just the
                    // index, because string concatenation treats null as empty.
                    infos[i] = new OrderResponse(
                        row.GetString(ORDER_ID),
                        row.GetInt(RESULT_CODE),
                        row.GetString(REMARK),
                        row.GetDate(ORDER_TIME),
                        row.GetLong(DEPOSIT_RATE),
                        row.GetBool(DEPOSIT_RATIO),
                        (DepositCountType)row.GetInt(DEPOSIT_TYPE),
                        row.GetLong(POUNDAGE_RATE),
                        row.GetBool(POUNDAGE_RATIO),
                        row.GetString(ORDER_IP),
                        row.GetDate(CANCEL_TIME),
                        row.GetString(CANCEL_IP),
                        requestId + i
                    );
                }

                // Unlike the list parsers, this result also carries
                // PacketUtils.ResponseCode(message), so callers can check the overall outcome as
                // well as each row's RESULT_CODE.
                return new PacketResult<OrderResponse[]>(message.MessageType(), infos, PacketUtils.ResponseCode(message));
            }

            /// <summary>
            /// Explicit non-generic implementation that returns the typed result.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return this.Parse(message);
            }
        }
    }
}
