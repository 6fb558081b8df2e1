using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 资金划转推送（548）. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class FundTransfer_548
    {
        public class Request : IPacketParser<FundTransfer[]>
        {
            private const string CUR_ID = "1";
            private const string TRANSFER_IN = "2";
            private const string TRANSFER_OUT = "3";
            private const string ITEM_ID = "4";
            private const string AMOUNT = "5";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<FundTransfer[]> Parse(Message message)
            {
                message.ParseBody();
                FundTransfer[] infos = new FundTransfer[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new FundTransfer
                    {
                        CurId = row.GetString(CUR_ID),
                        TransferIn = row.GetString(TRANSFER_IN),
                        TransferOut = row.GetString(TRANSFER_OUT),
                        ItemId = (ItemId)row.GetInt(ITEM_ID),
                        Amount = row.GetLong(AMOUNT)
                    };
                }
                return new PacketResult<FundTransfer[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
