/*
 * Parses a receipt cancellation message into one ReceiptCancel per body row, copying each column
 * into the matching property.
 */
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    internal static class ReceiptCancel_860
    {
        public class Request : IPacketParser<ReceiptCancel[]>
        {
            const string WRECEIPT_ID="1";
            const string GOODS_ID = "2";
            const string REGISTER_NUM = "3";
            const string AVAILABLE_NUM = "4";
            const string REAL_NUM = "5";
            const string REMARK = "6";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }

            public IPacketResult<ReceiptCancel[]> Parse(Message message)
            {
                message.ParseBody();
                // Sized by the row count, so an empty message gives an empty array, never null.
                ReceiptCancel[] cancels = new ReceiptCancel[message.Count];
                for (int i = 0; i < cancels.Length; i++)
                {
                    DataRow row = message[i];
                    // RealNum is read as a double while RegisterNum and AvailableNum are read as
                    // longs.
                    cancels[i] = new ReceiptCancel
                    {
                        WreceiptId = row.GetString(WRECEIPT_ID),
                        GoodsId = row.GetString(GOODS_ID),
                        RegisterNum = row.GetLong(REGISTER_NUM),
                        AvailableNum = row.GetLong(AVAILABLE_NUM),
                        RealNum = row.GetDouble(REAL_NUM),
                        Remark = row.GetString(REMARK)

                    };
                }
                // Uses the request-form constructor, so ResponseCode is 0 and IsSuccess is true
                // for every parsed message.
                return new PacketResult<ReceiptCancel[]>(message.MessageType(), cancels);
            }

            /// <summary>
            /// The non-generic IPacketParser entry point forwards to the typed Parse.
            /// </summary>
            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
