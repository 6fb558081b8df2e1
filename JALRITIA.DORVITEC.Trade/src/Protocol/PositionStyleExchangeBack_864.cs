/*
 * Parses position-style conversion replies into PositionStyleExchange records, one per body row.
 * Each record carries the exchange and client ids read once from the message, plus a list of the
 * position details it touched. Two wire flags are inverted on the way in, and those negations must
 * be kept when the field mapping changes.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 持仓样式转换（标准版）回复
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.TRANSACTION_FUNCTION_864
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.TRANSACTION_FUNCTION_866
	/// </summary>
	internal static class PositionStyleExchangeBack_864
	{
		/// <summary>
		/// 持仓样式转换回复
		/// </summary>
		public class Request : IPacketParser<JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange[]>
		{
			/// <summary>
			/// 金额
			/// </summary>
			private const string AMT = "1";
			/// <summary>
			/// 持仓单转存方向
			/// </summary>
			private const string TYPE = "2";
			/// <summary>
			/// 合约编号
			/// </summary>
			private const string CONTRACT_ID = "3";
			/// <summary>
			/// 转换数量
			/// </summary>
			private const string QTT = "4";
			/// <summary>
			/// 备注
			/// </summary>
			private const string REMARK = "5";
			/// <summary>
			/// 持仓明细
			/// </summary>
			private const string POSITION_DETAIL_LIST = "6";
			/// <summary>
			/// 持仓明细序号
			/// </summary>
			private const string DETAIL_SEQ = "7";
			/// <summary>
			/// 存/提标志 1为提 0为存
			/// </summary>
			private const string DEPOSIT_WAY = "8";
			/// <summary>
			/// 替换数量
			/// </summary>
			private const string REPLACE_QTT = "9";
			/// <summary>
			/// 客户保证金(按请求保证金方式存入)
			/// </summary>
			private const string DEPOSIT_REAL = "12";

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer)
			{
				this.Dealer = dealer;
			}

			public IPacketResult<JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange[]> Parse(JALRITIA.Net.Message message)
			{
				message.ParseBody();
                string exchangeId = PacketUtils.ExchangeId(message);
                // The client id is the exchange id followed by the member id; for example, "SH"
                // and "001" give "SH001".
                string clientId = exchangeId + PacketUtils.MemberId(message);
                JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange[] infos = new JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange[message.Count];
				for (int j = 0; j < message.Count; j++)
				{
                    var row = message[j];
					// IsToDepositPosition is the negation of the TYPE flag, so a row whose TYPE
					// reads true yields false.
					var info = new JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange()
					{
                        ExchangeId = exchangeId,
                        ClientId = clientId,
						Amt = row.GetLong(AMT),
						IsToDepositPosition = !row.GetBool(TYPE),
						ContractId = row.GetString(CONTRACT_ID),
						Qtt = row.GetLong(QTT),
						Remark = row.GetString(REMARK),
						DepositReal = row.GetLong(DEPOSIT_REAL)
					};
					var list = row.GetGroup(POSITION_DETAIL_LIST);
					// Each detail row becomes one PositionDetailList, with REPLACE_QTT filling
					// ReceiptQtt.
					foreach (JALRITIA.Net.DataRow item in list)
					{
                        // DEPOSIT_WAY is negated. Its key description gives 1 as withdraw and 0 as
                        // deposit, so a stored 1 gives DepositWay false and a 0 gives true.
                        info.PositionDetailLists.Add(new JALRITIA.DORVITEC.Trade.Data.PositionDetailList()
						{
							DetailSeq = item.GetString(DETAIL_SEQ),
							DepositWay = !item.GetBool(DEPOSIT_WAY),
							ReceiptQtt = item.GetLong(REPLACE_QTT)
						});
					}
					infos[j] = info;
				}
				// The records are returned together with the message type read from the message.
				return new PacketResult<JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange[]>(PacketUtils.MessageType(message), infos);
			}

			/// <summary>
			/// Forwards the non-generic interface call to the typed Parse.
			/// </summary>
			IPacketResult IPacketParser.Parse(Message message)
			{
				return this.Parse(message);
			}
		}
	}
}
