/*
 * Groups everything for the bulletin query under one class: the type code, the request and
 * response field keys, a query object, a result object, the builder and the reply converter.
 * Request.Query turns a BulletinQuery into a request message for code "416" and the active market,
 * always writing the required fields and writing the optional ones only when set.
 * BulletinQueryResponse.Convert checks the header response code. On zero, it builds a PageResult
 * of BulletinInfo from the paging fields and the notice group under key "4"; otherwise it returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    public class Bulletin
    {
        /// <summary>
        /// Created for the NoticeRequest type rather than Bulletin, so Request.Query logs under
        /// that category; the converter has its own logger.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(NoticeRequest));

        #region 业务类型

        /// <summary>
        /// 业务类型
        /// </summary>
        public class RequestType
        {
            public const String QUERY = "416";
        }

        #endregion

        #region 查询请求字段

        /// <summary>
        /// 查询请求字段
        /// </summary>
        public class QueryTag
        {
            public const String USER_ID = "1";                      //[必填](String)交易账号
            public const String STATUS = "2";                       //[可选] (String) 公告类型  1 未生效 2 已生效 3 已撤销 
            public const String TIME_START = "3";                   //[可选] (String) 开始发布时间
            public const String TIME_END = "4";                     //[可选] (String) 结束发布时间
            public const String START = "5";                        //[必填](int)    查询起始页  下限1
            public const String LIMIT = "6";                        //[必填](int)    每页记录数  下限1 上限300
        }

        #endregion

        #region 查询响应字段

        /// <summary>
        /// 查询响应字段
        /// </summary>
        public class ResponseTag
        {
            public const String START = "1";            //(int)  查询起始页
            public const String LIMIT = "2";            //(int)  每页记录数
            public const String TOTAL_SIZE = "3";       //(int)  总记录数
            public const String GROUP_NOTICES = "4";    //(int)  查询结果
            /// <summary>
            /// ID, TITLE, CONTENT and TIME are read from each row of the GROUP_NOTICES group, not
            /// from the top-level body row.
            /// </summary>
            public const String ID = "5";               //[单条查询返回] (long) 公告Id 
            public const String TITLE = "6";            //[单条查询返回] (String) 公告标题
            public const String CONTENT = "7";          //[单条查询返回] (String) 公告内容
            public const String TIME = "8";             //[查询列表可选] (Date) 公告发布时间
        }

        #endregion

        #region 查询对象

        /// <summary>
        ///  查询对象
        /// </summary>
        public class BulletinQuery
        {

            /// <summary>
            /// [必填](int)    查询起始页  下限1
            /// </summary>
            public int Start { get; set; }
            /// <summary>
            /// [必填](int)    每页记录数  下限1 上限300
            /// </summary>
            public int Limit { get; set; }
            /// <summary>
            /// [必填](String) 交易账号
            /// </summary>
            public String UserID { get; set; }
            /// <summary>
            /// [可选] (String) 公告类型  1 未生效 2 已生效 3 已撤销
            /// </summary>
            public String Status { get; set; }
            /// <summary>
            /// [可选] (Date) 开始发布时间
            /// </summary>
            public DateTime? TimeStart { get; set; }
            /// <summary>
            /// [可选] (Date) 结束发布时间
            /// </summary>
            public DateTime? TimeEnd { get; set; }

        }

        #endregion

        #region 公告信息

        /// <summary>
        /// 公告信息
        /// </summary>
        public class BulletinInfo
        {
            /// <summary>
            /// [查询返回](long) 公告Id 
            /// </summary>
            public long? ID { get; set; }
            /// <summary>
            /// [查询返回](String) 公告标题
            /// </summary>
            public String Title { get; set; }
            /// <summary>
            /// [查询返回](String) 公告内容
            /// </summary>
            public String Content { get; set; }
            /// <summary>
            /// [查询列表可选] (Date) 公告发布时间
            /// </summary>
            public DateTime? Time { get; set; }
        }

        #endregion

        #region 查询请求类

        /// <summary>
        ///  查询请求类
        /// </summary>
        public class Request
        {
            /// <summary>
            ///  查询
            /// </summary>
            /// <param name="queryInfo">  查询对象 </param>
            /// <returns></returns>
            public static Message Query(BulletinQuery queryInfo)
            {

                // ActiveMarketId is read at each call, so the request targets the market active
                // when it is built.
                Message message = Packet.CreateRequestMessage(
                    RequestType.QUERY,
                    RuntimeValues.ActiveMarketId);

                DataRow bodyData = message.NewRow();

                // UserID is written unconditionally, even when null or empty; a null queryInfo
                // throws NullReferenceException here.
                bodyData.SetString(QueryTag.USER_ID, queryInfo.UserID);
                if (!String.IsNullOrEmpty(queryInfo.Status))
                {
                    bodyData.SetString(QueryTag.STATUS, queryInfo.Status);
                }

                // Start and Limit are written as given; the bounds in BulletinQuery's comments are
                // not checked here.
                bodyData.SetInt(QueryTag.START, queryInfo.Start);
                bodyData.SetInt(QueryTag.LIMIT, queryInfo.Limit);

                // Dates are added only when set, so a null bound leaves that side of the range
                // open.
                if (queryInfo.TimeStart != null)
                {
                    bodyData.SetDate(QueryTag.TIME_START, (DateTime)queryInfo.TimeStart);
                }

                if (queryInfo.TimeEnd != null)
                {
                    bodyData.SetDate(QueryTag.TIME_END, (DateTime)queryInfo.TimeEnd);
                }

                // Logged after every field is written.
                logger.Debug(message.ToString());

                return message;
            }
        }

        #endregion

        #region 查询结果

        /// <summary>
        ///  查询结果
        /// </summary>
        public class BulletinQueryResponse : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(BulletinQueryResponse));

            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                PageResult<BulletinInfo> pageResult = null;

                // Any non-zero code skips the body entirely and the method returns null.
                int retCode = message.Header.GetInt(Packet.RESPONSE_CODE);

                if (retCode == 0)
                {
                    // A new page is built for each body row, but notices are always taken from
                    // message[0]. With two rows, the result carries the paging values of the
                    // second row and the notices of the first.
                    foreach (DataRow body in message)
                    {
                        int start = body.GetInt(ResponseTag.START);
                        int pageSize = body.GetInt(ResponseTag.LIMIT);
                        int totalSize = body.GetInt(ResponseTag.TOTAL_SIZE);

                        // The list is created before the group is read, so a reply without notices
                        // still gives a page with an empty list, unlike the order converter, which
                        // passes null.
                        List<BulletinInfo> content = new List<BulletinInfo>();

                        pageResult = new PageResult<BulletinInfo>(start, pageSize, totalSize, content);

                        DataGroup noticeInformations = message[0].GetGroup(ResponseTag.GROUP_NOTICES);

                        if (noticeInformations != null)
                        {
                            foreach (DataRow noticeInformation in noticeInformations)
                            {
                                BulletinInfo bulletin = new BulletinInfo();
                                bulletin.ID = noticeInformation.GetLong(ResponseTag.ID);
                                bulletin.Title = noticeInformation.GetString(ResponseTag.TITLE);
                                bulletin.Content = noticeInformation.GetString(ResponseTag.CONTENT);

                                // Time is parsed only when the raw field is non-empty, otherwise
                                // it stays null; ID is always read with GetLong.
                                if (!String.IsNullOrEmpty(noticeInformation.GetString(ResponseTag.TIME)))
                                {
                                    bulletin.Time = noticeInformation.GetDate(ResponseTag.TIME);
                                }

                                content.Add(bulletin);
                            }
                        }

                    }
                }
                // Null when the response code is non-zero or the message has no body rows.
                return pageResult;
            }
        }

        #endregion
    }
}
