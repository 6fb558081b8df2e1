/*
 * Builds the request messages that store and query per-member risk warning thresholds for the
 * active market. Both methods take the same optional thresholds and write each present one under a
 * fixed key with its paired boolean flag. They log the message at debug level and return it
 * without sending it; the query also adds paging under keys "13" and "14".
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
	/// <summary>
	/// 会员风险预警设置
	/// </summary>
	public class MemberSettingRequest
	{
		#region 请求消息

		public static Logger logger = LoggerManager.GetLogger(typeof(MemberSettingRequest));

		/// <summary>
		/// 会员风险预警设置
		/// </summary>
		/// <param name="memberId">会员ID</param>
		/// <param name="maxDelegate">最大委托数</param>
		/// <param name="maxDeal">最大成交数</param>
		/// <param name="dealFre">成交频率</param>
		/// <param name="dealTotal">成交在途占比</param>
		/// <param name="dealRatio">成交百分比阈值</param>
		/// <param name="delegateTotal">委托在途总量</param>
		/// <param name="delegateRatio">委托阈值占比</param>
		/// <param name="avaFund">可用资金</param>
		/// <param name="avaFundRatio">可用资金百分比阈值</param>
		/// <param name="totalFund">总资金</param>
		/// <param name="totalFundRatio">总资金百分比阈值</param>
		/// <returns></returns>
		public static Message MemberWarningSetting(string memberId, long? maxDelegate, long? maxDeal, long? dealFre,
			long? dealTotal, bool dealRatio, long? delegateTotal, bool delegateRatio, long? avaFund, bool avaFundRatio,
			long? totalFund, bool totalFundRatio)
		{
			// Keys "1" to "12" follow the same layout that MemberWarningQuery reads back from each
			// returned row, so a change to one side needs the other.
			Message str = Packet.CreateRequestMessage("687",
				RuntimeValues.ActiveMarketId);
			DataRow row = str.NewRow();
			// Each threshold is written only when it has a value, so a null leaves its key absent
			// instead of sending zero.
			if (!string.IsNullOrEmpty(memberId))
				row.SetString("1", memberId);
			if (maxDelegate.HasValue)
				row.SetLong("2", maxDelegate.Value);
			if (maxDeal.HasValue)
				row.SetLong("3", maxDeal.Value);
			if(dealFre.HasValue)
				row.SetLong("4", dealFre.Value);
			// A boolean flag is sent only together with its total: if dealTotal is null, dealRatio
			// is dropped even when true. The same pairing holds for keys "7" and "8", "9" and
			// "10", and "11" and "12".
			if (dealTotal.HasValue)
				row.SetLong("5", dealTotal.Value)
					.SetBool("6", dealRatio) ;
			if (delegateTotal.HasValue)
				row.SetLong("7", delegateTotal.Value)
					.SetBool("8", delegateRatio);
			if (avaFund.HasValue)
				row.SetLong("9", avaFund.Value)
					.SetBool("10", avaFundRatio);
			if (totalFund.HasValue)
				row.SetLong("11", totalFund.Value)
					.SetBool("12", totalFundRatio);
			logger.Debug(str.ToString());
			return str;
		}

		/// <summary>
		/// 会员预警查询
		/// </summary>
		/// <param name="memberId">会员ID</param>
		/// <param name="maxDelegate">最大委托数</param>
		/// <param name="maxDeal">最大成交数</param>
		/// <param name="dealFre">成交频率</param>
		/// <param name="dealTotal">成交在途占比</param>
		/// <param name="dealRatio">成交百分比阈值</param>
		/// <param name="delegateTotal">委托在途总量</param>
		/// <param name="delegateRatio">委托阈值占比</param>
		/// <param name="avaFund">可用资金</param>
		/// <param name="avaFundRatio">可用资金百分比阈值</param>
		/// <param name="totalFund">总资金</param>
		/// <param name="totalFundRatio">总资金百分比阈值</param>
		/// <returns></returns>
		public static Message MemberWarningQuery(string memberId, long? maxDelegate, long? maxDeal, long? dealFre, long? dealTotal,
			bool dealRatio, long? delegateTotal, bool delegateRatio, long? avaFund, bool avaFundRatio, long? totalFund,
			bool totalFundRatio, int curPosition, int perPage)
		{
			// Fills keys "1" to "12" exactly as MemberWarningSetting does, so the two methods must
			// be changed together to keep the key layout in step.
			Message str = Packet.CreateRequestMessage("688",
				RuntimeValues.ActiveMarketId);
			DataRow row = str.NewRow();
			if (!string.IsNullOrEmpty(memberId))
				row.SetString("1", memberId);
			if (maxDelegate.HasValue)
				row.SetLong("2", maxDelegate.Value);
			if (maxDeal.HasValue)
				row.SetLong("3", maxDeal.Value);
			if(dealFre.HasValue)
				row.SetLong("4", dealFre.Value);
			if (dealTotal.HasValue)
				row.SetLong("5", dealTotal.Value)
					.SetBool("6", dealRatio);
			if (delegateTotal.HasValue)
				row.SetLong("7", delegateTotal.Value)
					.SetBool("8", delegateRatio);
			if (avaFund.HasValue)
				row.SetLong("9", avaFund.Value)
					.SetBool("10", avaFundRatio);
			if (totalFund.HasValue)
				row.SetLong("11", totalFund.Value)
					.SetBool("12", totalFundRatio);
			// Paging is always sent, whatever filters are set.
			row.SetInt("13", curPosition)
				.SetInt("14", perPage);
			logger.Debug(str.ToString());
			return str;
		}
		#endregion
	}
}
