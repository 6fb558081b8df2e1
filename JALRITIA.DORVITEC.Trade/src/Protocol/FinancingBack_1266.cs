/*
 * Reads financing rows into FinancingInfo objects, one per row, each holding a member, a currency,
 * an amount, a fund type and a remark. The array is returned with the message's type in a
 * PacketResult.
 */
using System;
using System.Text;
using JALRITIA.Utils;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class FinancingBack_1266 {
		public class Request : IPacketParser<FinancingInfo[]> {
			/// <summary>
			/// Keys start at 2 and jump from 5 to 9. Only these five keys are read from each row.
			/// </summary>
			const string MEMBER_ID = "2"; 		// string：String；不允许为空；会员代码
			const string CUR_ID = "3"; 		// string：String；不允许为空；币种代码
			const string AMOUNT = "4"; 		// long：Long；不允许为空；金额
			const string TYPE = "5"; 		// string：String；不允许为空；资金类型
			/// <summary>
			/// Remark is the only field here marked as allowed to be empty, so consumers should
			/// expect it blank.
			/// </summary>
			const string REMARK = "9"; 		// string：String；允许为空；融资款描述

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<FinancingInfo[]> Parse(Message message) {
				message.ParseBody();
				FinancingInfo[] result = new FinancingInfo[message.Count];
				for (int i = 0; i < result.Length; i++) {
					DataRow dr = message[i];
					result[i] = new FinancingInfo {
						MemberId = dr.GetString(MEMBER_ID),
						CurId = dr.GetString(CUR_ID),
						Amount = dr.GetLong(AMOUNT),
						Type = dr.GetString(TYPE),
						Remark = dr.GetString(REMARK)
					};
				}
				return new PacketResult<FinancingInfo[]>(PacketUtils.MessageType(message), result);
			}

			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
