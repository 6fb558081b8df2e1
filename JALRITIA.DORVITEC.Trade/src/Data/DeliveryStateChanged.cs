/*
 * Carries one delivery state change for a client and contract. Amounts are held as long values,
 * flags mark the ahead, rollback and buy-side cases, and two lists hold the matched warehouse
 * receipts and the matched position rows.
 */
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data {
	class DeliveryStateChanged {
		public string ExchangeId { get; set; }
		public string ContractId { get; set; }
		public string ClientId { get; set; }
		public long DeliveryMoney { get; set; }
		public long AvlibMoney { get; set; }
		public long Poundage { get; set; }
		public long DoMoney { get; set; }
		public long RealDoMoney { get; set; }
		public long BackAndReUse { get; set; }
		public long IllegalMoney { get; set; }
		public long DeliveryBalance { get; set; }
		public long Deposit { get; set; }

		public List<CargoList> CargoLists { get; private set; }
		public List<PositionList> PositionLists { get; private set; }

		public bool IsAhead { get; set; }

		public bool IsRollBack { get; set; }

		public bool IsBuyDirection { get; set; }

		public string ClearingMemberId { get; set; }

		public long DepositReal { get; set; }

		/// <summary>
		/// Both lists are created here and have private setters. They are never null after
		/// construction, and callers add items to them rather than replace them.
		/// </summary>
		public DeliveryStateChanged() {
			CargoLists = new List<CargoList>();
			PositionLists = new List<PositionList>();
		}
	}

	class PositionList {
		/// <summary>
		/// 持仓帐户明细序号
		/// </summary>
		public string DetailSeq { get; set; }
		/// <summary>
		/// 匹配数量
		/// </summary>
		public long MatchQtt { get; set; }
		/// <summary>
		/// 提货持仓余额
		/// </summary>
		public long DeliveryBalance { get; set; }
	}
}
