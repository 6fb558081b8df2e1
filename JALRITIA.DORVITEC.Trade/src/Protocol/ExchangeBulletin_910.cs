using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// Parser for the packet listing exchange bulletins.
    /// </summary>
    internal static class ExchangeBulletin_910
    {

        public class Request : IPacketParser<ExchangeBulletin[]>
        {

            /// <summary>
            /// Field keys used to look up each column in a message row.
            /// </summary>
            private const string ID = "1",
                                MEMBER_ID = "2",
                                TITLE = "3",
                                CONTEXT = "4",
                                TYPE = "5",
                                EFFECTIVE_TIME = "6";

            public Dealer Dealer { get; private set; }

            public Request(Dealer dealer)
            {
                this.Dealer = dealer;
            }

            public IPacketResult<ExchangeBulletin[]> Parse(JALRITIA.Net.Message message)
            {
                message.ParseBody();
                // Yields one bulletin per body row in message order; an empty body gives an empty
                // array.
                ExchangeBulletin[] r = new ExchangeBulletin[message.Count];
                for (int i = 0; i < message.Count; i++)
                {
                    DataRow dr = message[i];
                    // TYPE is cast to BulletinDisplayStyle without range checking, so an unlisted
                    // number passes through as is.
                    r[i] = new ExchangeBulletin(dr.GetLong(ID), dr.GetString(MEMBER_ID),
                     dr.GetString(TITLE), dr.GetString(CONTEXT), (BulletinDisplayStyle)dr.GetInt(TYPE),
                     dr.GetDate(EFFECTIVE_TIME));
                }
                return new PacketResult<ExchangeBulletin[]>(
                    PacketUtils.MessageType(message), r);
            }


            /// <summary>
            /// Non-generic interface entry that forwards to the typed Parse.
            /// </summary>
            IPacketResult IPacketParser.Parse(JALRITIA.Net.Message message)
            {
                return Parse(message);
            }


        }
    }
}
