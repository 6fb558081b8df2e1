/*
 * Converts a notice-query reply into a list of Notice objects, copying the first row's paging
 * values onto every notice. It returns null when the response code is nonzero or the message has
 * no rows.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
	public class NoticeQueryResponse : MessageConverter
	{
		private static Logger logger = LoggerManager.GetLogger(typeof(NoticeQueryResponse));
		public object Convert(Message message)
		{
			logger.Debug(message.ToString());
			List<Notice> lstCapital = null;
			DataGroup groupMsgResults;
			int start;
			int limit;
			int totalsize;

			// Only a code of zero is treated as success.
			long errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
			if (errorCode == 0)
			{
				foreach (DataRow dataRow in message)
				{
					start = dataRow.GetInt("1");
					limit = dataRow.GetInt("2");
					totalsize = dataRow.GetInt("3");
					groupMsgResults = dataRow.GetGroup("11");

					// If group "11" is absent, the result is an empty list rather than null.
					lstCapital = new List<Notice>();
					if (groupMsgResults != null)
					{
						foreach (DataRow datarow in groupMsgResults)
						{
							Notice notice = new Notice();
							notice.Start = start;
							notice.Limit = limit;
							notice.TotalSize = totalsize;
							notice.ID = datarow.GetLong("1");
							notice.Title = datarow.GetString("3");
							notice.Type = datarow.GetString("2");
							notice.Content = datarow.GetString("4");
							lstCapital.Add(notice);
						}
					}
					// Only the first row is read, and any further rows are ignored.
					break;
				}
			}
			return lstCapital;
		}
	}

}
