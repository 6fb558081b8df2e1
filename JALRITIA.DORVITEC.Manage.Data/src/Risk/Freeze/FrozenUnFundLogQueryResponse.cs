/*
 * Turns the reply to an unfreeze-funds log query into a page of FrozenUnFundLogInfo entries plus
 * two running totals. Convert reads the paging counts, the entry group and the totals from the
 * first row of the message and wraps them in a PageResultSum. An empty message yields null.
 */
using System;
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
	/// <summary>
	/// 解冻资金操作日志查询相应
	/// </summary>
	public class FrozenUnFundLogQueryResponse : MessageConverter
	{
		#region 接收解析

		public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnFundLogQueryResponse));
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			if (message.IsEmpty)
				return null;
			PageResult<FrozenUnFundLogInfo> results = null;
			// Entries come from group "4". When that group is absent the list stays null, and a
			// page with a null list is still returned.
			DataGroup group = message[0].GetGroup("4");
			// Keys "5" and "6" hold the two totals, which are passed to PageResultSum as its extra
			// long values in that order.
			long frozen = message[0].GetLong("5");
			long unFrozen = message[0].GetLong("6");
			List<FrozenUnFundLogInfo> infos = null;
			if (group != null)
			{
				infos = new List<FrozenUnFundLogInfo>();
				foreach (DataRow item in group)
				{
					// Key "99" is checked before GetDate is called, so a missing time becomes a
					// null Time instead of a date read from an absent value.
					infos.Add(new FrozenUnFundLogInfo(item.GetString("1"),
						item.GetString("2"),
						item.GetString("3"),
						item.GetLong("4"),
						item.GetString("5"),
						item.GetLong("98"),
						item["99"] == null ? null : (DateTime?)item.GetDate("99"),
						item.GetBool("6")));
				}
			}
			// The first three arguments are keys "2", "3" and "1" in that order. This matches the
			// start, count and total order that HedgingDepositQueryResponse uses for PageResult.
			results = new PageResultSum<FrozenUnFundLogInfo, long, long>(message[0].GetInt("2"),
				message[0].GetInt("3"),
				message[0].GetInt("1"), infos, frozen, unFrozen);
			return results;
		}

		/// <summary>
		/// 解冻资金日志信息
		/// </summary>
		public class FrozenUnFundLogInfo
		{
			public FrozenUnFundLogInfo(string id, string name, string currencyId, long frozenFund,
				string remark, long operatorId, DateTime? time, bool isSucess)
			{
				MemberId = id;
				MemberName = name;
				CurrencyId = currencyId;
				FrozenFund = frozenFund;
				Remark = remark;
				OperatorId = operatorId;
				Time = time;
				IsSucess = isSucess;
			}
			/// <summary>
			/// 会员ID
			/// </summary>
			public string MemberId { get; private set; }
			/// <summary>
			/// 会员名称
			/// </summary>
			public string MemberName { get; private set; }
			/// <summary>
			/// 币种ID
			/// </summary>
			public string CurrencyId { get; private set; }
			/// <summary>
			/// 解冻资金
			/// </summary>
			public long FrozenFund { get; private set; }
			/// <summary>
			/// 操作备注
			/// </summary>
			public string Remark { get; private set; }
			/// <summary>
			/// 操作人
			/// </summary>
			public long OperatorId { get; private set; }
			/// <summary>
			/// 操作时间
			/// </summary>
			public DateTime? Time { get; private set; }
			/// <summary>
			/// 操作情况
			/// </summary>
			public bool IsSucess { get; private set; }
			
		}
		#endregion
	}
}
