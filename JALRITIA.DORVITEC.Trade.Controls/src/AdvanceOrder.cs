/*
 * Holds one order's fields as read-only values and round-trips them through a single line of text.
 * ToString joins the ten values with NUL characters, and Parse splits on the same separator and
 * rebuilds the order in the same field order.
 */
using System;

namespace JALRITIA.DORVITEC.Trade.Controls {
	public class AdvanceOrder {
		/// <summary>
		/// Ten slots in constructor order: booleans become "1" or "0", the two enums become their
		/// integer values and the time becomes its tick count, so Parse can read each one back.
		/// </summary>
		private const string FORMAT = "{0}\0{1}\0{2}\0{3}\0{4}\0{5}\0{6}\0{7}\0{8}\0{9}";
		private const string SPLIT = "\0";

		public string ExchangeId { get; private set; }
		public string ContractId { get; private set; }
		public string ClientId { get; private set; }
		public bool BuyDirection { get; private set; }
		public OffsetFlag OffsetFlag { get; private set; }
		public OrderType OrderType { get; private set; }
		public bool DepositWay { get; private set; }
		public long OrderPrice { get; private set; }
		public long OrderQtt { get; private set; }
		public DateTime CreateTime { get; private set; }

		public AdvanceOrder(string exchangeId, string contractId, string clientId, bool buyDirection, OffsetFlag offsetFlag, OrderType orderType, bool depositWay, long orderPrice, long orderQtt, DateTime time) {
			ExchangeId = exchangeId;
			ContractId = contractId;
			ClientId = clientId;
			BuyDirection = buyDirection;
			OffsetFlag = offsetFlag;
			OrderType = orderType;
			DepositWay = depositWay;
			OrderPrice = orderPrice;
			OrderQtt = orderQtt;
			CreateTime = time;
		}
		public override string ToString() {
			return string.Format(FORMAT, ExchangeId, ContractId, ClientId, BuyDirection ? "1" : "0", (int)OffsetFlag, (int)OrderType, DepositWay ? "1" : "0", OrderPrice, OrderQtt, CreateTime.Ticks.ToString());
		}
		public static AdvanceOrder Parse(string str) {
			// StringSplitOptions.None keeps empty fields, so an empty id still takes its slot; for
			// example "a\0\0c..." gives an empty second element instead of shifting the later
			// fields.
			string[] strs = str.Split(new string[] { SPLIT }, StringSplitOptions.None);
			// Any other field count returns null; numeric fields that fail to parse still throw.
			if (strs.Length == 10)
				return new AdvanceOrder(strs[0], strs[1], strs[2], strs[3].Equals("1"), (OffsetFlag)int.Parse(strs[4]), (OrderType) int.Parse(strs[5]), strs[6].Equals("1"), long.Parse(strs[7]), long.Parse(strs[8]), new DateTime(long.Parse(strs[9])));
			return null;
		}
	}
}
