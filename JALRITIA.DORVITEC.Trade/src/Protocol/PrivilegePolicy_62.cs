using System;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
    /// <summary>
    /// 权限策略（62）. Field tags follow the order of the data class, from 1.
    /// </summary>
    internal static class PrivilegePolicy_62
    {
        public class Response : IPacketParser<PrivilegePolicy[]>
        {
            private const string ID = "1";
            private const string NAME = "2";
            private const string TYPE = "3";
            private const string REF_ID = "4";

            public Dealer Dealer { get; private set; }

            public Response(Dealer dealer)
            {
                Dealer = dealer;
            }

            /// <summary>
            /// One row gives one item, in row order; an empty body gives an empty array.
            /// </summary>
            public IPacketResult<PrivilegePolicy[]> Parse(Message message)
            {
                message.ParseBody();
                PrivilegePolicy[] infos = new PrivilegePolicy[message.Count];
                for (int i = 0; i < infos.Length; i++)
                {
                    DataRow row = message[i];
                    infos[i] = new PrivilegePolicy(
                        row.GetLong(ID),
                        row.GetString(NAME),
                        (PrivilegeType)row.GetInt(TYPE),
                        row.GetLong(REF_ID));
                }
                return new PacketResult<PrivilegePolicy[]>(message.MessageType(), infos);
            }

            IPacketResult IPacketParser.Parse(Message message)
            {
                return Parse(message);
            }
        }
    }
}
