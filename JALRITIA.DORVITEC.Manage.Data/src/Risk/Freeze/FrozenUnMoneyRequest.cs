/*
 * Builds the outgoing request messages for a member fund listing, a single member's frozen fund
 * lookup, an unfreeze log query and the unfreeze operation. Each static method creates a request
 * for the active market and fills one row keyed by field numbers. It then logs the message at
 * debug level and returns it without sending it.
 */
using System;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
	/// <summary>
	/// 冻结解冻资金请求
	/// </summary>
	public class FrozenUnMoneyRequest
	{
		public static Logger logger = LoggerManager.GetLogger(typeof(FrozenUnMoneyRequest));

		/// <summary>
		/// 会员资金信息查询
		/// </summary>
		/// <param name="memberId"></param>
		/// <param name="memberName"></param>
		/// <param name="curType"></param>
		/// <param name="frozenFund"></param>
		/// <param name="curPosition"></param>
		/// <param name="perPage"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static Message MemberFundInfo(string memberId, string memberName, string curType,
			string frozenFund, int curPosition, int perPage, string tag)
		{
			// Optional text filters are written only when non-empty, so an unset filter leaves its
			// key absent. The paging values are always sent.
			Message str = Packet.CreateRequestMessage("665",
				RuntimeValues.ActiveMarketId);
			DataRow row = str.NewRow();
			if (!string.IsNullOrEmpty(memberId))
				row.SetString("1", memberId);
			if (!string.IsNullOrEmpty(memberName))
				row.SetString("2", memberName);
			if (!string.IsNullOrEmpty(frozenFund))
				row.SetString("4", frozenFund);
			if (!string.IsNullOrEmpty(curType))
				row.SetString("3", curType);
			if (!string.IsNullOrEmpty(tag))
				row.SetString("7", tag);
			row.SetInt("5", curPosition)
				.SetInt("6", perPage);
			logger.Debug(str.ToString());
			return str;
		}
		/// <summary>
		/// 会员冻结资金查询
		/// </summary>
		/// <param name="memberId"></param>
		/// <param name="curId"></param>
		/// <returns></returns>
		public static Message FrozenFundQuery(string memberId, string curId)
		{
			Message str = Packet.CreateRequestMessage("664",
				RuntimeValues.ActiveMarketId);
			DataRow row = str.NewRow();
			// Both keys are set unconditionally, with no empty check, unlike the optional filters
			// of the other queries.
			row.SetString("1", memberId)
				.SetString("2", curId);

			logger.Debug(str.ToString());
			return str;
		}

		/// <summary>
		/// 解冻资金操作日志查询
		/// </summary>
		/// <param name="memberId"></param>
		/// <param name="memberName"></param>
		/// <param name="timeStart"></param>
		/// <param name="timeEnd"></param>
		/// <param name="operateType"></param>
		/// <param name="curPosition"></param>
		/// <param name="perPage"></param>
		/// <returns></returns>
		public static Message FrozenUnFundLogQuery(string memberId, string memberName, DateTime? timeStart,
			DateTime? timeEnd, bool? operateType, int curPosition, int perPage)
		{
			Message str = Packet.CreateRequestMessage("703",
				RuntimeValues.ActiveMarketId);
			DataRow row = str.NewRow();
			if (!string.IsNullOrEmpty(memberId))
				row.SetString("1", memberId);
			if (!string.IsNullOrEmpty(memberName))
				row.SetString("2", memberName);
			// A null operateType leaves key "5" out entirely, so true, false and no filter produce
			// three distinct requests.
			if (operateType != null)
				row.SetBool("5", operateType.Value);
			// The end date is widened to the last millisecond of its day so that the whole end day
			// is included. For example, 14:30 on day 5 becomes 14:30 on day 6, then 00:00 on day
			// 6, then 23:59:59.999 on day 5.
			if (timeEnd != null) row.SetDate("4", timeEnd.Value.AddDays(1).Date.AddMilliseconds(-1));
			// The start is truncated to midnight of its day. Together with the end adjustment, the
			// range therefore covers whole days.
			if (timeStart != null) row.SetDate("3", timeStart.Value.Date);
			row.SetInt("6",curPosition)
				.SetInt("7",perPage);
			logger.Debug(str.ToString());
			return str;
		}

		/// <summary>
		/// 解冻会员资金
		/// </summary>
		/// <param name="memberId"></param>
		/// <param name="curType"></param>
		/// <param name="fundNum"></param>
		/// <param name="remark"></param>
		/// <returns></returns>
		public static Message FrozenUnFund(string memberId, string curType, long fundNum, string remark)
		{
			Message str = Packet.CreateRequestMessage("880",
				RuntimeValues.ActiveMarketId);
			DataRow row = str.NewRow();
			// Member, currency and amount are always sent, while the remark under key "4" is sent
			// only when non-empty.
			row.SetString("1", memberId)
				.SetString("2", curType)
				.SetLong("3", fundNum);
			if (!string.IsNullOrEmpty(remark)) 
				row.SetString("4", remark);
			logger.Debug(str.ToString());
			return str;
		}
	}
}
