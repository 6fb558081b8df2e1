/*
 * Converts an in-exchange warehouse receipt registration reply into ReceiptRegist objects, one per
 * body row, and returns them with the message type. Fields are read by numeric string key and come
 * in mixed types. Identifiers and text are strings, while warehouse id, total quantity and agio
 * are longs. The quantity for this registration is a double, and the validity date is optional.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Protocol
{
	/// <summary>
	/// 场内仓单登记回复
	/// JALRITIA.DORVITEC_TRADE.PROTOCOL.TRANSACTION_FUNCTION_858
	/// </summary>
	internal static class ReceiptRegist_858
	{
        /// <summary>
        /// 场内仓单登记请求
        /// </summary>
        public class Request : IPacketParser<ReceiptRegist[]>
		{
			/// <summary>
			/// 仓单编号
			/// </summary>
			private const string WRECEIPT_ID = "1";
			/// <summary>
			/// 会员编号 
			/// </summary>
			private const string MEMBER_ID = "2";
			/// <summary>
			/// 品种编号
			/// </summary>
			private const string GOODS_ID = "3";
			/// <summary>
			/// 交割仓库编号
			/// </summary>
			private const string WAREHOUSE_ID = "4";
			/// <summary>
			/// 卡号 
			/// </summary>
			private const string CARD_NO = "5";
			/// <summary>
			/// 提货通知书编号
			/// </summary>
			private const string NOTIFICATION_NO = "6";
			/// <summary>
			/// 登记数量
			/// </summary>
			private const string TOTAL_QTT = "7";
			/// <summary>
			/// 本次登记数量
			/// </summary>
			private const string QTT = "8";
			/// <summary>
			/// 品种 
			/// </summary>
			private const string GOODS = "9";
			/// <summary>
			/// 规格型号
			/// </summary>
			private const string SPECIFICATION = "10";
			/// <summary>
			/// 生产厂家
			/// </summary>
			private const string FACTORY = "11";
			/// <summary>
			/// 升贴水
			/// </summary>
			private const string AGIO = "12";
			/// <summary>
			/// 有效期
			/// </summary>
			private const string VALIDATE_DATE = "13";
			/// <summary>
			/// 备注
			/// </summary>
			private const string REMARK = "14";

			public Dealer Dealer { get; private set; }

			public Request(Dealer dealer)
			{
				this.Dealer = dealer;
			}

            public IPacketResult<ReceiptRegist[]> Parse(JALRITIA.Net.Message message)
			{
				// Count and row access below rely on the body being parsed first.
				message.ParseBody();
				ReceiptRegist[] infos = new ReceiptRegist[message.Count];
				for (int i = 0; i < message.Count; i++)
				{
					var data = message[i];
					// ValidateDate is left null when the row lacks that key, so callers must
					// handle a missing date; every other field is read directly. TotalQtt is a
					// long while Qtt is a double, so comparing them mixes integer and floating
					// values.
					infos[i] = new ReceiptRegist
					{
						WreceiptId = data.GetString(WRECEIPT_ID),
						MemberId = data.GetString(MEMBER_ID),
						GoodsId = data.GetString(GOODS_ID),
						WarehouseId = data.GetLong(WAREHOUSE_ID),
						CardNo = data.GetString(CARD_NO),
						NotificationNo = data.GetString(NOTIFICATION_NO),
						TotalQtt = data.GetLong(TOTAL_QTT),
						Qtt = data.GetDouble(QTT),
						Goods = data.GetString(GOODS),
						Specification = data.GetString(SPECIFICATION),
						Factory = data.GetString(FACTORY),
						Agio = data.GetLong(AGIO),
						ValidateDate = data[VALIDATE_DATE] != null ? data.GetDate(VALIDATE_DATE) : new DateTime?(),
						Remark = data.GetString(REMARK)
					};
				}
				// An empty body gives an empty array rather than null.
				return new PacketResult<JALRITIA.DORVITEC.Trade.Data.ReceiptRegist[]>(PacketUtils.MessageType(message), infos);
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
