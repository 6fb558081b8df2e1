/*
 * Turns a reply message into an array of clearing-member outgoing-fund reviews, one per row. Each
 * review has the same fields as an application plus a status, and the array is wrapped with the
 * message's type in a PacketResult.
 */
using System;
using System.Text;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class ClearingMemberOutsReview_542 {
		public class Request : IPacketParser<ClearingMemberOutsReview[]> {
			const string ID = "1";// long：Long；不允许为空
			const string MEMBER_ID = "2";// string：String；不允许为空
			const string BANK_ID = "3";// long：Long；不允许为空
			const string TYPE = "4";// string：String；不允许为空
			const string FUND = "5";// long：Long；不允许为空
			const string CUR_ID = "6";// string：String；不允许为空
			const string REMARK = "7";// string：String；不允许为空
			const string STATUS = "8";// int：Int；不允许为空

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<ClearingMemberOutsReview[]> Parse(Message message) {
				message.ParseBody();
				// The array is sized from message.Count after ParseBody has been called, so a body
				// with no rows gives an empty array.
				ClearingMemberOutsReview[] result = new ClearingMemberOutsReview[message.Count];
				for (int i = 0; i < message.Count; i++) {
					DataRow dr = message[i];
					// Status arrives as an int and is cast to MemberOutsStates. A C# enum cast
					// does not check its value, so a number with no named member is kept as is.
					result[i] = new ClearingMemberOutsReview {
						Id = dr.GetLong(ID),
						MemberId = dr.GetString(MEMBER_ID),
						BankId = dr.GetLong(BANK_ID),
						Type = dr.GetString(TYPE),
						Fund = dr.GetLong(FUND),
						CurId = dr.GetString(CUR_ID),
						Remark = dr.GetString(REMARK),
						Status = (MemberOutsStates)dr.GetInt(STATUS)
					};
				}
				return new PacketResult<ClearingMemberOutsReview[]>(PacketUtils.MessageType(message), result);
			}

			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
