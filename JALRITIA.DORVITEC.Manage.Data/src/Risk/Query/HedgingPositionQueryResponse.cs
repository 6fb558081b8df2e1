/*
 * Parses the hedging position reply into a page of PositionHedgingInfo records. It uses the same
 * paging keys "102" to "104" and entry group "105" as the deposit reply, but reads different entry
 * fields.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
	/// <summary>
	/// 持仓对冲数量响应
	/// </summary>
    public class HedgingPositionQueryResponse : MessageConverter
	{
		private static Logger logger = LoggerManager.GetLogger(typeof(HedgingPositionQueryResponse));

		/// <summary>
		/// 转换持仓对冲数量响应
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			PageResult<PositionHedgingInfo> infos = null;
			// As in the deposit converter, the last row's page wins and a message with no rows
			// returns null.
			foreach (DataRow row in message)
			{
				int startPosition = row.GetInt("102");
				int count = row.GetInt("103");
				int totalCount = row.GetInt("104");
				List<PositionHedgingInfo> list = new List<PositionHedgingInfo>();
				var dataGroup = row.GetGroup("105");
				if (dataGroup != null)
				{
					// Each entry carries the contract from key "9" and the buy and sell quantities
					// from keys "10" and "11", alongside the two deposits.
					foreach (DataRow item in dataGroup)
					{
						// GoodID, GoodName, RealDeposit and RateValue stay null here.
						list.Add(new PositionHedgingInfo
						{
							MemberID = item.GetString("1"),
							MemberName = item.GetString("2"),
							ContractID = item.GetString("9"),
							BuyDeposit = item.GetLong("5"),
							SellDeposit = item.GetLong("6"),
							BuyQtt = item.GetLong("10"),
							SellQtt = item.GetLong("11")
						});
					}
				}
				infos = new PageResult<PositionHedgingInfo>(startPosition, count, totalCount, list);
			}
			return infos;
		}
	}
}
