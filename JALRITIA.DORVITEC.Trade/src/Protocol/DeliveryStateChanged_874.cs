/*
 * Parses a delivery-state push into DeliveryStateChanged records, one per body row. The exchange
 * id, contract id and member id are read from the message once and copied onto every record; the
 * client id is the member id appended to the exchange id. Each row may also carry two nested
 * groups, matched delivery orders and matched positions. Their rows are appended to the record's
 * CargoLists and PositionLists.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 交割状态变化信息
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.TRANSACTION_FUNCTION_874
	/// 用来通知撮合发生交易后的客户交割数据状态变化，包含当前交割货款、提前货款、仓单货款
	/// </summary>
	internal static class DeliveryStateChanged_874
	{
		/// <summary>
		/// 交割状态变化信息
		/// </summary>
		public class Request : IPacketParser<JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[]>
		{
			/// <summary>
			/// 交割货款
			/// </summary>
			private const string DELIVERY_MONEY = "1";
			/// <summary>
			/// 可用货款
			/// </summary>
			private const string AVLIB_MONEY = "2";
			/// <summary>
			/// 手续费
			/// </summary>
			private const string POUNDAGE = "3";
			/// <summary>
			/// 到期货款
			/// </summary>
			private const string DO_MONEY = "4";
			/// <summary>
			/// 可提到期
			/// </summary>
			private const string REAL_DO_MONEY = "5";
			/// <summary>
			/// 归墊可再用
			/// </summary>
			private const string BACK_AND_RE_USE = "6";
			/// <summary>
			/// 违约金
			/// </summary>
			private const string ILLEGAL_MONEY = "7";
			/// <summary>
			/// 总的交割结算
			/// </summary>
			private const string DELIVERY_BALANCE_TOTAL = "8";

			/// <summary>
			/// 客户保证金(按占用保证金方式存入)
			/// </summary>
			private const string DEPOSIT = "9";

			/// <summary>
			/// 客户保证金(按请求保证金方式存入)
			/// </summary>
			private const string DEPOSIT_REAL = "60";


			/// <summary>
			/// 交割订单列表
			/// </summary>
			private const string LIST_CARGO = "10";
			/// <summary>
			/// 交割订单号
			/// </summary>
			private const string CADO_ID = "1";
			/// <summary>
			/// 匹配数量
			/// </summary>
			private const string MATCH_QTT1 = "2";

			/// <summary>
			/// 交割持仓列表
			/// </summary>
			private const string LIST_POSITION = "11";
			/// <summary>
			/// 持仓单号列表
			/// </summary>
			private const string POSITION_ID = "1";
			/// <summary>
			/// 匹配数量 
			/// </summary>
			private const string MATCH_QTT2 = "2";
			/// <summary>
			/// 交割结算 
			/// </summary>
			private const string DELIVERY_BALANCE = "3";
			/// <summary>
			/// 是否提前交割
			/// </summary>
			private const string AHEAD = "12";
			/// <summary>
			/// 是否回滚操作
			/// </summary>
			private const string ROLL_BACK = "13";
			/// <summary>
			/// 是否买方 
			/// </summary>
			private const string BUY_DIRECTION = "14";
			/// <summary>
			/// 清算会员
			/// </summary>
			private const string CLEARING_MEMBER_ID = "15";

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer)
			{
				this.Dealer = dealer;
			}

			public IPacketResult<JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[]> Parse(JALRITIA.Net.Message message)
			{
				message.ParseBody();
				var result = new JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[message.Count];
				string exchangeId = PacketUtils.ExchangeId(message);
				string contractId = PacketUtils.ContractId(message);
				// For example, exchange id "SH" and member id "001" give client id "SH001".
				string clientId = exchangeId + PacketUtils.MemberId(message);
				for (int i = 0; i < message.Count; i++)
				{
                    var row = message[i];
					// The ahead and rollback flags fall back to false when their keys are absent
					// from the row; every other field is read directly. DELIVERY_BALANCE_TOTAL
					// fills DeliveryBalance, and DEPOSIT_REAL fills DepositReal.
					var change = new JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged
					{
						ExchangeId = exchangeId,
						ContractId = contractId,
						ClientId = clientId,
						DeliveryMoney = row.GetLong(DELIVERY_MONEY),
						AvlibMoney = row.GetLong(AVLIB_MONEY),
						Poundage = row.GetLong(POUNDAGE),
						DoMoney = row.GetLong(DO_MONEY),
						RealDoMoney = row.GetLong(REAL_DO_MONEY),
						BackAndReUse = row.GetLong(BACK_AND_RE_USE),
						IllegalMoney = row.GetLong(ILLEGAL_MONEY),
						DeliveryBalance = row.GetLong(DELIVERY_BALANCE_TOTAL),
						Deposit = row.GetLong(DEPOSIT),
						IsAhead = row[AHEAD] != null ? row.GetBool(AHEAD) : false,
						IsRollBack = row[ROLL_BACK] != null ? row.GetBool(ROLL_BACK) : false,
						IsBuyDirection = row.GetBool(BUY_DIRECTION),
						ClearingMemberId = row.GetString(CLEARING_MEMBER_ID),
						DepositReal = row.GetLong(DEPOSIT_REAL)
					};
					// A missing cargo group is skipped and CargoLists is left as the record
					// created it. The nested keys "1" and "2" are read from the group's own rows,
					// so they do not clash with the top-level keys of the same values.
					var list = row.GetGroup(LIST_CARGO);
					if (list != null)
					{
						foreach (JALRITIA.Net.DataRow row2 in list)
						{
							// Each cargo row yields one CargoList, with its CADO_ID value stored
							// as CardId.
							change.CargoLists.Add(new CargoList()
							{
								CardId = row2.GetString(CADO_ID),
								MatchQtt = row2.GetLong(MATCH_QTT1)
							});
						}
					}
					// The same variable is reused for the position group, which is also skipped
					// when absent.
					list = row.GetGroup(LIST_POSITION);
					if (list != null)
					{
						foreach (JALRITIA.Net.DataRow row2 in list)
						{
							// Each position row's POSITION_ID becomes DetailSeq. It also carries
							// its own per-position delivery balance, separate from the row total
							// above.
							change.PositionLists.Add(new PositionList()
							{
								DetailSeq = row2.GetString(POSITION_ID),
								MatchQtt = row2.GetLong(MATCH_QTT2),
								DeliveryBalance = row2.GetLong(DELIVERY_BALANCE)
							});
						}
					}
					result[i] = change;
				}
				// The array is returned together with the message type read from the message.
				return new PacketResult<JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[]>(PacketUtils.MessageType(message), result);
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
