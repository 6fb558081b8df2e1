using System;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
	/// <summary>
	/// 报价事件数据
	/// </summary>
	public class ContractQuotationEventArgs : EventArgs
	{
		/// <summary>
		/// 交易所ID
		/// </summary>
		public String ExchangeId
		{
			get;
			private set;
		}

		/// <summary>
		/// 合约ID
		/// </summary>
		public String ContractId
		{
			get;
			private set;
		}
		
		/// <summary>
		/// 类别
		/// </summary>
		public int TypeCode
		{
			get;
			private set;
		}
		
		/// <summary>
		/// 价格
		/// </summary>
		public long Value
		{
			// Price is a long, not a decimal; any scaling to a real price is left to the sender
			// and receiver.
			get;
			private set;
		}
		
		/// <summary>
		/// 层次
		/// </summary>
		public int Level
		{
			get;
			private set;
		}
		
		/// <summary>
		/// 初始化
		/// </summary>
		public ContractQuotationEventArgs(String exchangeId, String contractId, int typeCode, long value, int level)
		{
			// Arguments are stored as given with no checks, so null IDs and any type code, price
			// or level pass through unchanged.
			this.ExchangeId = exchangeId;
			this.ContractId = contractId;
			this.TypeCode = typeCode;
			this.Value = value;
			this.Level = level;
		}
	}
}
