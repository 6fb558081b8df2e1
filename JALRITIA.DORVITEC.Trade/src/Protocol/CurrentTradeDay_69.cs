/*
 * Reads the current trading day for each market from a reply and maps each market code to its
 * trading-date string.
 */
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class CurrentTradeDay_69 {
		/// <summary>
		/// 查询当前交易日
		/// </summary>
		public class Request : IPacketParser<Dictionary<string, string>> {
			/// <summary>
			/// 市场编号
			/// </summary>
			const string EXCHANGE_ID = "1";	
			/// <summary>
			/// 交易日期
			/// </summary>
			const string OPEN_DAY = "2";

			/// <summary>
			/// 会话对象
			/// </summary>
			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<Dictionary<string, string>> Parse(Message message) {
				message.ParseBody();
				Dictionary<string, string> dicResult = new Dictionary<string, string>();
				// The indexer assigns rather than adds. If two rows carry the same market code,
				// the later row's date replaces the earlier one and no exception is thrown.
				foreach (DataRow result in message) {
					dicResult[result.GetString(EXCHANGE_ID)] = result.GetString(OPEN_DAY);
				}
				return new PacketResult<Dictionary<string, string>>(PacketUtils.MessageType(message), dicResult);
			}

			/// <summary>
			/// Untyped entry point that returns the same dictionary result.
			/// </summary>
			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
