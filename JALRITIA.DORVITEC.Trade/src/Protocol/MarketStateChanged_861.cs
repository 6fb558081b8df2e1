/*
 * Converts market state change rows into MarketState objects, one per row. Each object carries a
 * contract and exchange, the current, previous and fuse states as strings, and an optional resume
 * time.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class MarketStateChanged_861 {
		public class Request : IPacketParser<MarketState[]> {
			const string CONTRACT_ID = "1";// string：String；不允许为空
			const string EXCHANGE_ID = "2";// string：String；不允许为空
			const string STATE = "3";// string：String；不允许为空
			const string PRE_STATE = "4";// string：String；不允许为空
			const string RESUME_TIME = "5";// date：Date；允许为空
			const string FUSE_STATE = "6";// string：String；不允许为空

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<MarketState[]> Parse(Message message) {
				message.ParseBody();
				MarketState[] result = new MarketState[message.Count];
				// The loop bound result.Length equals message.Count, because the array was sized
				// from it.
				for (int i = 0; i < result.Length; i++) {
					DataRow dr = message[i];
					// The resume time may be absent. The raw field is checked for null first, and
					// GetDate is called only when a value exists; otherwise the nullable argument
					// is null.
					result[i] = new MarketState(
						dr.GetString(CONTRACT_ID),
						dr.GetString(EXCHANGE_ID),
						dr.GetString(STATE),
						dr.GetString(PRE_STATE),
						dr[RESUME_TIME] != null ? (DateTime?)dr.GetDate(RESUME_TIME) : null,
						dr.GetString(FUSE_STATE));
				}
				return new PacketResult<MarketState[]>(PacketUtils.MessageType(message), result);
			}

			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
