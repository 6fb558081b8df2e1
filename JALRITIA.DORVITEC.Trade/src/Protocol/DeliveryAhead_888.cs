using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 提前交割申报推送（888）. Exchange, contract and member come from the header as in 874; the
    /// rows carry the direction, the rollback flag and the cargo and position lists with the
    /// tags of 874.
    /// </summary>
    internal static class DeliveryAhead_888
    {
        public class Request : IPacketParser<DeliveryAhead[]>
        {
            private const string LIST_CARGO = "10";
            private const string CADO_ID = "1";
            private const string MATCH_QTT1 = "2";
            private const string LIST_POSITION = "11";
            private const string POSITION_ID = "1";
            private const string MATCH_QTT2 = "2";
            private const string DELIVERY_BALANCE = "3";
            private const string AHEAD = "12";
            private const string ROLL_BACK = "13";
            private const string BUY_DIRECTION = "14";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<DeliveryAhead[]> Parse(Message message)
            {
                message.ParseBody();
                var result = new DeliveryAhead[message.Count];
                string exchangeId = message.ExchangeId();
                string contractId = message.ContractId();
                string clientId = exchangeId + message.MemberId();
                for (int i = 0; i < message.Count; i++)
                {
                    var row = message[i];
                    var ahead = new DeliveryAhead
                    {
                        ExchangeId = exchangeId,
                        ContractId = contractId,
                        ClientId = clientId,
                        Ahead = row[AHEAD] != null ? row.GetBool(AHEAD) : true,
                        IsRollBack = row[ROLL_BACK] != null ? row.GetBool(ROLL_BACK) : false,
                        IsBuyDirection = row.GetBool(BUY_DIRECTION)
                    };
                    var list = row.GetGroup(LIST_CARGO);
                    if (list != null)
                    {
                        foreach (DataRow row2 in list)
                        {
                            ahead.CargoLists.Add(new CargoList() { CardId = row2.GetString(CADO_ID), MatchQtt = row2.GetLong(MATCH_QTT1) });
                        }
                    }
                    list = row.GetGroup(LIST_POSITION);
                    if (list != null)
                    {
                        foreach (DataRow row2 in list)
                        {
                            ahead.PositionLists.Add(new PositionList() { DetailSeq = row2.GetString(POSITION_ID), MatchQtt = row2.GetLong(MATCH_QTT2), DeliveryBalance = row2.GetLong(DELIVERY_BALANCE) });
                        }
                    }
                    result[i] = ahead;
                }
                return new PacketResult<DeliveryAhead[]>(message.MessageType(), result);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return this.Parse(message);
            }
        }
    }
}
