/*
 * Converts a withdrawal-approval reply into MemberOutsReview objects, one per body row, and
 * returns them with the message type.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 出金审批数据
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.PLATFORM_FUNCTION_546
	/// </summary>
	internal static class MemberOutsReview_546
	{
		/// <summary>
		///  出金审批数据
		/// </summary>
		public class Request : IPacketParser<MemberOutsReview[]>
		{
			/// <summary>
			/// ID
			/// </summary>
			private const string ID = "1";
			/// <summary>
			/// 会员ID
			/// </summary>
			private const string MEMBER_ID = "2";
			/// <summary>
			/// 银行id
			/// </summary>
			private const string BANK_ID = "3";
			/// <summary>
			///  类型（国内用人民币;
			/// </summary>
			private const string TYPE = "4";
			/// <summary>
			/// 资金量 
			/// </summary>
			private const string FUND = "5";
			/// <summary>
			/// 货币编号 
			/// </summary>
			private const string CUR_ID = "6";
			/// <summary>
			/// 备注
			/// </summary>
			private const string REMARK = "7";
			/// <summary>
			/// 状态 
			/// </summary>
			private const string STATUS = "8";

			public Dealer Dealer { get; private set; }
			public Request(Dealer dealer)
			{
				this.Dealer = dealer;
			}

            public IPacketResult<MemberOutsReview[]> Parse(JALRITIA.Net.Message message)
			{
				// Count and row access below depend on the body being parsed here.
				message.ParseBody();
				MemberOutsReview[] infos = new MemberOutsReview[message.Count];
				for (int i = 0; i < message.Count; i++)
				{
					var row = message[i];
					// The id fields use mixed types: Id and BankId are read as long, while
					// MemberId and CurId are strings. STATUS is read as an int and cast unchecked
					// to MemberOutsStates, so an unknown code stays a bare number.
					infos[i] = new MemberOutsReview
					{
						Id = row.GetLong(ID),
						MemberId = row.GetString(MEMBER_ID),
						BankId = row.GetLong(BANK_ID),
						Type = row.GetString(TYPE),
						Fund = row.GetLong(FUND),
						CurId = row.GetString(CUR_ID),
						Remark = row.GetString(REMARK),
						Status = (MemberOutsStates)row.GetInt(STATUS)
					};
				}
				// A reply with no rows gives an empty array.
				return new PacketResult<MemberOutsReview[]>(PacketUtils.MessageType(message), infos);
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
