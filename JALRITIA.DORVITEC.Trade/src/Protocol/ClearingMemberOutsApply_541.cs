/*
 * Turns a reply message into an array of clearing-member outgoing-fund applications, one per data
 * row. Each row's fields are read by the numeric keys declared below, and the array is wrapped
 * with the message's type in a PacketResult.
 */
using System;
using System.Text;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class ClearingMemberOutsApply_541 {
		public class Request : IPacketParser<ClearingMemberOutsApply[]> {
			const string ID = "1";// long：Long；不允许为空
			const string MEMBER_ID = "2";// string：String；不允许为空
			const string BANK_ID = "3";// long：Long；不允许为空
			const string TYPE = "4";// string：String；不允许为空
			const string FUND = "5";// long：Long；不允许为空
			const string CUR_ID = "6";// string：String；不允许为空
			const string REMARK = "7";// string：String；不允许为空

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<ClearingMemberOutsApply[]> Parse(Message message) {
				message.ParseBody();
				// The array is sized from message.Count after ParseBody has been called, so a body
				// with no rows yields an empty array rather than null.
				ClearingMemberOutsApply[] result = new ClearingMemberOutsApply[message.Count];
				for (int i = 0; i < message.Count; i++) {
					DataRow dr = message[i];
					result[i] = new ClearingMemberOutsApply {
						Id = dr.GetLong(ID),
						MemberId = dr.GetString(MEMBER_ID),
						BankId = dr.GetLong(BANK_ID),
						Type = dr.GetString(TYPE),
						Fund = dr.GetLong(FUND),
						CurId = dr.GetString(CUR_ID),
						Remark = dr.GetString(REMARK)
					};
				}
				return new PacketResult<ClearingMemberOutsApply[]>(PacketUtils.MessageType(message), result);
			}

			/// <summary>
			/// Explicit untyped entry point that forwards to the typed Parse, so callers holding
			/// only IPacketParser get the same result.
			/// </summary>
			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
