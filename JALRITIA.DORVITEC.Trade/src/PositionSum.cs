namespace JALRITIA.DORVITEC.Trade {
	/// <summary>
	/// 持仓汇总结果集
	/// </summary>
	public class PositionSum {
		/// <summary>
		/// 会员代码
		/// </summary>
		public string ClientId { get; private set; }
		/// <summary>
		/// 清算会员代码
		/// </summary>
		public string ClearingClientId { get; private set; }
		/// <summary>
		/// 市场代码
		/// </summary>
		public string ExchangeId { get; private set; }
		/// <summary>
		/// 合约代码
		/// </summary>
		public string ContractId { get; private set; }
		/// <summary>
		/// 买卖方向，true:买,false:卖
		/// </summary>
		public bool BuyDirection { get; private set; }
		/// <summary>
		/// 是否实金，true:是,false:否
		/// </summary>
		public bool DepositWay { get; private set; }
		/// <summary>
		/// 总持仓量
		/// </summary>
		public long TotalQtt { get; private set; }
		/// <summary>
		/// 当日总持仓量
		/// </summary>
		public long TodayTotalQtt { get; private set; }
		/// <summary>
		/// 总持仓成本
		/// </summary>
		public long TotalCost { get; private set; }
		/// <summary>
		/// 可用数量
		/// </summary>
		public long AvlbQtt { get; private set; }
		/// <summary>
		/// 当日可用数量
		/// </summary>
		public long AvlbQttToday { get; private set; }
		/// <summary>
		/// 保证金
		/// </summary>
		public long DepositSum { get; private set; }
		/// <summary>
		/// 转让交易冻结持仓
		/// </summary>
		public long FrzTransfer { get; private set; }
		/// <summary>
		/// 提货冻结持仓
		/// </summary>
		public long FrzDelivery { get; private set; }
		/// <summary>
		/// 风险冻结持仓
		/// </summary>
		public long FrzRisk { get; private set; }
		/// <summary>
		/// 当日冻结持仓量
		/// </summary>
		public long FrzToday { get; private set; }
		/// <summary>
		/// 隔夜冻结持仓量
		/// </summary>
		public long FrzOld { get; private set; }
		/// <summary>
		/// 交收结余
		/// </summary>
		public long Balance { get; private set; }
		/// <summary>
		/// 交收量
		/// </summary>
		public long DeliveryQtt { get; private set; }

		/// <summary>
		/// Plain holder of one position summary row. Every value is stored as passed, with no
		/// checks and no arithmetic between the totals and the frozen amounts.
		/// </summary>
		public PositionSum(string clientId, string clearingClientId, string exchangeId, string contractId, bool buyDirection,
			bool depositWay, long totalQtt, long todayTotalQtt, long totalCost, long avlbQtt, long avlbQttToday, long depositSum,
			long frzTransfer, long frzDelivery, long frzRisk, long frzToday, long frzOld, long balance, long deliveryQtt) {
			this.ClientId = clientId;
			this.ClearingClientId = clearingClientId;
			this.ExchangeId = exchangeId;
			this.ContractId = contractId;
			// True means the buy side and false means the sell side, matching the BUY_DIRECTION
			// field of the deal bulletin.
			this.BuyDirection = buyDirection;
			// True means a real-funds position. The name DepositWay is kept as it stands.
			this.DepositWay = depositWay;
			// Quantities and money are whole longs. Amounts are passed through in the server's
			// integer units, with no scaling here.
			this.TotalQtt = totalQtt;
			this.TodayTotalQtt = todayTotalQtt;
			this.TotalCost = totalCost;
			this.AvlbQtt = avlbQtt;
			this.AvlbQttToday = avlbQttToday;
			this.DepositSum = depositSum;
			this.FrzTransfer = frzTransfer;
			this.FrzDelivery = frzDelivery;
			this.FrzRisk = frzRisk;
			this.FrzToday = frzToday;
			this.FrzOld = frzOld;
			this.Balance = balance;
			this.DeliveryQtt = deliveryQtt;
		}
	}
}
