/*
 * Builds the request for message type "531", a manual fund transfer query, and turns its paged
 * reply into a PageResult of Result rows. Request.Create writes the optional filters and the
 * paging values into one row of the request. Response.Convert reads the paging totals from the
 * head row of the reply and builds a Result from each row of the nested group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    /// <summary>
    /// Module Name      :  客户端程序 >  清算交收 > 资金划拨管理 > 手工划拨查询
    /// Module Code      :  JALRITIA.DORVITEC.Manage.Data
    /// Cording Date     :  2013-05-23
    /// </summary>
    public class FundTransferManualQuery
    {
        /// <summary>
        /// Registered under the Request type but held by the outer class. Request.Create writes
        /// each built request to it at debug level.
        /// </summary>
        private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(Request));
        /// <summary>
        /// Passed into Packet.CreateRequestMessage, so it selects the server-side operation.
        /// Response does not check it.
        /// </summary>
        public const String MESSAGE_TYPE = "531"; //手工划拨查询请求

        #region 请求
        public static class Request
        {
            /// <summary>
            /// 请求字段定义
            /// </summary>
            private const String TRANSFER_OUT = "1";
            /// <summary>
            /// Request field ids are numbered independently of the response ids below. The same key
            /// can mean different things: "3" is currency here but the receiving member id in
            /// Result.
            /// </summary>
            private const String TRANSFER_IN = "2";
            private const String CUR_ID = "3";
            private const String AMOUNT = "4";
            private const String ITEM_ID = "5";
            private const String START = "6";
            private const String LIMIT = "7";


            /// <summary>
            /// 创建手工划拨查询请求报文
            /// </summary>
            /// <param name="fout">转出会员</param>
            /// <param name="fin">转入会员</param>
            /// <param name="curId">币种</param>
            /// <param name="amount">金额</param>
            /// <param name="itemId">账目编号</param>
            /// <returns></returns>
            public static Message Create(String fout, String fin,
                String curId, Int64? amount,
                Int64? itemId, Int32 start, Int32 limit)
            {
                // 创建请求报文
                Message request = Packet.CreateRequestMessage(MESSAGE_TYPE,
                    RuntimeValues.ActiveMarketId,
                    null, null, null, null);

                // 设置业务数据
                FieldMap row = request.NewRow()
                    .SetString(TRANSFER_OUT, string.IsNullOrEmpty(fout) ? null : fout)
                    .SetString(TRANSFER_IN, string.IsNullOrEmpty(fin) ? null : fin)
                    .SetString(CUR_ID, string.IsNullOrEmpty(curId) ? null : curId)
                    .SetInt(START, start)
                    .SetInt(LIMIT, limit);

                // The nullable filters are written only when they have a value, so a missing
                // amount or item id leaves the field out instead of sending 0. The string filters
                // above are instead set to null when empty.
                if (amount.HasValue) row.SetLong(AMOUNT, amount.Value);
                if (itemId.HasValue) row.SetLong(ITEM_ID, itemId.Value);

                // Logs the whole request, filters and paging included, at debug level.
                logger.Debug(request.ToString());

                return request;
            }
        }
        #endregion

        #region 响应
        /// <summary>
        /// One transfer row. The public constructor leaves every field at its default. The internal
        /// constructor fills the fields from a reply row and is used by Response.Convert.
        /// </summary>
        public class Result
        {
            private const String PAY_MEMBER_ID = "1";
            private const String PAY_MEMBER_NAME = "2";
            private const String GOT_MEMBER_ID = "3";
            private const String GOT_MEMBER_NAME = "4";
            private const String CUR_ID = "5";
            private const String AMOUNT = "6";
            private const String ITEM_ID = "7";
            private const String OPERATOR_ID = "8";
            private const String OPERATE_TIME = "9";
            private const String REMARK = "10";

            public String PayMemberId { get; set; }
            public String PayMemberName { get; set; }
            public String GotMemberId { get; set; }
            public String GotMemberName { get; set; }

            public String CurId { get; set; }
            public Int64 Amount { get; set; }
            public Int64 ItemId { get; set; }
            public Int64? OperatorId { get; set; }
            public DateTime? OperateTime { get; set; }
            public String Remark { get; set; }

            public Result() { }

            /// <summary>
            /// Most fields are read directly. Only OperatorId and OperateTime test the row indexer
            /// for null first, so they become null when that field is absent.
            /// </summary>
            internal Result(DataRow row)
            {
                PayMemberId = row.GetString(PAY_MEMBER_ID);
                PayMemberName = row.GetString(PAY_MEMBER_NAME);
                GotMemberId = row.GetString(GOT_MEMBER_ID);
                GotMemberName = row.GetString(GOT_MEMBER_NAME);

                CurId = row.GetString(CUR_ID);
                Amount = row.GetLong(AMOUNT);
                ItemId = row.GetLong(ITEM_ID);
                // Without the indexer check, an absent operator would be read through GetLong.
                // With it, the property is left null.
                OperatorId = row[OPERATOR_ID] != null ? (Int64?)row.GetLong(OPERATOR_ID) : null;
                OperateTime = row[OPERATE_TIME] != null ? (DateTime?)row.GetDate(OPERATE_TIME) : null;
                Remark = row.GetString(REMARK);
            }
        }

        /// <summary>
        /// 手工划拨查询响应
        /// </summary>
        public class Response : MessageConverter
        {
            private static readonly JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(Response));

            private const String START = "1";
            private const String LIMIT = "2";
            private const String TOTAL_SIZE = "3";
            private const String RESULT = "4";

            /// <summary>
            /// The head row message[0] holds start, limit and total size, and its RESULT group
            /// holds the data rows. For example, a head row of start=20, limit=20, total=45 with 20
            /// group rows yields a page of 20 Results reporting a total of 45.
            /// </summary>
            public Object Convert(Message message)
            {
                DataRow headRow = message[0];

                // message.Count is only a capacity hint. The list is created empty and passed to
                // PageResult before any rows are added.
                List<Result> list = new List<Result>(message.Count);
                PageResult<Result> r = new PageResult<Result>(
                    headRow.GetInt(START),
                    headRow.GetInt(LIMIT),
                    headRow.GetInt(TOTAL_SIZE),
                    list);

                DataGroup group = headRow.GetGroup(RESULT);
                // A missing RESULT group leaves the list empty, while the paging values still come
                // from the head row.
                if (group != null) foreach (DataRow row in group) list.Add(new Result(row));
                logger.Debug(message.ToString());
                return r;
            }
        }
        #endregion
    }
}
