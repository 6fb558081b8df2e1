/*
 * Parses a deal bulletin reply into DealInfoBulletin objects, one per row. Each object is built by
 * passing 32 keyed fields positionally to its constructor, and the array is wrapped with the
 * message's type in a PacketResult.
 */
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade.Protocol {
	static class DealBulliten_953 {
		public class Response : IPacketParser<DealInfoBulletin[]> {
			const string DEAL_ID = "1";//成交编号
			const string EXCHANGE_ID = "2";//市场代码
			const string CONTRACT_ID = "3";//合约代码
			const string CLIENT_ID = "4";//会员代码
			const string CLEARING_CLIENT_ID = "5";//清算会员代码
			const string BUY_DIRECTION = "6";//买卖方向，true:买,false:卖	
			const string OFFSET_FLAG = "7";//	开平标志
			const string DEAL_TYPE = "8";//成交方式
			const string OPERATE_TYPE = "9";//操作类型
			const string DEAL_PRICE = "10";//成交价格
			const string DEAL_QTT = "11";//成交数量
			const string DEPOSIT = "12";//保证金
			const string RECEIPT = "13";//交易货款	
			const string POUNDAGE = "14";//交易手续费	
			const string OPEN_COST = "15";//开仓成本	
			const string BALANCE = "16";//平仓盈亏	
			/// <summary>
			/// The spread is passed on as the raw long and is not divided here. A spread of 0.25
			/// arrives as 2500 and stays 2500 in the bulletin.
			/// </summary>
			const string SPREAD = "17";//价差，乘以10000传输	
			const string DETAIL_SEQ = "18";//持仓帐户明细序号	
			const string DEAL_TIME = "19";//成交时间	
			const string ORDER_ID = "20";//报价编号	
			const string OPP_ORDER_ID = "21";//对手报价编号	
			const string DEPOSIT_RATE = "22";//保证金比例	
			const string DEPOSIT_RADIO = "23";//是否按金额计算保证金	
			const string DEPOSIT_TYPE = "24";//保证金计交类型	
			const string DEPOSIT_WAY = "25";//是否实金交易	
			const string ORDER_STATE = "26";//报价状态	
			const string ORDER_LEFT_QTT = "27";//报价剩余数量	
			const string ORDER_PRICE = "28";//报价价格	
			const string ORDER_TYPE = "29";//报价类型	
			const string ORDER_DETAIL_SEQ = "30";//报价-持仓帐户明细序号	
			/// <summary>
			/// The exchange rate is the only field read as a double; every money and quantity field
			/// is read as a long.
			/// </summary>
			const string EXCHANGE_RATE = "36";//盘面汇率	
			const string DEPOSIT_REAL = "37";//实际计算的保证金

			public Dealer Dealer { get; private set; }

			public Response(Dealer dealer) {
				Dealer = dealer;
			}

			public IPacketResult<DealInfoBulletin[]> Parse(Message message) {
				message.ParseBody();
				// The array is sized from message.Count after ParseBody, so a body with no rows
				// gives an empty array.
				DealInfoBulletin[] result = new DealInfoBulletin[message.Count];
				for (int i = 0; i < message.Count; i++) {
					DataRow dr = message[i];
					// The arguments are positional, so their order must match the constructor's
					// parameters. Swapping two long fields such as price and quantity would still
					// compile but would put each value in the wrong field. DEAL_TYPE and
					// ORDER_TYPE are both cast to OrderType, and none of the enum casts check that
					// the int has a named member.
					result[i] = new DealInfoBulletin (
						dr.GetString(DEAL_ID), 
						dr.GetString(EXCHANGE_ID), 
						dr.GetString(CONTRACT_ID), 
						dr.GetString(CLIENT_ID), 
						dr.GetString(CLEARING_CLIENT_ID),
						dr.GetBool(BUY_DIRECTION),
						(OffsetFlag)dr.GetInt(OFFSET_FLAG),
						(OrderType)dr.GetInt(DEAL_TYPE),
						(OperateType)dr.GetInt(OPERATE_TYPE),
						dr.GetLong(DEAL_PRICE),
						dr.GetLong(DEAL_QTT),
						dr.GetLong(DEPOSIT),
						dr.GetLong(RECEIPT),
						dr.GetLong(POUNDAGE),
						dr.GetLong(OPEN_COST),
						dr.GetLong(BALANCE),
						dr.GetLong(SPREAD),
						dr.GetString(DETAIL_SEQ),
						dr.GetDate(DEAL_TIME),
						dr.GetString(ORDER_ID),
						dr.GetString(OPP_ORDER_ID),
						dr.GetLong(DEPOSIT_RATE),
						dr.GetBool(DEPOSIT_RADIO),
						(DepositCountType)dr.GetInt(DEPOSIT_TYPE),
						dr.GetBool(DEPOSIT_WAY),
						(OrderState)dr.GetInt(ORDER_STATE),
						dr.GetLong(ORDER_LEFT_QTT),
						dr.GetLong(ORDER_PRICE),
						(OrderType)dr.GetInt(ORDER_TYPE),
						dr.GetString(ORDER_DETAIL_SEQ),
						dr.GetDouble(EXCHANGE_RATE),
						dr.GetLong(DEPOSIT_REAL)
						);
				}
				return new PacketResult<DealInfoBulletin[]>(PacketUtils.MessageType(message), result);
			}

			IPacketResult IPacketParser.Parse(Message message) {
				return Parse(message);
			}
		}
	}
}
