/*
 * Builds GroupTactics entries from a user-group privilege list reply, one per body row, and
 * returns them with the message type.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 用户组权限列表
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.PLATFORM_FUNCTION_61
	/// </summary>
	internal static class GroupTactics_61
	{
		/// <summary>
		/// 用户组权限列表请求
		/// </summary>
		public class Response : IPacketParser<GroupTactics[]>
		{
			/// <summary>
			/// 组ID
			/// </summary>
			public const string GROUP_ID = "1";
			/// <summary>
			/// 市场编号 
			/// </summary>
			public const string EXCHANGE_ID = "2";
			/// <summary>
			/// 类型
			/// </summary>
			public const string TYPE = "3";
			/// <summary>
			/// 代码
			/// </summary>
			public const string REF_ID = "4";
			/// <summary>
			/// 权限ID 
			/// </summary>
			public const string PROVILEGE_ID = "5";

			public Dealer Dealer { get; private set; }
			public Response(Dealer dealer)
			{
				this.Dealer = dealer;
			}

            public IPacketResult<GroupTactics[]> Parse(JALRITIA.Net.Message message)
			{
                // Parsing the body first makes Count and row access available.
                message.ParseBody();
                var rs = new PacketResult<GroupTactics[]>(PacketUtils.MessageType(message), new GroupTactics[message.Count]);
                for (int i = 0; i < message.Count; i++)
                {
                    var row = message[i];
                    // The type column is read as an int and cast straight to GroupPrivilegeType.
                    // C# does not check this cast, so a value with no matching member passes
                    // through as a bare number.
                    GroupTactics ft = new GroupTactics(
                        groupId: row.GetString(GROUP_ID),
                        exchangeId: row.GetString(EXCHANGE_ID),
                        type: (GroupPrivilegeType)row.GetInt(TYPE),
                        refId: row.GetString(REF_ID),
                        privilegeId: row.GetLong(PROVILEGE_ID)
                    );
                    // Each entry is stored at the index its row had in the message, keeping the
                    // order the rows arrived in.
                    rs.Result[i] = ft;
                }
                return rs;
			}

			/// <summary>
			/// Forwards the non-generic interface call to the typed Parse.
			/// </summary>
			IPacketResult IPacketParser.Parse(Message message)
			{
				return this.Parse(message);
			}
		}
	}
}
