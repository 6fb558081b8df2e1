/*
 * Parses the reply to a member fund listing into a page of MemberFundInfo records. Convert takes
 * the paging counts and the group of fund rows from the first row of the message. It copies
 * twenty-five keyed fields of each fund row into a record and returns the page. An empty message
 * yields null.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
	/// <summary>
	/// Converter for the fund listing. Convert is its only entry point and returns either null or a
	/// PageResult of MemberFundInfo.
	/// </summary>
	public class MemberFundInfoResponse : MessageConverter
	{
		#region 接受解析

		public static Logger logger = LoggerManager.GetLogger(typeof(MemberFundInfoResponse));
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			// Guards the message[0] reads below.
			if(message.IsEmpty)
				return null;
			PageResult<MemberFundInfo> results = null;
			List<MemberFundInfo> infos = null;
				// Fund rows sit in group "4". If that group is missing the list stays null, but a
				// page carrying the counts is still returned.
				DataGroup group = message[0].GetGroup("4");
				if (group != null)
				{
					infos = new List<MemberFundInfo>();
					foreach (DataRow item in group)
					{
						// An object initializer is used because MemberFundInfo has public setters
						// and no constructor. Key "100" gives OfficeName, and keys "1" to "24" map
						// in order onto the remaining properties, read as longs from key "4"
						// onward.
						infos.Add(new MemberFundInfo
						{
							OfficeName = item.GetString("100"),
							MemberId = item.GetString("1"),
							MemberName = item.GetString("2"),
							Currency = item.GetString("3"),
							AvailableFund = item.GetLong("4"),
							FrozenOrder = item.GetLong("5"),
							FrozenRisk = item.GetLong("6"),
							FrozenDelivery = item.GetLong("7"),
							PositionOccp = item.GetLong("8"),
							RealBalance = item.GetLong("9"),
							Ins = item.GetLong("10"),
							Outs = item.GetLong("11"),
							TradePoundage = item.GetLong("12"),
							AdjustFund = item.GetLong("13"),
							FinancingFund = item.GetLong("14"),
							DynamicRight = item.GetLong("15"),
							StaticRight = item.GetLong("16"),
							DeliveryPoundage = item.GetLong("17"),
							GotPayment = item.GetLong("18"),
							PaidPayment = item.GetLong("19"),
							PaymentBack = item.GetLong("20"),
							CnyBalance = item.GetLong("21"),
							DeliveryBalance = item.GetLong("22"),
							GetPositionOccp = item.GetLong("23"),
							HegdeMargin = item.GetLong("24")
						});
					}
				}
				// Paging values come from keys "2", "3" and "1". They are passed in the start,
				// count and total order that HedgingDepositQueryResponse uses.
				results = new PageResult<MemberFundInfo> (message[0].GetInt("2"),
					message[0].GetInt("3")
					, message[0].GetInt("1"),
					infos);
			return results;
		}

		/// <summary>
		/// 会员资金信息
		/// </summary>
		public class MemberFundInfo
		{
			/// <summary>
			/// 经纪会员
			/// </summary>
			public string OfficeName { get; set; }
			/// <summary>
			/// 会员Id
			/// </summary>
			public string MemberId { get; set; }
			/// <summary>
			/// 会员名称
			/// </summary>
			public string MemberName { get; set; }
			/// <summary>
			/// 币种类型
			/// </summary>
			public string Currency { get; set; }
			/// <summary>
			/// 可用资金
			/// </summary>
			public long AvailableFund { get; set; }
			/// <summary>
			/// 冻结资金（下单）
			/// </summary>
			public long FrozenOrder { get; set; }
			/// <summary>
			/// 冻结资金（风险）
			/// </summary>
			public long FrozenRisk { get; set; }
			/// <summary>
			/// 冻结资金（交割）
			/// </summary>
			public long FrozenDelivery { get; set; }
			/// <summary>
			/// 持仓占用资金
			/// </summary>
			public long PositionOccp { get; set; }

			/// <summary>
			/// Filled from key "9" of each fund row.
			/// </summary>
			public long RealBalance { get; set; }
			/// <summary>
			/// 转入资金
			/// </summary>
			public long Ins { get; set; }
			/// <summary>
			/// 转出资金
			/// </summary>
			public long Outs { get; set; }
			/// <summary>
			/// 交易手续费
			/// </summary>
			public long TradePoundage { get; set; }
			/// <summary>
			/// 调整资金
			/// </summary>
			public long AdjustFund { get; set; }
			/// <summary>
			/// 货款资金
			/// </summary>
			public long FinancingFund { get; set; }
			/// <summary>
			/// 动态权益
			/// </summary>
			public long DynamicRight { get; set; }
			/// <summary>
			/// 静态权益
			/// </summary>
			public long StaticRight { get; set; }
			/// <summary>
			/// 交割手续费
			/// </summary>
			public long DeliveryPoundage { get; set; }
			/// <summary>
			/// 已收货款	
			/// </summary>
			public long GotPayment { get; set; }
			/// <summary>
			/// 已付货款	
			/// </summary>
			public long PaidPayment { get; set; }
			/// <summary>
			/// 付货款回款	
			/// </summary>
			public long PaymentBack { get; set; }
			/// <summary>
			/// CNY余额	
			/// </summary>
			public long CnyBalance { get; set; }
			/// <summary>
			/// 交割账户余额	
			/// </summary>
			public long DeliveryBalance { get; set; }
			/// <summary>
			/// 持仓占用资金	
			/// </summary>
			public long GetPositionOccp { get; set; }

			/// <summary>
			/// Filled from key "24", the last field Convert reads from a fund row.
			/// </summary>
			public long HegdeMargin { get; set; }
		}
		#endregion
	}
}
