/*
 * Parses fund freeze or unfreeze rows into FundFrzOrUn objects, one per row, each holding a
 * member, a currency, an amount, a remark and a clearing member code. The array is returned with
 * the message's type in a PacketResult.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class FundFrzOrUn_880 {
		public class Request : IPacketParser<FundFrzOrUn[]> {
			const string MEMBER_ID = "1";// string：String；不允许为空；会员代码
			const string CUR_ID = "2";// string：String；不允许为空；币种代码
			/// <summary>
			/// This key fills the FundSum property, not a property with a matching name, so trace
			/// the amount by its key.
			/// </summary>
			const string FUND_NUM = "3";// long：Long；不允许为空；金额
			const string REMARK = "4";// string：String；允许为空；描述
			/// <summary>
			/// The remark and the clearing member code are the two fields marked as allowed to be
			/// empty.
			/// </summary>
			const string CLEARING_CLIENT_ID = "5";// string：String；允许为空；清算会员代码

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<FundFrzOrUn[]> Parse(Message message) {
				message.ParseBody();
				FundFrzOrUn[] result = new FundFrzOrUn[message.Count];
				for (int i = 0; i < message.Count; i++) {
					var dr = message[i];
					result[i] = new FundFrzOrUn {
						MemberId = dr.GetString(MEMBER_ID),
						CurId = dr.GetString(CUR_ID),
						FundSum = dr.GetLong(FUND_NUM),
						Remark = dr.GetString(REMARK),
						ClearingClientId = dr.GetString(CLEARING_CLIENT_ID)
					};
				}
				return new PacketResult<FundFrzOrUn[]>(PacketUtils.MessageType(message), result);
			}

			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
