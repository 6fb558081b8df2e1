/*
 * Parses a message 882 reply into ReceiptFrzOrUn records, one per body row. It copies the member,
 * goods, quantity, receipt, remark and clearing client fields and turns the operation type flag
 * into a freeze flag.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    static class ReceiptFrzOrUn_882
    {
        //台单解冻解冻
        public class Request : IPacketParser<ReceiptFrzOrUn[]>
        {
            private const String MEMBER_ID = "1";
            private const String GOODS_ID = "2";
            private const String CHANGE_NUM = "3";
            private const String WRECEIPT = "4";
            private const String REMARK = "5";
            private const String OPERATE_TYPE = "6";
            private const String CLEARING_CLIENT_ID = "7";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<ReceiptFrzOrUn[]> Parse(Message message)
            {
                // 消息体解析
                message.ParseBody();
                // The array is sized from message.Count, so zero rows give an empty array.
                ReceiptFrzOrUn[] data = new ReceiptFrzOrUn[message.Count];
                for (int i = 0; i < message.Count; i++)
                {
                    // OPERATE_TYPE is inverted: a true value gives IsFreeze false and a false
                    // value gives IsFreeze true. The CHANGE_NUM field fills ChangeSum.
                    DataRow row = message[i];
                    //标准响应消息中携带的数据
                    data[i] = new ReceiptFrzOrUn
                    {
                        MemberId = row.GetString(MEMBER_ID),
                        GoodsId = row.GetString(GOODS_ID),
                        ChangeSum = row.GetLong(CHANGE_NUM),
                        WReceipt = row.GetString(WRECEIPT),
                        Remark = row.GetString(REMARK),
                        IsFreeze = !row.GetBool(OPERATE_TYPE),
                        ClearingClientId = row.GetString(CLEARING_CLIENT_ID)
                    };
                }

                // The result holds only the message type and the array, with no response code.
                return new PacketResult<ReceiptFrzOrUn[]>(PacketUtils.MessageType(message), data);
            }

            /// <summary>
            /// Forwards to the typed Parse for callers holding only the non-generic interface.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
