namespace JALRITIA.DORVITEC.Trade.Data {
	/// <summary>
	/// One warehouse receipt matched in a delivery, given with its matched quantity.
	/// </summary>
	class CargoList {
		/// <summary>
		/// 仓单编号
		/// </summary>
		public string CardId { get; set; }
		/// <summary>
		/// 匹配数量
		/// </summary>
		public long MatchQtt { get; set; }
	}
}
