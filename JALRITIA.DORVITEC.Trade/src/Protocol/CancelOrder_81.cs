/*
 * Builds the cancel-order request frame and turns the reply frame into one result per order.
 * Request.Create writes a type-81 header from the request's exchange, member, client and operator,
 * then adds one body row for each order ID the request enumerates. Response.Parse reads every
 * reply row into a CancelOrderResponse and wraps the array with the reply's message type and
 * response code.
 */
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using System.Text;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 向服务器发送撤单申请并解析撤单应答。
    /// </summary>
    /// <remarks>
    /// <para>请求帧： <see cref="Request"/> ；<br />
    /// 响应帧： <see cref="Response"/> 。</para>
    /// </remarks>
    internal class CancelOrder_81
    {
        public CancelOrder_81() { }

        /// <summary>
        /// 撤单申请消息体
        /// </summary>
        public static class Request
        {
            private const string CLIENT_ID = "50";
            private const string CANCEL_ORDER_ID = "44";

            public static JALRITIA.Net.Message Create(CancelOrderRequest request)
            {
                JALRITIA.Net.Message message = Packet.CreateRequestMessage("81",
                    request.ExchangeId, request.MemberId, request.ClientId, request.Operator.ToString(), null);
                // One message can cancel several orders. Each row repeats the client ID next to
                // one order ID, and a request that yields no IDs produces no rows.
                foreach (string orderId in request)
                {
                    message.NewRow()
                        .SetString(CLIENT_ID, request.ClientId)
                        .SetString(CANCEL_ORDER_ID, orderId);
                }
                return message;
            }
        }

        /// <summary>
        /// 应答消息体
        /// </summary>
        public class Response : IPacketParser<CancelOrderResponse[]>
        {
            private const string ORDER_ID = "11"; // 原报单号 11 字符，12
            private const string CANCLE_ORDER_ID = "12"; // 12 撤单报单号 字符，12
            private const string RESULT_CODE = "93"; // 93 单笔撤单请求结果 整数，4，撤单成功（0），撤单失败（1）
            private const string REMARK = "94"; // 94 撤单成功情况下返回的备注 字符，280
            private const string DEPOSIT_RATE = "15"; // 15 交易保证金金额（整数）
            private const string DEPOSIT_RATIO = "16"; // 16 实时收取交易保证金方式（Y按比例,N按定值）
            private const string DEPOSIT_TYPE = "17"; // 17 撤单交易保证金退还方式（1：全退 0：比例退）
            private const string POUNDAGE_RATE = "18"; // 18 交易手续费金额（整数）
            private const string POUNDAGE_RATIO = "19"; // 19 实时收取交易手续费方式（Y按比例,N按定值）
            private const string ORDER_IP = "20"; // 20 原报单IP 字符 512
            private const string CANCEL_TIME = "28"; // 28 撤单时间（时间戳）
            private const string CANCEL_IP = "29"; // 29 撤单IP 字符 512

            public Response(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public Dealer Dealer { get; private set; }

            public IPacketResult<CancelOrderResponse[]> Parse(JALRITIA.Net.Message message)
            {
                message.ParseBody();
                // The array is sized from the row count, so ParseBody must run first; an empty
                // body gives an empty array.
                CancelOrderResponse[] result = new CancelOrderResponse[message.Count];
                for (int i = 0; i < result.Length; i++)
                {
                    DataRow row = message[i];
                    // The result code is read as an int and both ratio flags as bools. The refund
                    // type is cast straight to DepositCountType, so an unlisted number passes
                    // through as is.
                    result[i] = new CancelOrderResponse(row.GetString(ORDER_ID), row.GetString(CANCLE_ORDER_ID), row.GetInt(RESULT_CODE), row.GetString(REMARK), row.GetLong(DEPOSIT_RATE), row.GetBool(DEPOSIT_RATIO), (DepositCountType)row.GetInt(DEPOSIT_TYPE), row.GetLong(POUNDAGE_RATE), row.GetBool(POUNDAGE_RATIO), row.GetString(ORDER_IP), row.GetDate(CANCEL_TIME), row.GetString(CANCEL_IP));
                }

                return new PacketResult<CancelOrderResponse[]>(PacketUtils.MessageType(message), result, PacketUtils.ResponseCode(message));
            }

            IPacketResult IPacketParser.Parse(JALRITIA.Net.Message message)
            {
                // Untyped entry point that forwards to the typed Parse.
                return Parse(message);
            }
        }
    }
}
