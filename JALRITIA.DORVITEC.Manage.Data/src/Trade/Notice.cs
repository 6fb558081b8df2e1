/*
 * Builds request messages for adding, deleting, querying and sending notices and for listing a
 * notice's targets, and converts the replies. NoticeRequest both defines the field keys and builds
 * the requests. Each builder creates a message with a TradingTagInfo.NoticeRequestType code and
 * the active market, fills rows from reqBody.NewRow(), logs the message and returns it. The
 * list-based delete and send builders add one row per id. The converters check
 * ResponseTags.ERROR_CODE first: add and delete yield the first row's notice id or 0, send yields
 * the raw error code, and the target query yields NoticeTarget objects built from a nested group.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    #region 非接口定义

    #region 公告的请求定义
    /// <summary>
    /// 公告请求的Tag标签定义
    /// </summary>
    public class NoticeRequest
    {
        /// <summary>
        /// Shared by all the static builders in this class; each logs its finished message at debug
        /// level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(NoticeRequest));

        /// <summary>
        /// 公告编号
        /// </summary>
        public const string NOTICE_ID = "1";

        /// <summary>
        /// 公告类型
        /// </summary>
        public const string NOTICE_TYPE = "2";

        /// <summary>
        /// 公告主题
        /// </summary>
        public const string NOTICE_TITLE = "3";

        /// <summary>
        /// 公告内容
        /// </summary>
        public const string NOTICE_CONTENT = "4";

        /// <summary>
        /// 生效时间
        /// </summary>
        public const string NOTICE_EFFECTIVETIME = "5";

        /// <summary>
        /// 失效时间
        /// </summary>
        public const string NOTICE_FAILUERETIME = "6";

        /// <summary>
        /// 公告指定会员编号
        /// </summary>
        public const string NOTICE_MEMBERIDS = "7";

        /// <summary>
        /// 公告指定会员分组编号
        /// </summary>
        public const string NOTICE_GROUPID = "8";

        /// <summary>
        /// 查询起始
        /// </summary>
        public const string PAGE_START = "9";

        /// <summary>
        /// 查询大小
        /// </summary>
        public const string PAGE_END = "10";

        /// <summary>
        /// 公告添加请求
        /// </summary>
        /// <returns></returns>
        public static Message NoticeAddRequest(Notice notice)
        {
            // Add refuses incomplete input: a null notice, or an empty type, title or content,
            // returns null instead of a message, so callers must check for null before sending.
            if (notice == null || 
                string.IsNullOrEmpty(notice.Type) ||
                string.IsNullOrEmpty(notice.Title) ||
                string.IsNullOrEmpty(notice.Content))
                return null;

            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.NoticeRequestType.ADD, RuntimeValues.ActiveMarketId);
            DataRow row = reqBody.NewRow();

            // SetString's return value allows the three required fields to be chained in one
            // statement.
            row.SetString(NOTICE_TYPE, notice.Type).SetString(NOTICE_TITLE, notice.Title).SetString(NOTICE_CONTENT, notice.Content);
            // Both dates are always written; they are non-nullable DateTime values, so an unset
            // one goes out as DateTime.MinValue.
            row.SetDate(NOTICE_EFFECTIVETIME, notice.EffectiveTime);
            row.SetDate(NOTICE_FAILUERETIME, notice.FailuereTime);
            // Member ids and group id are optional targets and are left out when null or empty.
            if (!string.IsNullOrEmpty(notice.MemberIDs))
                row.SetString(NOTICE_MEMBERIDS, notice.MemberIDs);
            if (!string.IsNullOrEmpty(notice.GroupID))
                row.SetString(NOTICE_GROUPID, notice.GroupID);

            logger.Debug(reqBody.ToString());
            return reqBody;
        }

        /// <summary>
        /// 公告删除请求
        /// </summary>
        /// <param name="noticeID"></param>
        /// <returns></returns>
        public static Message NoticeDeleteRequest(long noticeID)
        {
            // Single-id delete: one row holding only NOTICE_ID.
            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.NoticeRequestType.DELETE, RuntimeValues.ActiveMarketId);
            DataRow row = reqBody.NewRow();
            row.SetLong(NOTICE_ID, noticeID);

            logger.Debug(reqBody.ToString());
            return reqBody;
        }

        /// <summary>
        /// 公告删除请求
        /// </summary>
        /// <param name="noticeIDs"></param>
        /// <returns></returns>
        public static Message NoticeDeleteRequest(List<long> noticeIDs)
        {
            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.NoticeRequestType.DELETE, RuntimeValues.ActiveMarketId);
            // Adds one row per id, in list order. An empty list gives a message with no rows, and
            // a null list throws NullReferenceException at Count.
            for (int i = 0; i < noticeIDs.Count; ++i )
            {
                DataRow row = reqBody.NewRow();
                row.SetLong(NOTICE_ID, noticeIDs[i]);
            }

            logger.Debug(reqBody.ToString());
            return reqBody;
        }

        /// <summary>
        /// 公告查询请求
        /// </summary>
        public static Message NoticeQueryRequest(Notice notice, int pageStart, int pageEnd)
        {
            // A null notice returns null; otherwise the notice serves only as a filter holder for
            // Type and Title.
            if (notice == null)
                return null;

            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.NoticeRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = reqBody.NewRow();

            // Only null is skipped here, so an empty Type or Title is still sent.
            // NoticeAddRequest, by contrast, skips empty optional strings too.
            if (notice.Type != null) row.SetString(NOTICE_TYPE, notice.Type);
            if (notice.Title != null) row.SetString(NOTICE_TITLE, notice.Title);
            // Paging goes under this class's own keys 9 and 10, not the shared RequestTags keys
            // used by the brand query.
            row.SetInt(PAGE_START, pageStart);
            row.SetInt(PAGE_END, pageEnd);

            logger.Debug(reqBody.ToString());
            return reqBody;
        }

        /// <summary>
        /// 公告目标查询请求
        /// </summary>
        /// <param name="noticeID"></param>
        /// <returns></returns>
        public static Message NoticeTragetQueryRequest(long noticeID, int start, int limit)
        {

            // One row names the notice and carries start and limit under PAGE_START and PAGE_END.
            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.NoticeRequestType.QUERY_TRACE, RuntimeValues.ActiveMarketId);
            DataRow row = reqBody.NewRow();
            row.SetLong(NOTICE_ID, noticeID);
            row.SetInt(PAGE_START, start);
            row.SetInt(PAGE_END, limit);

            logger.Debug(reqBody.ToString());
            return reqBody;
        }


        /// <summary>
        /// 公告发送请求
        /// </summary>
        /// <param name="noticeIDs"></param>
        /// <returns></returns>
        public static Message NoticeSendRequest(List<long> noticeIDs)
        {
            Message reqBody = Packet.CreateRequestMessage(TradingTagInfo.NoticeRequestType.SEND, RuntimeValues.ActiveMarketId);

            // Same row-per-id layout as the list delete; iterating a null list throws
            // NullReferenceException.
            foreach (long id in noticeIDs)
            {
                DataRow row = reqBody.NewRow();
                row.SetLong(NOTICE_ID, id);
            }

            logger.Debug(reqBody.ToString());
            return reqBody;
        }
    }
    #endregion

    #region 公告的响应定义
    /// <summary>
    /// 公告添加响应
    /// </summary>
    public class NoticeAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(NoticeAddResponse));
        /// <summary>
        /// Returns the boxed notice id from the first row, or 0 when the error code is non-zero or
        /// no row arrives. Unlike the brand converters, it does not log the error code.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            long noticeId = 0;
            int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);
            if (errCode == 0)
            {
                // The enumerator is advanced once, so only the first row is read.
                var enumerator = message.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    noticeId = enumerator.Current.GetLong(NoticeRequest.NOTICE_ID);
                }
            }
            return noticeId;
        }
    }

    /// <summary>
    /// 公告删除响应
    /// </summary>
    public class NoticeDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(NoticeDeleteResponse));
        /// <summary>
        /// Reads only the first row even if the request deleted several ids, so the result is a
        /// single id or 0.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            long noticeId = 0;
            int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);
            if (errCode == 0)
            {
                var enumerator = message.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    noticeId = enumerator.Current.GetLong(NoticeRequest.NOTICE_ID);
                }
            }
            return noticeId;
        }
    }

    /// <summary>
    /// 消息目标查询响应定义
    /// </summary>
    public class NoticeTargetQueryResponse : MessageConverter
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public const string MEMBER_ID = "2";
        /// <summary>
        /// 是否已发送
        /// </summary>
        public const string SENT = "3";
        /// <summary>
        /// 操作人牌号
        /// </summary>
        public const string OPERATORID = "4";
        /// <summary>
        /// 操作人名称
        /// </summary>
        public const string OPERATORNAME = "5";
        /// <summary>
        /// 操作时间
        /// </summary>
        public const string OPERATETIME = "6";

        private static Logger logger = LoggerManager.GetLogger(typeof(NoticeTargetQueryResponse));
        /// <summary>
        /// Returns null for a non-zero error code and also when the reply has no rows. It returns
        /// an empty list when the first row has no group 11, and otherwise one NoticeTarget per
        /// group row.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errCode = message.Header.GetInt(ResponseTags.ERROR_CODE);

            List<NoticeTarget> result = null;
            if (errCode == 0)
            {
                var enumerator = message.GetEnumerator();
                if (enumerator.MoveNext())
                {
                    // The paging values come from the first row under literal keys 1, 2 and 3, and
                    // the target records come from group 11; none of these use the named
                    // constants.
                    int pageStart = enumerator.Current.GetInt("1");
                    int pageEnd = enumerator.Current.GetInt("2");
                    int totalSzie = enumerator.Current.GetInt("3");
                    DataGroup tmpGroup = enumerator.Current.GetGroup("11");
                    result = new List<NoticeTarget>();
                    if (tmpGroup != null)
                    {
                        NoticeTarget tmpObj;
                        foreach (DataRow tmpRow in tmpGroup)
                        {
                            tmpObj = new NoticeTarget();
                            // Each target repeats the page values. For example, with start 0,
                            // limit 10 and total 25, every target in the list carries 0, 10 and
                            // 25.
                            tmpObj.Start = pageStart;
                            tmpObj.Limit = pageEnd;
                            tmpObj.TotalSize = totalSzie;
                            // NoticeRequest.NOTICE_ID (key 1) is reused inside the group rows,
                            // alongside this class's keys 2 to 6.
                            tmpObj.NoticeID = tmpRow.GetLong(NoticeRequest.NOTICE_ID);
                            tmpObj.MemberID = tmpRow.GetString(MEMBER_ID);
                            tmpObj.Sent = tmpRow.GetBool(SENT);
                            tmpObj.OperatorID = tmpRow.GetLong(OPERATORID);
                            tmpObj.OperatorName = tmpRow.GetString(OPERATORNAME);
                            tmpObj.OperateTime = tmpRow.GetDate(OPERATETIME);
                            result.Add(tmpObj);
                        }
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 公告发送
    /// </summary>
    public class NoticeSendResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(NoticeSendResponse));
        /// <summary>
        /// Returns the header error code itself, boxed as an int, and ignores any rows.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            return message.Header.GetInt(ResponseTags.ERROR_CODE);
        }
    }

    #endregion

    #endregion
    #region 内部映射数据对象

    /// <summary>
    /// 公告管理数据
    /// </summary>
    public class Notice
    {
        /// <summary>
        /// 公告查询记录起始
        /// </summary>
        public int Start { set; get; }

        /// <summary>
        /// 公告查询记录大小
        /// </summary>
        public int Limit { set; get; }

        /// <summary>
        /// 公告查询记录总数
        /// </summary>
        public int TotalSize {set; get; }

        /// <summary>
        /// 公告编号
        /// </summary>
        public long ID { set; get; }

        /// <summary>
        /// 公告类型
        /// </summary>
        public string Type { set; get; }

        /// <summary>
        /// 公告标题
        /// </summary>
        public string Title { set; get; }

        /// <summary>
        /// 公告内容
        /// </summary>
        public string Content { set; get; }

        /// <summary>
        /// 公告有效时间
        /// </summary>
        public DateTime EffectiveTime { set; get; }

        /// <summary>
        /// 公告失效时间
        /// </summary>
        public DateTime FailuereTime { set; get; }

        /// <summary>
        /// 公告指定会员
        /// </summary>
        public string MemberIDs { set; get; }

        /// <summary>
        /// 公告指定会员分組
        /// </summary>
        public string GroupID { set; get; }

    }
    /// <summary>
    /// 公告发送目标对象
    /// </summary>
    public class NoticeTarget
    {
        /// <summary>
        /// 公告查询记录起始
        /// </summary>
        public int Start { set; get; }

        /// <summary>
        /// 公告查询记录大小
        /// </summary>
        public int Limit { set; get; }

        /// <summary>
        /// 公告查询记录总数
        /// </summary>
        public int TotalSize { set; get; }

        /// <summary>
        /// 公告编号
        /// </summary>
        public long NoticeID { set; get; }

        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberID { set; get; }

        /// <summary>
        /// 是否发送
        /// </summary>
        public bool Sent { set; get; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public long OperatorID { set; get; }

        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperatorName { set; get; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime OperateTime { set; get; }
    }
    #endregion
}
