/*
 * Holds what was clicked in one quotation cell: exchange, contract, value, level and a type code
 * that packs a row flag with a column flag, which the static Has overloads test.
 */
using System;

namespace JALRITIA.DORVITEC.Trade.Controls
{
	/// <summary>
	/// 点击合约行情的单行时发生
	/// </summary>
	public class ContractQuotationEventArgs : EventArgs
	{
		public string ExchangeId { get; private set; }
		public string ContractId { get; private set; }
		public int TypeCode { get; private set; }
		public long Value { get; private set; }
		public int Level { get; private set; }

		/// <summary>
		/// 行列类型
		/// </summary>
		public enum RowType
		{
			BUY = 1,
			SELL=4,
			NEW = 8,
			HIGHEST = 16,
			LOWEST = 32,
			UP = 64,
			DOWN = 128,
			AVERAGE = 256,
		}
		/// <summary>
		/// 列类型
		/// </summary>
		public enum ColumnType
		{
			/// <summary>
			/// Column flags sit at bits 20 and 21, above every row flag, so one int holds both
			/// without overlap.
			/// </summary>
			PRICE = 1 << 20,
			QTY = 1 << 21,
		}

		public ContractQuotationEventArgs(string exchangeId, string contractId, int typeCode, long value,int level)
		{
			ExchangeId = exchangeId;
			ContractId = contractId;
			TypeCode = typeCode;
			Value = value;
			Level = level;
		}


		/// <summary>
		/// Example: BUY|PRICE is 1048577; masking with BUY (1) gives 1, so true, while masking with
		/// SELL (4) gives 0.
		/// </summary>
		public static bool Has(int value, RowType type) { return (value & (int)type) == (int)type; }
		public static bool Has(int value, ColumnType type) { return (value & (int)type) == (int)type; }
	}
}
