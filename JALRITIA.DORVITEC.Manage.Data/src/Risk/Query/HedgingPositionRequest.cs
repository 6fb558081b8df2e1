/*
 * Defines PositionHedgingInfo and builds the deposit and position query messages for the active
 * market. PositionHedgingInfo serves both as the filter passed into the two queries and as the
 * record the hedging converters fill. Each query sends start and limit under keys "100" and "101"
 * and adds only the non-empty filters.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
	/// <summary>
	/// 持仓对冲保证金请求信息
	/// </summary>
	public class PositionHedgingInfo
	{
		public long? BuyDeposit { get; set; }

		public long? SellDeposit { get; set; }

		public long? RealDeposit { get; set; }

		public string GoodID { get; set; }

		public string GoodName { get; set; }

		public long? BuyQtt { get; set; }

		public long? SellQtt { get; set; }

		public string ContractID { get; set; }

		public string MemberID { get; set; }

		public string MemberName { get; set; }

		public long? RateValue { get; set; }
	}

	/// <summary>
	/// 持仓对冲保证金请求
	/// </summary>
    public class HedgingPositionRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(HedgingPositionRequest));

		/// <summary>
		/// 查询合约持仓对冲保证金
		/// </summary>
		/// <param name="request"></param>
		/// <param name="start"></param>
		/// <param name="limit"></param>
		/// <returns></returns>
		public static Message QueryDeposit(PositionHedgingInfo request, int start, int limit)
		{
			Message message = Packet.CreateRequestMessage(PositionHedgingMessageType.DEPOSIT, RuntimeValues.ActiveMarketId);
			DataRow row = message.NewRow();
			row.SetInt("100", start).SetInt("101", limit);
			// request must not be null, since its properties are read directly. Empty or null
			// strings are simply skipped.
			if (!string.IsNullOrEmpty(request.MemberID))
				row.SetString("1", request.MemberID);
			if (!string.IsNullOrEmpty(request.MemberName))
				row.SetString("2", request.MemberName);
			if (!string.IsNullOrEmpty(request.GoodID))
				row.SetString("3", request.GoodID);
			logger.Debug(message.ToString());
			return message;
		}

		/// <summary>
		/// 查询合约持仓对冲数量
		/// </summary>
		/// <param name="request"></param>
		/// <param name="start"></param>
		/// <param name="limit"></param>
		/// <returns></returns>
		public static Message QueryPosition(PositionHedgingInfo request, int start, int limit)
		{
			Message message = Packet.CreateRequestMessage(PositionHedgingMessageType.POSITION, RuntimeValues.ActiveMarketId);
			DataRow row = message.NewRow();
			row.SetInt("100", start).SetInt("101", limit);
			// Unlike QueryDeposit, this method does not send MemberName, so a name set on the
			// request has no effect here.
			if (!string.IsNullOrEmpty(request.MemberID))
				row.SetString("1", request.MemberID);
			if (!string.IsNullOrEmpty(request.GoodID))
				row.SetString("3", request.GoodID);
			logger.Debug(message.ToString());
			return message;
		}
    }
}
