/*
 * Parses the hedging deposit reply into a page of PositionHedgingInfo records. Paging counts come
 * from keys "102" to "104" and entries from group "105" of each row.
 */
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Query
{
	/// <summary>
	/// 持仓对冲保证金响应
	/// </summary>
    public class HedgingDepositQueryResponse : MessageConverter
	{
		private static Logger logger = LoggerManager.GetLogger(typeof(HedgingDepositQueryResponse));

		/// <summary>
		/// 转换持仓对冲保证金响应
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
        public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			PageResult<PositionHedgingInfo> infos = null;
			// Each row builds a new page and overwrites infos, so only the last row's page is
			// returned. A message with no rows returns null.
			foreach (DataRow row in message)
			{
				int startPosition = row.GetInt("102");
				int count = row.GetInt("103");
				int totalCount = row.GetInt("104");
				List<PositionHedgingInfo> list = new List<PositionHedgingInfo>();
				var dataGroup = row.GetGroup("105");
				if (dataGroup != null)
				{
					foreach (DataRow item in dataGroup)
					{
						// Fills the goods fields, both deposits, RealDeposit and RateValue.
						// ContractID, BuyQtt and SellQtt stay null.
						list.Add(new PositionHedgingInfo
						{
							MemberID = item.GetString("1"),
							MemberName = item.GetString("2"),
							GoodID = item.GetString("3"),
							GoodName = item.GetString("4"),
							BuyDeposit = item.GetLong("5"),
							SellDeposit = item.GetLong("6"),
							RealDeposit = item.GetLong("7"),
							RateValue = item.GetLong("8")
						});
					}
				}
				infos = new PageResult<PositionHedgingInfo>(startPosition, count, totalCount, list);
			}
			return infos;
		}
	}
}
