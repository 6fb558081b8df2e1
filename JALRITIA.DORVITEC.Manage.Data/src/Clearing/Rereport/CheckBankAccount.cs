/*
 * Builds request messages and parses replies for the operations named in MessageType: QueryOnce,
 * CheckAccountOnce, QuerySec, CheckAccountSec, HedingSec and Query, all sent to the active market.
 * Tag holds the numeric field keys, with separate request and response layouts per operation. Each
 * static Request method writes those keys into one criteria row, and the matching Response
 * converter reads them back from the reply's first row. The list replies nest one row per account
 * in a group whose keys start again at "1", separate from the keys on the enclosing row. Parsed
 * rows fill the DataType classes; the review and closing converters return just the header
 * response code.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Rereport
{
    /// <summary>
    /// 保证金账户销户复核相关类
    /// </summary>
    public class CheckBankAccount
    {
        #region 消息类型定义

        /// <summary>
        /// 消息类型
        /// </summary>
        public class MessageType
        {
            /// <summary>
            /// 保证金销户申请信息-查询
            /// </summary>
            public const string QUERY_ONCE = "1239";

            /// <summary>
            /// 保证金销户申请信息-单复核
            /// </summary>
            public const string CHECK_ACCOUNT_ONCE = "1240";

            /// <summary>
            /// 保证金销户申请信息-双复核查询
            /// </summary>
            public const string QUERY_SEC = "1241";

            /// <summary>
            /// 保证金销户申请信息-双复核
            /// </summary>
            public const string CHECK_ACCOUNT_SEC = "1242";

            /// <summary>
            /// 保证金销户申请信息-双平盘
            /// </summary>
            public const string HEDING_SEC = "1243";
            ///查询开户申请信息
            public const string QUERY = "1244";
        }
        #endregion

        #region 消息体域定义
        /// <summary>
        /// 数据域
        /// </summary>
        public class Tag
        {
            /// <summary>
            /// 请求消息
            /// </summary>
            public class Request
            {
                /// <summary>
                /// 保证金账户销户申请信息-查询
                /// </summary>
                public class QueryOnce
                {
                    /// <summary>
                    /// 当前显示页行开始数
                    /// </summary>
                    public const string Start = "1";

                    /// <summary>
                    /// 每页显示记录数
                    /// </summary>
                    public const string Limit = "2";
                }
                /// <summary>
                /// 保证金账户销户申请信息-单复核
                /// </summary>
                public class CheckAccountOnce
                {
                    /// <summary>
                    /// 操作类型
                    /// </summary>
                    /// <remarks>0表示全部批准，1表示只批准全部资金</remarks>
                    public const string OperateType = "1";
                }
                /// <summary>
                /// 保证金账户销户申请信息-双复核查询
                /// </summary>
                public class QuerySec
                {
                    /// <summary>
                    /// 当前显示页行开始数
                    /// </summary>
                    public const string Start = "1";

                    /// <summary>
                    /// 每页显示记录数
                    /// </summary>
                    public const string Limit = "2";
                }
                /// <summary>
                /// 保证金账户销户申请信息-双复核
                /// </summary>
                public class CheckAccountSec
                {
                }
                /// <summary>
                /// 保证金账户销户申请信息-双复平
                /// </summary>
                public class HedingSec
                {
                }
                /// <summary>
                /// 查询开户申请信息
                /// </summary>
                public class Query
                {
                    /// <summary>
                    /// 当前显示页行开始数
                    /// </summary>
                    public const string Start = "1";

                    /// <summary>
                    /// 每页显示记录数
                   /// </summary>
                    public const string Limit = "2";

                    /// <summary>
                    /// 开户开始时间
                    /// </summary>
                    public const string StartOpenDay = "3";

                    /// <summary>
                    /// 开户结束时间
                    /// </summary>
                    public const string EndOpenDay = "4";

                    /// <summary>
                    /// 会员号
                    /// </summary>
                    public const string MemberID = "5";

                    /// <summary>
                    /// 会员名称
                    /// </summary>
                    public const string MembreName = "6";
                }
            }

            /// <summary>
            /// 应答消息
            /// </summary>
            public class Response
            {
                /// <summary>
                /// 保证金账户销户申请信息-查询
                /// </summary>
                public class QueryOnce
                {
                    /// <summary>
                    /// 当前显示页行开始数
                    /// </summary>
                    public const string Start = "1";

                    /// <summary>
                    /// 每页显示记录数
                    /// </summary>
                    public const string Limit = "2";

                    /// <summary>
                    /// 数据集的总记录数
                    /// </summary>
                    public const string TotalSize = "3";

                    /// <summary>
                    /// 交易日开始时间
                    /// </summary>
                    public const string OpenDay = "4";

                    /// <summary>
                    /// 交易日结束时间
                    /// </summary>
                    public const string CurOpenDay = "5";

                    /// <summary>
                    /// 市场状态
                    /// 0-闭市
                    /// 1-开市中
                    /// </summary>
                    public const string Market_Status = "6";

                    /// <summary>
                    /// 保证金账户销户复合信息组
                    /// </summary>
                    public const string Group = "7";

                    /// <summary>
                    /// 账户Id
                    /// </summary>
                    public const string ID = "1";

                    /// <summary>
                    /// 会员id
                    /// </summary>
                    public const string MemberId = "2";

                    /// <summary>
                    /// 会员名称
                    /// </summary>
                    public const string MemberName = "3";

                    /// <summary>
                    /// 银行Id
                    /// </summary>
                    public const string BankId = "4";

                    /// <summary>
                    /// 保证金账户类型
                    /// </summary>
                    public const string Type = "5";

                    /// <summary>
                    /// 保证金账户余额
                    /// </summary>
                    public const string Fund = "6";

                    /// <summary>
                    /// 货币Id
                    /// </summary>
                    public const string CurId = "7";

                    /// <summary>
                    /// 备注
                    /// </summary>
                    public const string Remark = "8";

                    /// <summary>
                    /// 是否允许申请转账
                    /// </summary>
                    public const string Transfer = "9";

                    /// <summary>
                    /// 账户状态
                    /// </summary>
                    public const string State = "10";

                    /// <summary>
                    /// 申请员
                    /// </summary>
                    public const string ApplyOperator = "11";

                    /// <summary>
                    /// 申请日期
                    /// </summary>
                    public const string ApplyTime = "12";

                    /// <summary>
                    /// 录入员
                    /// </summary>
                    public const string RecordOperator = "13";

                    /// <summary>
                    /// 录入日期
                    /// </summary>
                    public const string RecordTime = "14";

                    /// <summary>
                    /// 复核员
                    /// </summary>
                    public const string CheckOperator = "15";

                    /// <summary>
                    /// 复核日期
                    /// </summary>
                    public const string CheckTime = "16";

                    /// <summary>
                    /// 资金类型
                    /// </summary>
                    public const string FundType = "17";

                    /// <summary>
                    /// 资金增减标志
                    /// </summary>
                    public const string InOutType = "18";

                    /// <summary>
                    /// 启用会计科目
                    /// </summary>
                    public const string SubjectType = "19";
                }
                /// <summary>
                /// 保证金账户销户申请信息-单复核
                /// </summary>
                public class CheckAccountOnce
                {
                }
                /// <summary>
                /// 保证金账户销户申请信息-双复核查询
                /// </summary>
                public class QuerySec
                {
                    /// <summary>
                    /// 当前显示页行开始数
                    /// </summary>
                    public const string Start = "1";

                    /// <summary>
                    /// 每页显示记录数
                    /// </summary>
                    public const string Limit = "2";

                    /// <summary>
                    /// 数据集的总记录数
                    /// </summary>
                    public const string TotalSize = "3";

                    /// <summary>
                    /// 交易日开始时间
                    /// </summary>
                    public const string OpenDay = "4";

                    /// <summary>
                    /// 交易日结束时间
                    /// </summary>
                    public const string CurOpenDay = "5";

                    /// <summary>
                    /// 市场状态
                    /// 0-闭市
                    /// 1-开市中
                    /// </summary>
                    public const string Market_Status = "6";

                    /// <summary>
                    /// 保证金账户销户复合信息组
                    /// </summary>
                    public const string Group = "7";

                    /// <summary>
                    /// 账户Id
                    /// </summary>
                    public const string ID = "1";

                    /// <summary>
                    /// 会员id
                    /// </summary>
                    public const string MemberId = "2";

                    /// <summary>
                    /// 会员名称
                    /// </summary>
                    public const string MemberName = "3";

                    /// <summary>
                    /// 银行Id
                    /// </summary>
                    public const string BankId = "4";

                    /// <summary>
                    /// 保证金账户类型
                    /// </summary>
                    public const string Type = "5";

                    /// <summary>
                    /// 保证金账户余额
                    /// </summary>
                    public const string Fund = "6";

                    /// <summary>
                    /// 货币Id
                    /// </summary>
                    public const string CurId = "7";

                    /// <summary>
                    /// 备注
                    /// </summary>
                    public const string Remark = "8";

                    /// <summary>
                    /// 是否允许申请转账
                    /// </summary>
                    public const string Transfer = "9";

                    /// <summary>
                    /// 账户状态
                    /// </summary>
                    public const string State = "10";

                    /// <summary>
                    /// 申请员
                    /// </summary>
                    public const string ApplyOperator = "11";

                    /// <summary>
                    /// 申请日期
                    /// </summary>
                    public const string ApplyTime = "12";

                    /// <summary>
                    /// 录入员
                    /// </summary>
                    public const string RecordOperator = "13";

                    /// <summary>
                    /// 录入日期
                    /// </summary>
                    public const string RecordTime = "14";

                    /// <summary>
                    /// 复核员
                    /// </summary>
                    public const string CheckOperator = "15";

                    /// <summary>
                    /// 复核日期
                    /// </summary>
                    public const string CheckTime = "16";

                    /// <summary>
                    /// 资金类型
                    /// </summary>
                    public const string FundType = "17";

                    /// <summary>
                    /// 资金增减标志
                    /// </summary>
                    public const string InOutType = "18";

                    /// <summary>
                    /// 启用会计科目
                    /// </summary>
                    public const string SubjectType = "19";
                }
                /// <summary>
                /// 保证金账户销户申请信息-双复核
                /// </summary>
                public class CheckAccountSec
                {
                }
                /// <summary>
                /// 保证金账户销户申请信息-双平盘
                /// </summary>
                public class HedingSec
                {
                }
                /// <summary>
                /// 查询开户申请信息
                /// </summary>
                public class Query
                {
                    /// <summary>
                    /// 当前显示页行开始数
                    /// </summary>
                    public const string Start = "1";

                    /// <summary>
                    /// 每页显示记录数
                    /// </summary>
                    public const string Limit = "2";

                    /// <summary>
                    /// 数据集的总记录数
                    /// </summary>
                    public const string TotalSize = "3";

                    /// <summary>
                    /// 保证金账户信息复合组
                    /// </summary>
                    public const string Group = "4";

                    /// <summary>
                    /// 账户Id
                    /// </summary>
                    public const string ID = "1";

                    /// <summary>
                    /// 会员id
                    /// </summary>
                    public const string MemberId = "2";

                    /// <summary>
                    /// 会员名称
                    /// </summary>
                    public const string MemberName = "3";

                    /// <summary>
                    /// 银行Id
                    /// </summary>
                    public const string BankId = "4";

                    /// <summary>
                    /// 保证金账户类型
                    /// </summary>
                    public const string Type = "5";

                    /// <summary>
                    /// 保证金账户余额
                    /// </summary>
                    public const string Fund = "6";

                    /// <summary>
                    /// 货币Id
                    /// </summary>
                    public const string CurId = "7";

                    /// <summary>
                    /// 备注
                    /// </summary>
                    public const string Remark = "8";

                    /// <summary>
                    /// 是否允许申请转账
                    /// </summary>
                    public const string Transfer = "9";

                    /// <summary>
                    /// 账户状态
                    /// </summary>
                    public const string State = "10";

                    /// <summary>
                    /// 申请员
                    /// </summary>
                    public const string ApplyOperator = "11";

                    /// <summary>
                    /// 申请日期
                    /// </summary>
                    public const string ApplyTime = "12";

                    /// <summary>
                    /// 录入员
                    /// </summary>
                    public const string RecordOperator = "13";

                    /// <summary>
                    /// 录入日期
                    /// </summary>
                    public const string RecordTime = "14";

                    /// <summary>
                    /// 复核员
                    /// </summary>
                    public const string CheckOperator = "15";

                    /// <summary>
                    /// 复核日期
                    /// </summary>
                    public const string CheckTime = "16";

                    /// <summary>
                    /// 资金类型
                    /// </summary>
                    public const string FundType = "17";

                    /// <summary>
                    /// 资金增减标志
                    /// </summary>
                    public const string InOutType = "18";

                    /// <summary>
                    /// 启用会计科目
                    /// </summary>
                    public const string SubjectType = "19";

                    /// <summary>
                    /// 保证金账户销户复合状态
                    /// </summary>
                    public const string CheckStatus = "20";

                    /// <summary>
                    /// 开户日期
                    /// </summary>
                    public const string OpenDay = "21";

                    /// <summary>
                    /// 复核日期
                    /// </summary>
                    public const string CheckAccountTime = "22";
                }
            }
        }
        #endregion

        /// <summary>
        /// 请求消息定义类
        /// </summary>
        public class Request
        {
            #region 保证金账户销户申请信息-查询
            /// <summary>
            /// 保证金账户销户申请信息-查询
            /// </summary>
            /// <param name="start">开始行号</param>
            /// <param name="limit">每页显示记录数</param>
            /// <returns>请求消息</returns>
            public static Message QueryOnce(int start, int limit)
            {
                // This uses message type QUERY_ONCE ("1239") on the active market. The other four
                // arguments stay null, as in every builder in this class.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY_ONCE,RuntimeValues.ActiveMarketId, null, null, null, null);
                // criteria belongs to request: nothing adds it back before the return, so the
                // fields set on it reach the returned message through this row.
                DataRow criteria = request.NewRow();
                // Start and Limit are keys "1" and "2", so QueryOnce(0, 20) writes 0 under "1" and
                // 20 under "2". No range check is made, and zero or negative values are sent as
                // given.
                criteria.SetInt(Tag.Request.QueryOnce.Start, start);

                criteria.SetInt(Tag.Request.QueryOnce.Limit, limit);
                // The request is logged after the fields are set, so the debug line shows the
                // complete criteria.
                logger.Debug(request.ToString());
                return request;
            }
            #endregion
            #region 保证金账户销户申请信息-单复核
            /// <summary>
            /// 保证金账户销户申请信息-单复核
            /// </summary>
            /// <param name="type">操作类型</param>
            /// <returns>请求消息</returns>
            /// <remarks>0表示全部批准，1表示只批准全部资金</remarks>
            public static Message CheckAccountOnce(string type)
            {
                // This uses message type CHECK_ACCOUNT_ONCE ("1240"). The request names no account
                // or member; the operation type is its one field.
                Message request = Packet.CreateRequestMessage(MessageType.CHECK_ACCOUNT_ONCE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow criteria = request.NewRow();
                // type is written as a string under key "1" without validation. A value other than
                // the documented "0" or "1" is sent unchanged, and a null is handed straight to
                // SetString.
                criteria.SetString(Tag.Request.CheckAccountOnce.OperateType, type);
                logger.Debug(request.ToString());
                return request;
            }
            #endregion
            #region 保证金账户销户申请信息-双复核查询
            /// <summary>
            /// 保证金账户销户申请信息-双复核查询
            /// </summary>
            /// <returns>请求消息</returns>
            public static Message QuerySec(int start, int limit)
            {
                // QuerySec has the same layout as QueryOnce and differs only in the message type,
                // QUERY_SEC ("1241"). Tag.Request.QuerySec holds the same key values as
                // Tag.Request.QueryOnce, so both requests carry identical criteria for the same
                // arguments.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY_SEC, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow criteria = request.NewRow();
                // start 20 and limit 10, for example, put 20 under "1" and 10 under "2"; both are
                // sent unchecked.
                criteria.SetInt(Tag.Request.QuerySec.Start, start);
                criteria.SetInt(Tag.Request.QuerySec.Limit, limit);
                logger.Debug(request.ToString());
                return request;
            }
            #endregion
            #region 保证金账户销户申请信息-双复核
            /// <summary>
            /// 保证金账户销户申请信息-双复核
            /// </summary>
            /// <returns>请求消息</returns>
            public static Message CheckAccountSec()
            {
                // This uses message type CHECK_ACCOUNT_SEC ("1242"). Tag.Request.CheckAccountSec
                // defines no keys, so no criteria field is set, and Response.CheckAccountSec
                // reduces the reply to its header response code.
                Message request = Packet.CreateRequestMessage(MessageType.CHECK_ACCOUNT_SEC, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow criteria = request.NewRow();
                logger.Debug(request.ToString());
                return request;
            }

            #endregion
            #region 保证金账户销户申请信息-双复平
            /// <summary>
            /// 保证金账户销户申请信息-双复平
            /// </summary>
            /// <returns>请求消息</returns>
            public static Message HedingSec()
            {
                // This uses message type HEDING_SEC ("1243"). As with CheckAccountSec,
                // Tag.Request.HedingSec has no keys, so the request carries no fields, and the
                // reply is read only for its response code.
                Message request = Packet.CreateRequestMessage(MessageType.HEDING_SEC, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow criteria = request.NewRow();
                logger.Debug(request.ToString());
                return request;
            }
            #endregion
            #region 查询开户申请信息
            /// <summary>
            /// 查询开户申请信息
            /// </summary>
            /// <param name="start">开始行号</param>
            /// <param name="limit">每页显示记录数</param>
            /// <returns>请求消息</returns>
            public static Message Query(int start, int limit,
                string memberId, string memberName, string startOpenday, string endOpenday)
            {
                // This uses message type QUERY ("1244"). It combines paging with member and
                // open-day filters and is parsed into a PageResult by Response.Query.
                Message request = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow criteria = request.NewRow();
                // The keys are Start "1", Limit "2", StartOpenDay "3", EndOpenDay "4", MemberID
                // "5" and MembreName "6". The parameter order (memberId, memberName, startOpenday,
                // endOpenday) differs from the key order, so positional callers must keep the two
                // apart.
                criteria.SetInt(Tag.Request.Query.Start, start);
                criteria.SetInt(Tag.Request.Query.Limit, limit);
                // Every filter is written unconditionally, unlike IllegalQuery's empty-value
                // checks. A null or empty argument goes straight to SetString, and how it then
                // appears in the message depends on DataRow.
                criteria.SetString(Tag.Request.Query.MemberID, memberId);
                criteria.SetString(Tag.Request.Query.MembreName, memberName);
                // The open-day bounds stay strings: no parsing, no format check and no check that
                // the start comes before the end.
                criteria.SetString(Tag.Request.Query.StartOpenDay, startOpenday);
                criteria.SetString(Tag.Request.Query.EndOpenDay, endOpenday);
                // The request is logged once all six fields are set.
                logger.Debug(request.ToString());
                return request;
            }
            #endregion

        }

        /// <summary>
        /// 响应消息定义
        /// </summary>
        public class Response
        {

            #region 保证金账户销户申请信息-查询
            /// <summary>
            /// 保证金账户销户申请信息-查询
            /// </summary>
            public class QueryOnce : MessageConverter
            {
                /// <summary>
                /// 转换为普通数据
                /// </summary>
                /// <param name="message">消息对象</param>
                /// <returns>保证金账户销户申请信息-查询对象</returns>
                public object Convert(Message message)
                {
                    // The raw reply is logged before parsing, so a reply that fails to parse is
                    // still visible in the debug log.
                    logger.Debug(message.ToString());
                    // The parsed result is held in request. It stays null when the reply has no
                    // first row, and that null is what Convert then returns.
                    DataType.AccountCheckInfo request = null;
                    // message[0] is the reply's top row, carrying the paging counts, the two
                    // trading-day strings, the market status and the account group.
                    DataRow data = message[0];
                    if (data != null)
                    {
                        request = new DataType.AccountCheckInfo();
                        // The top-row keys are Start "1", Limit "2", TotalSize "3", OpenDay "4",
                        // CurOpenDay "5" and Market_Status "6". The day and status values are kept
                        // as the strings received, with no parsing.
                        request.Start = data.GetInt(Tag.Response.QueryOnce.Start);
                        request.Limit = data.GetInt(Tag.Response.QueryOnce.Limit);
                        request.TotalSize = data.GetInt(Tag.Response.QueryOnce.TotalSize);
                        request.OpenDay = data.GetString(Tag.Response.QueryOnce.OpenDay);
                        request.CurOpenDay = data.GetString(Tag.Response.QueryOnce.CurOpenDay);
                        request.MarketStatus = data.GetString(Tag.Response.QueryOnce.Market_Status);

                        // The accounts come from the nested group under key "7". Its rows use
                        // their own key space from "1", so ID "1" on a group row is unrelated to
                        // Start "1" on the top row.
                        DataGroup dataGroup = data.GetGroup(Tag.Response.QueryOnce.Group);
                        // With no group, AccountInfos stays null; a group with no rows gives an
                        // empty list. Callers of the result must therefore handle both cases.
                        if (dataGroup != null)
                        {
                            // A new list is created for each reply, so nothing carries over
                            // between Convert calls on the same converter.
                            request.AccountInfos = new List<DataType.AccountInfo>();
                            foreach (DataRow item in dataGroup)
                            {
                                DataType.AccountInfo aInfo = new DataType.AccountInfo();
                                // Id, Fund (long), Transfer (bool) and the string fields are read
                                // directly. Only the members guarded by an item[key] test below
                                // are mapped to null when their cell is missing.
                                aInfo.Id = item.GetLong(Tag.Response.QueryOnce.ID);
                                aInfo.MemberId = item.GetString(Tag.Response.QueryOnce.MemberId);
                                aInfo.MemberName = item.GetString(Tag.Response.QueryOnce.MemberName);
                                // Optional numeric fields test the raw cell first and become null
                                // instead of being read. For example, a row without key "4" yields
                                // BankId null, while a row with it goes through GetLong.
                                aInfo.BankId = item[Tag.Response.QueryOnce.BankId] == null ? (long?)null : item.GetLong(Tag.Response.QueryOnce.BankId);
                                aInfo.Type = item.GetString(Tag.Response.QueryOnce.Type);
                                aInfo.Fund = item.GetLong(Tag.Response.QueryOnce.Fund);
                                aInfo.CurId = item.GetString(Tag.Response.QueryOnce.CurId);
                                aInfo.Remark = item.GetString(Tag.Response.QueryOnce.Remark);
                                aInfo.Transfer = item.GetBool(Tag.Response.QueryOnce.Transfer);
                                aInfo.State = item.GetString(Tag.Response.QueryOnce.State);
                                // ApplyOperator "11", RecordOperator "13" and CheckOperator "15"
                                // follow the same rule. Each becomes a long? that is null when its
                                // cell is absent.
                                aInfo.ApplyOperator = item[Tag.Response.QueryOnce.ApplyOperator] == null ? (long?)null : item.GetLong(Tag.Response.QueryOnce.ApplyOperator);
                                // The three times, under keys "12", "14" and "16", are read with
                                // GetDate only when present, which gives DateTime? values that can
                                // be null.
                                aInfo.ApplyTime = item[Tag.Response.QueryOnce.ApplyTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.QueryOnce.ApplyTime);
                                aInfo.RecordOperator = item[Tag.Response.QueryOnce.RecordOperator] == null ? (long?)null : item.GetLong(Tag.Response.QueryOnce.RecordOperator);
                                aInfo.RecordTime = item[Tag.Response.QueryOnce.RecordTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.QueryOnce.RecordTime);
                                aInfo.CheckOperator = item[Tag.Response.QueryOnce.CheckOperator] == null ? (long?)null : item.GetLong(Tag.Response.QueryOnce.CheckOperator);
                                aInfo.CheckTime = item[Tag.Response.QueryOnce.CheckTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.QueryOnce.CheckTime);
                                aInfo.FundType = item.GetString(Tag.Response.QueryOnce.FundType);
                                aInfo.InOutType = item.GetString(Tag.Response.QueryOnce.InOutType);
                                aInfo.SubjectType = item.GetString(Tag.Response.QueryOnce.SubjectType);
                                // Rows are appended in group order, so list order follows the
                                // reply.
                                request.AccountInfos.Add(aInfo);
                            }

                        }
                    }
                    // The result is null, an AccountCheckInfo with AccountInfos null, or one whose
                    // list may be empty, returned as object.
                    return request;
                }
            }
            #endregion
            #region 保证金账户销户申请信息-单复核
            /// <summary>
            /// 保证金账户销户申请信息-单复核
            /// </summary>
            public class CheckAccountOnce : MessageConverter
            {
                /// <summary>
                /// 转换为普通数据
                /// </summary>
                /// <param name="message">消息对象</param>
                /// <returns>保证金账户销户申请信息-单复核对象</returns>
                public object Convert(Message message)
                {
                    // The reply body is not read; the debug log is the only place its content
                    // appears.
                    logger.Debug(message.ToString());               
                    // Returns the header's RESPONSE_CODE as a boxed int. Deciding whether it means
                    // success is left to the caller.
                    return  message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion
            #region 保证金账户销户申请信息-双复核查询
            /// <summary>
            /// 保证金账户销户申请信息-双复核查询
            /// </summary>
            public class QuerySec : MessageConverter
            {
                /// <summary>
                /// 转换为普通数据
                /// </summary>
                /// <param name="message">消息对象</param>
                /// <returns>保证金账户销户申请信息-双复核查询对象</returns>
                public object Convert(Message message)
                {
                    // This converter mirrors QueryOnce line for line but reads through
                    // Tag.Response.QuerySec. The two tag classes hold the same values, so both
                    // parse the same layout, and a key change must be made in each tag class
                    // separately.
                    logger.Debug(message.ToString());
                    // As in QueryOnce, the result stays null when the reply has no first row.
                    DataType.AccountCheckInfo request = null;
                    DataRow data = message[0];
                    if (data != null)
                    {
                        request = new DataType.AccountCheckInfo();
                        // The top-row keys "1" to "6" give the same paging, trading-day and
                        // market-status values as in QueryOnce.
                        request.Start = data.GetInt(Tag.Response.QuerySec.Start);
                        request.Limit = data.GetInt(Tag.Response.QuerySec.Limit);
                        request.TotalSize = data.GetInt(Tag.Response.QuerySec.TotalSize);
                        request.OpenDay = data.GetString(Tag.Response.QuerySec.OpenDay);
                        request.CurOpenDay = data.GetString(Tag.Response.QuerySec.CurOpenDay);
                        request.MarketStatus = data.GetString(Tag.Response.QuerySec.Market_Status);
                        
                        // The account group is again key "7". An absent group leaves AccountInfos
                        // null; an empty one yields an empty list.
                        DataGroup dataGroup = data.GetGroup(Tag.Response.QuerySec.Group);
                        if (dataGroup != null)
                        {
                            request.AccountInfos = new List<DataType.AccountInfo>();
                            foreach (DataRow item in dataGroup)
                            {
                                DataType.AccountInfo aInfo = new DataType.AccountInfo();
                                // Id, Fund, Transfer and the string members are read without a
                                // presence check.
                                aInfo.Id = item.GetLong(Tag.Response.QuerySec.ID);
                                aInfo.MemberId = item.GetString(Tag.Response.QuerySec.MemberId);
                                aInfo.MemberName = item.GetString(Tag.Response.QuerySec.MemberName);
                                // BankId and the operator and time members are null when their
                                // cell is missing and are read only when it is present.
                                aInfo.BankId = item[Tag.Response.QuerySec.BankId] == null ? (long?)null : item.GetLong(Tag.Response.QuerySec.BankId);
                                aInfo.Type = item.GetString(Tag.Response.QuerySec.Type);
                                aInfo.Fund = item.GetLong(Tag.Response.QuerySec.Fund);
                                aInfo.CurId = item.GetString(Tag.Response.QuerySec.CurId);
                                aInfo.Remark = item.GetString(Tag.Response.QuerySec.Remark);
                                aInfo.Transfer = item.GetBool(Tag.Response.QuerySec.Transfer);
                                aInfo.State = item.GetString(Tag.Response.QuerySec.State);
                                aInfo.ApplyOperator = item[Tag.Response.QuerySec.ApplyOperator] == null ? (long?)null : item.GetLong(Tag.Response.QuerySec.ApplyOperator);
                                aInfo.ApplyTime = item[Tag.Response.QuerySec.ApplyTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.QuerySec.ApplyTime);
                                aInfo.RecordOperator = item[Tag.Response.QuerySec.RecordOperator] == null ? (long?)null : item.GetLong(Tag.Response.QuerySec.RecordOperator);
                                aInfo.RecordTime = item[Tag.Response.QuerySec.RecordTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.QuerySec.RecordTime);
                                aInfo.CheckOperator = item[Tag.Response.QuerySec.CheckOperator] == null ? (long?)null : item.GetLong(Tag.Response.QuerySec.CheckOperator);
                                aInfo.CheckTime = item[Tag.Response.QuerySec.CheckTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.QuerySec.CheckTime);
                                aInfo.FundType = item.GetString(Tag.Response.QuerySec.FundType);
                                aInfo.InOutType = item.GetString(Tag.Response.QuerySec.InOutType);
                                aInfo.SubjectType = item.GetString(Tag.Response.QuerySec.SubjectType);
                                // Rows are appended in reply order.
                                request.AccountInfos.Add(aInfo);
                            }
                            
                        }
                    }
                    // The return cases are the same three as in QueryOnce.
                    return request;
                }
            }
            #endregion
            #region 保证金账户销户申请信息-双复核
            /// <summary>
            /// 保证金账户销户申请信息-双复核
            /// </summary>
            public class CheckAccountSec : MessageConverter
            {
                /// <summary>
                /// 转换为普通数据
                /// </summary>
                /// <param name="message">消息对象</param>
                /// <returns>保证金账户销户申请信息-双复核对象</returns>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // Only the header's RESPONSE_CODE is returned, as a boxed int; the body is
                    // logged but not parsed.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion
            #region 保证金账户销户申请信息-双复平
            /// <summary>
            /// 保证金账户销户申请信息-双复平
            /// </summary>
            public class HedingSec : MessageConverter
            {
                /// <summary>
                /// 转换为普通数据
                /// </summary>
                /// <param name="message">消息对象</param>
                /// <returns>保证金账户销户申请信息-双复平对象</returns>
                public object Convert(Message message)
                {
                    logger.Debug(message.ToString());
                    // As with CheckAccountSec, the result is the header RESPONSE_CODE as a boxed
                    // int.
                    return message.Header.GetInt(Packet.RESPONSE_CODE);
                }
            }
            #endregion
            #region 查询开户申请信息
            /// <summary>
            /// 查询开户申请信息
            /// </summary>
            public class Query : MessageConverter
            {
                /// <summary>
                /// 转换为普通数据
                /// </summary>
                /// <param name="message">消息对象</param>
                /// <returns>查询开户申请信息对象</returns>
                public object Convert(Message message)
                {
                    // The reply is logged before parsing.
                    logger.Debug(message.ToString());
                    // The result is a PageResult of AccountRecoderInfo. It is assigned only after
                    // the group has been read, so it stays null on any path that skips that step.
                    PageResult<DataType.AccountRecoderInfo> request = null;
                    DataRow data = message[0];
                    if (data != null)
                    {
                        // The paging values go into locals because PageResult takes them through
                        // its constructor with the list. Here Group is key "4", not "7", and the
                        // reply carries no trading-day or market-status fields.
                        int start = data.GetInt(Tag.Response.Query.Start);
                        int limit = data.GetInt(Tag.Response.Query.Limit);
                        int total = data.GetInt(Tag.Response.Query.TotalSize);
                        DataGroup dataGroup = data.GetGroup(Tag.Response.Query.Group);
                        // With no group, no PageResult is built and null is returned even though
                        // start, limit and total were read. An empty group still yields a page
                        // whose list is empty.
                        if (dataGroup != null)
                        {
                            List<DataType.AccountRecoderInfo> accounts = new List<DataType.AccountRecoderInfo>();
                            foreach (DataRow item in dataGroup)
                            {
                                // Each group row becomes an AccountRecoderInfo, which extends
                                // AccountInfo with three review and opening fields.
                                DataType.AccountRecoderInfo aInfo = new DataType.AccountRecoderInfo();
                                // Keys "1" to "19" fill the inherited AccountInfo members exactly
                                // as in the other list replies, with the same null handling for
                                // the guarded members.
                                aInfo.Id = item.GetLong(Tag.Response.Query.ID);
                                aInfo.MemberId = item.GetString(Tag.Response.Query.MemberId);
                                aInfo.MemberName = item.GetString(Tag.Response.Query.MemberName);
                                // BankId, the operators and the times are null when their cells
                                // are missing, as in QueryOnce.
                                aInfo.BankId = item[Tag.Response.Query.BankId] == null ? (long?)null : item.GetLong(Tag.Response.Query.BankId);
                                aInfo.Type = item.GetString(Tag.Response.Query.Type);
                                aInfo.Fund = item.GetLong(Tag.Response.Query.Fund);
                                aInfo.CurId = item.GetString(Tag.Response.Query.CurId);
                                aInfo.Remark = item.GetString(Tag.Response.Query.Remark);
                                aInfo.Transfer = item.GetBool(Tag.Response.Query.Transfer);
                                aInfo.State = item.GetString(Tag.Response.Query.State);
                                aInfo.ApplyOperator = item[Tag.Response.Query.ApplyOperator] == null ? (long?)null : item.GetLong(Tag.Response.Query.ApplyOperator);
                                aInfo.ApplyTime = item[Tag.Response.Query.ApplyTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.Query.ApplyTime);
                                aInfo.RecordOperator = item[Tag.Response.Query.RecordOperator] == null ? (long?)null : item.GetLong(Tag.Response.Query.RecordOperator);
                                aInfo.RecordTime = item[Tag.Response.Query.RecordTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.Query.RecordTime);
                                aInfo.CheckOperator = item[Tag.Response.Query.CheckOperator] == null ? (long?)null : item.GetLong(Tag.Response.Query.CheckOperator);
                                aInfo.CheckTime = item[Tag.Response.Query.CheckTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.Query.CheckTime);
                                aInfo.FundType = item.GetString(Tag.Response.Query.FundType);
                                aInfo.InOutType = item.GetString(Tag.Response.Query.InOutType);
                                aInfo.SubjectType = item.GetString(Tag.Response.Query.SubjectType);
                                // The three extra keys are CheckStatus "20" and OpenDay "21" as
                                // strings, and CheckAccountTime "22" as a nullable date read only
                                // when present.
                                aInfo.CheckStatus = item.GetString(Tag.Response.Query.CheckStatus);
                                aInfo.OpenDay = item.GetString(Tag.Response.Query.OpenDay);
                                aInfo.CheckAccountTime= item[Tag.Response.Query.CheckAccountTime] == null ? (DateTime?)null : item.GetDate(Tag.Response.Query.CheckAccountTime);
                                accounts.Add(aInfo);
                            }
                            // For example, start 0, limit 20, total 45 and a group of 20 rows give
                            // PageResult(0, 20, 45, accounts) with 20 entries. All three numbers
                            // come from the reply, not from the request.
                            request = new PageResult<DataType.AccountRecoderInfo>(start, limit, total, accounts);
                        }
                    }
                    // The result is null when there is no first row or no group, otherwise the
                    // page, returned as object.
                    return request;
                }
            }
            #endregion
        }

        /// <summary>
        /// 数据定义
        /// </summary>
        public class DataType
        {
            /// <summary>
            /// 保证金账户销户复合信息对象
            /// </summary>
            public class AccountCheckInfo
            {
                /// <summary>
                /// 当前显示页行开始数
                /// </summary>
                public int Start
                {
                    // Start is set from top-row key "1" of a QueryOnce or QuerySec reply. It is a
                    // plain int, so a missing cell reads as whatever DataRow.GetInt yields.
                    get;
                    set;
                }
                /// <summary>
                /// 每页显示记录数
                /// </summary>
                public int Limit
                {
                    // Limit comes from top-row key "2", read the same way as Start.
                    get;
                    set;
                }
                /// <summary>
                /// 数据集的总记录数 
                /// </summary>
                public int TotalSize
                {
                    // TotalSize comes from top-row key "3". It is read separately from the group,
                    // so it is not derived from the number of entries in AccountInfos.
                    get;
                    set;
                }
                /// <summary>
                /// 交易日开始时间
                /// </summary>
                public string OpenDay
                {
                    // OpenDay comes from top-row key "4" and is kept as the received string. No
                    // date parsing is done, so its format is whatever the reply sends.
                    get;
                    set;
                }
                /// <summary>
                /// 交易日结束时间
                /// </summary>
                public string CurOpenDay
                {
                    // CurOpenDay comes from top-row key "5" and is also an unparsed string.
                    get;
                    set;
                }
                /// <summary>
                /// 市场状态
                /// 0-闭市
                /// 1-开市中
                /// </summary>
                public string MarketStatus
                {
                    // MarketStatus comes from top-row key "6" and stays a string, so comparisons
                    // must use the strings "0" and "1" rather than numbers.
                    get;
                    set;
                }

                /// <summary>
                /// 保证金账户销户复合信息
                /// </summary>
                public List<AccountInfo> AccountInfos
                {
                    // AccountInfos is null when the reply has no group under key "7". Otherwise it
                    // is a list, possibly empty, in reply row order.
                    get;
                    set;
                }

            }

            /// <summary>
            /// 保证金账户销户复合信息定义对象
            /// </summary>
            public class AccountInfo
            {
                /// <summary>
                /// 账户Id
                /// </summary>
                public long Id
                {
                    // Id comes from group-row key "1" and is read with GetLong without a presence
                    // check, unlike the nullable members.
                    get;
                    set;
                }
                /// <summary>
                /// 会员id
                /// </summary>
                public string MemberId
                {
                    // MemberId is group-row key "2", kept as a string.
                    get;
                    set;
                }
                /// <summary>
                /// 会员名称
                /// </summary>
                public string MemberName
                {
                    // MemberName is group-row key "3".
                    get;
                    set;
                }
                /// <summary>
                /// 银行Id
                /// </summary>
                public long? BankId
                {
                    // BankId is group-row key "4"; it is null when that cell is missing and
                    // otherwise read with GetLong.
                    get;
                    set;
                }
                /// <summary>
                /// 保证金账户类型
                /// </summary>
                public string Type
                {
                    // Type is group-row key "5", kept as an unparsed string.
                    get;
                    set;
                }
                /// <summary>
                /// 保证金账户余额
                /// </summary>
                public long Fund
                {
                    // Fund is group-row key "6", read directly as a long. No scaling or unit
                    // conversion is applied.
                    get;
                    set;
                }
                /// <summary>
                /// 货币Id
                /// </summary>
                public string CurId
                {
                    // CurId is group-row key "7", a string.
                    get;
                    set;
                }
                /// <summary>
                /// 备注
                /// </summary>
                public string Remark
                {
                    // Remark is group-row key "8".
                    get;
                    set;
                }
                /// <summary>
                /// 是否允许申请转账
                /// </summary>
                public bool Transfer
                {
                    // Transfer is group-row key "9", read with GetBool. It is not nullable, so a
                    // missing cell is not told apart from a stored value.
                    get;
                    set;
                }
                /// <summary>
                /// 账户状态
                /// </summary>
                public string State
                {
                    // State is group-row key "10", kept as a string.
                    get;
                    set;
                }
                /// <summary>
                /// 申请员
                /// </summary>
                public long? ApplyOperator
                {
                    // ApplyOperator is group-row key "11"; it is null when the cell is missing.
                    get;
                    set;
                }
                /// <summary>
                /// 申请日期
                /// </summary>
                public DateTime? ApplyTime
                {
                    // ApplyTime is group-row key "12", read with GetDate only when present.
                    get;
                    set;
                }
                /// <summary>
                /// 录入员
                /// </summary>
                public long? RecordOperator
                {
                    // RecordOperator is group-row key "13"; it is null when the cell is missing.
                    get;
                    set;
                }
                /// <summary>
                /// 录入日期
                /// </summary>
                public DateTime? RecordTime
                {
                    // RecordTime is group-row key "14"; it is null when the cell is missing.
                    get;
                    set;
                }
                /// <summary>
                /// 复核员
                /// </summary>
                public long? CheckOperator
                {
                    // CheckOperator is group-row key "15"; it is null when the cell is missing.
                    get;
                    set;
                }
                /// <summary>
                /// 复核日期
                /// </summary>
                public DateTime? CheckTime
                {
                    // CheckTime is group-row key "16"; it is null when the cell is missing. It is
                    // separate from AccountRecoderInfo.CheckAccountTime.
                    get;
                    set;
                }
                /// <summary>
                /// 资金类型
                /// </summary>
                public string FundType
                {
                    // FundType is group-row key "17", a string.
                    get;
                    set;
                }
                /// <summary>
                /// 资金增减标志
                /// </summary>
                public string InOutType
                {
                    // InOutType is group-row key "18", a string.
                    get;
                    set;
                }
                /// <summary>
                /// 启用会计科目
                /// </summary>
                public string SubjectType
                {
                    // SubjectType is group-row key "19", a string.
                    get;
                    set;
                }
            }

            /// <summary>
            /// 保证金账户信息定义对象
            /// </summary>
            public class AccountRecoderInfo : AccountInfo
            {
                /// <summary>
                /// 保证金账户销户复合状态
                /// </summary>
                public string CheckStatus
                {
                    // In this class, CheckStatus is filled by Response.Query from group-row key
                    // "20", read directly as a string.
                    get;
                    set;
                }
                /// <summary>
                /// 开户日期
                /// </summary>
                public string OpenDay
                {
                    // OpenDay is group-row key "21", an unparsed string. It hides nothing in
                    // AccountInfo and is distinct from AccountCheckInfo.OpenDay, which comes from
                    // top-row key "4".
                    get;
                    set;
                }
                /// <summary>
                /// 复核日期
                /// </summary>
                public DateTime? CheckAccountTime
                {
                    // CheckAccountTime is group-row key "22"; it is null when missing and is kept
                    // apart from the inherited CheckTime from key "16".
                    get;
                    set;
                }

            }
        }
        /// <summary>
        /// This private static logger of the outer class is used by every nested Request and
        /// Response class, since nested types can reach the enclosing type's private members. It is
        /// initialized no later than its first use.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(CheckBankAccount));
    }
}
