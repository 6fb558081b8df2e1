/*
 * Builds the type 693 paged query for historical risk warnings and converts its reply and the type
 * 694 push into Info records of content and time. The request puts an optional start date, an
 * optional end date and the paging values into one row. The query converter reads the first reply
 * row as a page with a nested list. The push converter treats every top-level row as one warning
 * and reuses WarningHistoryInfoQueryResponse.Info.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
    /// <summary>
    /// 历史风险信息查询： 693
    /// </summary>
    public class WarningInfo
    {
        public static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(WarningInfo));

        /// <summary>
        /// 历史风险信息查询： 693
        /// </summary>
        public static Message WarningHistoryInfoQuery(DateTime? timeStart, DateTime? timeEnd,
            int curPosition, int perPage)
        {
            Message request = Packet.CreateRequestMessage("693",JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            // A row is always created, so curPosition and perPage are sent even when both dates
            // are null; each date is set only when it has a value.
            DataRow row = request.NewRow();
            if(timeStart.HasValue)
            {
                row.SetDate("1", timeStart.Value);
            }
            if(timeEnd.HasValue)
            {
                row.SetDate("2", timeEnd.Value);
            }
            row.SetInt("3", curPosition).SetInt("4", perPage);
            logger.Debug(request.ToString());
            return request;
        }
    }
    /// <summary>
    /// 历史风险信息查询： 693
    /// </summary>
    public class WarningHistoryInfoQueryResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(WarningHistoryInfoQueryResponse));
        public class Info
        {
            public string Content { get; private set; }
            public DateTime Time { get; private set; }

            public Info(string content, DateTime time)
            {
                Content = content;
                Time = time;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply returns null before any page is built.
            if(message.IsEmpty)
            {
                return null;
            }
            PageResult<Info> result = null;
            DataRow row = message[0];
            DataGroup list = row.GetGroup("4");
            // When group 4 is absent, list1 stays null and the page is built with a null item list
            // rather than an empty one.
            List<Info> list1 = null;
            if(list!=null)
            {
                list1 = new List<Info>();
                foreach (DataRow msg in list)
                {
                    list1.Add(new Info(msg.GetString("1"),
                        msg.GetDate("2")));
                }

            }
            // Row fields 2, 3 and 1 are passed to PageResult in that order, ahead of the item
            // list.
            result = new PageResult<Info>(row.GetInt("2"),
                row.GetInt("3"),row.GetInt("1"),list1);
            return result;
        }
    }

    /// <summary>
    /// 历史风险信息PUSH 694
    /// </summary>
    public class WarningInfoPush : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(WarningInfoPush));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // A push has no paging wrapper: each row gives content in field 1 and time in field 2,
            // and an empty push yields an empty list, not null.
            List<WarningHistoryInfoQueryResponse.Info> result = new List<WarningHistoryInfoQueryResponse.Info>();
            {
                foreach (DataRow msg in message)
                {
                    result.Add(new WarningHistoryInfoQueryResponse.Info(msg.GetString("1"),
                        msg.GetDate("2")));
                }

            }
            return result;
        }
    }
}
