/*
 * Reads a funds in/out report into FinancingInfo objects, one per body row, and returns them with
 * the message type.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 上报出入金查询请求
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.PLATFORM_FUNCTION_1218
	/// </summary>
	internal static class FinancingAdd_1218
	{
		/// <summary>
		/// 出入金查询请求
		/// </summary>
		public class Request : IPacketParser<FinancingInfo[]>
		{
			/// <summary>
			/// ID
			/// </summary>
			private const string ID = "1";
			/// <summary>
			/// 会员编号
			/// </summary>
			private const string MEMBER_ID = "2";
			/// <summary>
			/// 币种代码 
			/// </summary>
			private const string CUR_ID = "3";
			/// <summary>
			/// 存情
			/// </summary>
			private const string AMOUNT = "4";
			/// <summary>
			/// 出入金标识
			/// </summary>
			private const string TYPE = "5";
			/// <summary>
			/// 操作员ID
			/// </summary>
			private const string OPERATOR_ID = "10";
			/// <summary>
			/// 交易员
			/// </summary>
			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer)
			{
				this.Dealer = dealer;
			}

			public IPacketResult<FinancingInfo[]> Parse(JALRITIA.Net.Message message)
			{
				// The body must be parsed before Count and row indexing are used.
				message.ParseBody();
				FinancingInfo[] infos = new FinancingInfo[message.Count];
				for (int i = 0; i < infos.Length; i++)
				{
					var row = message[i];
					// Remark has no key here and stays null. The operator id is read from key "10"
					// rather than from the number following TYPE.
					infos[i] = new FinancingInfo
					{
						FinancingId = row.GetLong(ID),
						MemberId = row.GetString(MEMBER_ID),
						CurId = row.GetString(CUR_ID),
						Amount = row.GetLong(AMOUNT),
						Type = row.GetString(TYPE),
						OperatorId = row.GetLong(OPERATOR_ID)
					};
				}
				// An empty body gives an empty array, not null.
				return new PacketResult<FinancingInfo[]>(PacketUtils.MessageType(message), infos);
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
