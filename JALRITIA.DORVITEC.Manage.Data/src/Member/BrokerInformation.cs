/*
 * Builds request messages and reads response messages for broker and market-staff records, their
 * rake ratios and their links to members. Each static nested request class has a Create method
 * that calls Packet.CreateRequestMessage with its own code and RuntimeValues.ActiveMarketId. It
 * then fills one or more rows whose fields are keyed by numeric strings, logs the message through
 * the shared logger and returns it. Each response class implements MessageConverter: its Convert
 * reads rows, or a nested DataGroup, by the same kind of keys. It returns lists of FBrokerInfo,
 * FBrokerRate or MemberInfo, wrapped in PageResult where the reply carries paging fields. Member
 * rows are handed to MemberInformation's parser rather than read field by field here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 经纪人信息
    /// </summary>
    public class BrokerInformation
    {
        /// <summary>
        /// Shared by every nested builder and converter in this class, and each of them logs the
        /// whole message text at debug level, so one logger setting controls output for all of
        /// them.
        /// </summary>
        public static Logger logger = LoggerManager.GetLogger(typeof(BrokerInformation));

        /// <summary>
        /// Holds the one builder for adding or editing a broker; both operations use the same field
        /// layout and differ only in the value written to key 1.
        /// </summary>
        public static class AddEditRequest
        {
            /// <summary>
            /// 增加或修改经纪人请求包
            /// </summary>
            /// <param name="requestType">请求类型，0：增加；1：修改</param>
            /// <param name="fbrokerId">经纪人编号</param>
            /// <param name="name">姓名</param>
            /// <param name="type">类型，居间经纪人：1；交易方经纪人：2</param>
            /// <param name="phone">电话</param>
            /// <param name="qq">QQ</param>
            /// <param name="memberId">会员编号</param>
            /// <param name="pFbrokerId">父经纪人编号</param>
            /// <param name="operatorId">操作员Id</param>
            /// <param name="status">状态信息</param>
            /// <returns></returns>
            public static Message Create(long requestType, string fbrokerId, string name, string type, string phone, string email,
                                         string qq, string memberId, string pFbrokerId, long? operatorId, string status)
            {
                // The market id is read from RuntimeValues when the method is called, so a request
                // built after the active market changes carries the new market id.
                Message message = Packet.CreateRequestMessage("281", RuntimeValues.ActiveMarketId);
                // Every value goes into one row. Keys 1 to 9 and 11 are always passed to the
                // setters, even when the argument is null or empty, unlike the query builders
                // below, which skip or normalise empty values.
                DataRow row = message.NewRow();
                row.SetLong("1", requestType).SetString("2", fbrokerId).
                    SetString("3", name).SetString("4", type).
                    SetString("5", phone).SetString("6", email).
                    SetString("7", qq).SetString("8", memberId).SetString("9", pFbrokerId).
                    SetString("11", status);
                // Key 10 is set only when an operator id is given, so an absent operator leaves
                // the field out rather than sending a default such as 0.
                if (operatorId.HasValue)
                {
                    row.SetLong("10", operatorId.Value);
                }
                // Only the first row is checked here; if it reports no content, it is removed
                // before the message is logged and returned.
                if (message[0].IsEmpty)
                {
                    message.RemoveAt(0);
                }
                logger.Debug("增加修改市场人员/经纪人:" + message.ToString());
                return message;

            }
        }

        /// <summary>
        /// Builds an unpaged broker filter query in a single row, with no offset or limit fields.
        /// </summary>
        public static class QueryRequest
        {
            /// <summary>
            /// 查询经纪人信息请求包
            /// </summary>
            /// <param name="fbrokerId">经纪人编号，为null时，查询所有会员</param>
            /// <param name="name">经纪人姓名，为null时不用此条件作为查询条件</param>
            /// <param name="type">经纪人类型，为null时不用此条件作为查询条件</param>
            /// <param name="phone">电话，为null时不用此条件作为查询条件</param>
            /// <param name="qq">QQ，为null时不用此条件作为查询条件</param>
            /// <param name="memberId">会员编号，为null时不用此条件作为查询条件</param>
            /// <param name="pFbrokerId">上级经纪人编号，为null时不用此条件作为查询条件</param>
            /// <param name="operatorId">操作员编号，为null时不用此条件作为查询条件</param>
            /// <param name="status">经纪人状态信息，为null时，不用此条件查询</param>
            /// <returns></returns>
            public static Message Create(string fbrokerId, string name, string type, string phone, string qq,
                                         string memberId, string pFbrokerId, string operatorId, string status)
            {
                Message message = Packet.CreateRequestMessage("283", RuntimeValues.ActiveMarketId);
                // Each filter is normalised so that an empty string becomes null, making "" and
                // null mean the same thing; for example, name "" with type "1" sends key 2 as null
                // and key 3 as "1". Key 5 is skipped because this method takes no email argument.
                message.NewRow().SetString("1", string.IsNullOrEmpty(fbrokerId) ? null : fbrokerId).
               SetString("2", string.IsNullOrEmpty(name) ? null : name).
               SetString("3", string.IsNullOrEmpty(type) ? null : type).
               SetString("4", string.IsNullOrEmpty(phone) ? null : phone).
               SetString("6", string.IsNullOrEmpty(qq) ? null : qq).
               SetString("7", string.IsNullOrEmpty(memberId) ? null : memberId).
               SetString("8", string.IsNullOrEmpty(pFbrokerId) ? null : pFbrokerId).
               SetString("9", string.IsNullOrEmpty(operatorId) ? null : operatorId).
               SetString("10", string.IsNullOrEmpty(status) ? null : status);

                logger.Debug("查询市场人员/经纪人信息:" + message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 经纪人信息查询应答
        /// </summary>
        public class QueryRespnse : MessageConverter
        {
            /// <summary>
            /// Maps each top-level row to one FBrokerInfo, in message order, and an empty message
            /// yields an empty list rather than null. The keys do not follow the property order:
            /// MemberName comes from key 11, while keys 8 to 10 hold the parent broker, operator
            /// and status.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("查询市场人员/经纪人信息应答包" + message.ToString());

                // The initial capacity is only a sizing hint taken from the row count; the list
                // still grows if more rows are added.
                List<FBrokerInfo> infoList = new List<FBrokerInfo>(message.Count);
                FBrokerInfo info;
                foreach (DataRow row in message)
                {
                    info = new FBrokerInfo();
                    info.ID = row.GetString("1");
                    info.Name = row.GetString("2");
                    info.Type = row.GetString("3");
                    info.Phone = row.GetString("4");
                    info.Email = row.GetString("5");
                    info.QQ = row.GetString("6");
                    info.MemberId = row.GetString("7");
                    info.MemberName = row.GetString("11");
                    info.PFbrokerId = row.GetString("8");
                    info.OperatorId = row.GetString("9");
                    info.Status = row.GetString("10");

                    infoList.Add(info);
                }
                return infoList;
            }
        }

        /// <summary>
        /// Uses the same filters and key layout as QueryRequest, but a different message code, and
        /// adds two paging fields after the filters.
        /// </summary>
        public static class QueryWidthPageRequest
        {
            /// <summary>
            /// 查询经纪人信息请求包
            /// </summary>
            /// <param name="fbrokerId">经纪人编号，为null时，查询所有会员</param>
            /// <param name="name">经纪人姓名，为null时不用此条件作为查询条件</param>
            /// <param name="type">经纪人类型，为null时不用此条件作为查询条件</param>
            /// <param name="phone">电话，为null时不用此条件作为查询条件</param>
            /// <param name="qq">QQ，为null时不用此条件作为查询条件</param>
            /// <param name="memberId">会员编号，为null时不用此条件作为查询条件</param>
            /// <param name="operatorId">操作员编号，为null时不用此条件作为查询条件</param>
            /// <param name="pFbrokerId">上级经纪人编号，为null时不用此条件作为查询条件</param>
            /// <param name="status">经纪人状态信息，为null时，不用此条件查询</param>
            /// <param name="start">数据偏移量</param>
            /// <param name="limit">返回记录数限制</param>
            /// <returns></returns>
            public static Message Create(string fbrokerId, string name, string type, string phone, string qq, string memberId,
                                        string pFbrokerId, string operatorId, string status, int start, int limit)
            {
                Message message = Packet.CreateRequestMessage("282", RuntimeValues.ActiveMarketId);
                // Empty strings become null here too, and key 5 is again not written. With start
                // 20 and limit 10, the row ends with key 11 = 20 and key 12 = 10, both written as
                // ints.
                message.NewRow().SetString("1", string.IsNullOrEmpty(fbrokerId) ? null : fbrokerId).
                   SetString("2", string.IsNullOrEmpty(name) ? null : name).
                   SetString("3", string.IsNullOrEmpty(type) ? null : type).
                   SetString("4", string.IsNullOrEmpty(phone) ? null : phone).SetString("6", string.IsNullOrEmpty(qq) ? null : qq).
                   SetString("7", string.IsNullOrEmpty(memberId) ? null : memberId).SetString("8", string.IsNullOrEmpty(pFbrokerId) ? null : pFbrokerId).
                   SetString("9", string.IsNullOrEmpty(operatorId) ? null : operatorId).SetString("10", string.IsNullOrEmpty(status) ? null : status).
                   SetInt("11", start).SetInt("12", limit);

                logger.Debug("分页查询市场人员/经纪人信息:" + message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 分页经纪人信息查询应答
        /// </summary>
        public class QueryWithPageRespnse : MessageConverter
        {
            /// <summary>
            /// Reads paging data from the first row only: key 1 is the current page, key 2 the
            /// total count, key 3 the page size, and key 4 a nested group whose rows are the
            /// brokers. Rows inside the group use the same key layout that QueryRespnse reads from
            /// top-level rows.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("分页查询市场人员/经纪人应答包" + message.ToString());

                int count = message[0].GetInt("2");
                int pageSize = message[0].GetInt("3");
                int currentPage = message[0].GetInt("1");
                DataGroup group = message[0].GetGroup("4");

                // When key 4 is absent, the list stays empty and the page is returned at once with
                // the counts already read, so callers still get the total and page size for an
                // empty page.
                List<FBrokerInfo> infoList = new List<FBrokerInfo>(group == null ? 0 : group.Count);
                PageResult<FBrokerInfo> page = new PageResult<FBrokerInfo>(count, pageSize, currentPage, infoList);

                if (group == null)
                {
                    return page;
                }

                FBrokerInfo info;
                // The same key-to-property mapping as in QueryRespnse, with MemberName again taken
                // from key 11; a change to one mapping has to be made in both converters.
                foreach (DataRow row in group)
                {
                    info = new FBrokerInfo();
                    info.ID = row.GetString("1");
                    info.Name = row.GetString("2");
                    info.Type = row.GetString("3");
                    info.Phone = row.GetString("4");
                    info.Email = row.GetString("5");
                    info.QQ = row.GetString("6");
                    info.MemberId = row.GetString("7");
                    info.MemberName = row.GetString("11");
                    info.PFbrokerId = row.GetString("8");
                    info.OperatorId = row.GetString("9");
                    info.Status = row.GetString("10");

                    infoList.Add(info);
                }
                return page;
            }
        }
        /// <summary>
        /// 经纪人抽成比率
        /// </summary>
        public class FBrokerRate
        {
            /// <summary>
            /// 经纪人编号
            /// </summary>
            public string FBrokerId { get; set; }
            /// <summary>
            /// 子经纪人编号
            /// </summary>
            public string ChildFBrokerId { get; set; }
            /// <summary>
            /// 抽成占分成类别；1：收付款；2:交易；3：产品交易
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 市场号
            /// </summary>
            public string MarketId { get; set; }
            /// <summary>
            /// 引用编号(类别为市场时为市场编号，类别为期市会员时为期市会员编号)
            /// </summary>
            public string ReffId { get; set; }
            /// <summary>
            /// 买入抽成比率
            /// </summary>
            public long Buyrate { get; set; }
            /// <summary>
            /// 买入抽成为比率还是分成绝对值
            /// </summary>
            public bool BuyRatio { get; set; }
            /// <summary>
            /// 卖出抽成比率
            /// </summary>
            public long Sellrate { get; set; }
            /// <summary>
            /// 卖出抽成是比率还是分成绝对值
            /// </summary>
            public bool SellRatio { get; set; }
            /// <summary>
            /// 经纪人/市场人员抽成比率
            /// </summary>
            public long Value { get; set; }
            /// <summary>
            /// 单位名
            /// </summary>
            public string Unit { get; set; }
        }
        /// <summary>
        /// 经纪人信息
        /// </summary>
        public class FBrokerInfo : IComparable<FBrokerInfo>
        {
            public string ID { get; set; }
            public string Name { get; set; }
            public string Type { get; set; }
            public string Phone { get; set; }
            public string Email { get; set; }
            public string QQ { get; set; }
            public string MemberId { get; set; }
            /// <summary>
            /// Filled from key 11 of a response row; the add/edit request has no argument for it,
            /// so it comes only from the server's reply.
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// The parent broker id, read from key 8 and written by the add/edit request under key
            /// 9.
            /// </summary>
            public string PFbrokerId { get; set; }
            public string OperatorId { get; set; }
            public string Status { get; set; }

            /// <summary>
            /// Returns Name followed by ID in brackets: Name "Li" with ID "B01" gives "Li[B01]".
            /// When Name is null or empty, the result is an empty string even if ID is set, so a
            /// nameless broker shows blank wherever ToString is used for display.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    return Name + "[" + ID + "]";
                }
                return String.Empty;
            }

            #region IComparable<FBrokerInfo> 成员

            /// <summary>
            /// Orders brokers by Name with string.CompareTo, which compares by the current culture.
            /// A null Name on this instance, or a null info argument, throws
            /// NullReferenceException, while a null Name on the argument returns 1, sorting that
            /// broker before this one.
            /// </summary>
            public int CompareTo(FBrokerInfo info)
            {
                return Name.CompareTo(info.Name);
            }

            #endregion
        }



        /// <summary>
        /// Adds one rake-ratio record and, unlike the delete and query builders, treats every
        /// argument as required.
        /// </summary>
        public static class AddRakeRatioRequest
        {
            /// <summary>
            /// 增加经纪人抽成比率请求包
            /// </summary>
            /// <param name="fbrokerId">经纪人编号</param>
            /// <param name="type">类型</param>
            /// <param name="marketId">市场编号</param>
            /// <param name="refId">参考编号</param>
            /// <param name="buy">买入抽成</param>
            /// <param name="buyRatio">买入抽成是比率/绝对值</param>
            /// <param name="sell">买出抽成</param>
            /// <param name="sellRatio">卖出抽成是比率/绝对值</param>
            /// <param name="value">经纪人/市场人员抽成比率</param>
            /// <param name="unit">单位名</param>
            /// <returns></returns>
            public static Message Create(string fbrokerId, string type, string marketId, string refId,
                                        long buy, bool buyRatio, long sell, bool sellRatio, long value, string unit, string childBroker)
            {
                Message message = Packet.CreateRequestMessage("284", RuntimeValues.ActiveMarketId);
                // All eleven keys are passed to the setters unconditionally, so numbers and flags
                // always go out; buy 0 with buyRatio false is sent as two explicit fields, not
                // left out. The childBroker argument comes last in the signature but goes into key
                // 11, after unit in key 10.
                message.NewRow().SetString("1", fbrokerId).SetString("2", type)
                .SetString("3", marketId).SetString("4", refId)
                .SetLong("5", buy).SetBool("6", buyRatio).SetLong("7", sell).SetBool("8", sellRatio)
                .SetLong("9", value).SetString("10", unit).SetString("11", childBroker);

                logger.Debug("添加经纪人抽成比率请求包:" + message.ToString());
                return message;
            }
        }
        public static class DeleteRakeRatioRequest
        {
            /// <summary>
            /// 删除经纪人抽成比率请求包
            /// </summary>
            /// <param name="fbrokerId">经纪人编号，为空是不用此条件进行查询</param>
            /// <param name="type">类型，为空时不用此条件进行查询</param>
            /// <param name="marketId">市场编号，为空时，不用此条件进行查询</param>
            /// <param name="refId">参考编号，为空时不用此条件进行查询</param>
            /// <param name="buy">买入抽成，为空时不用此条件进行查询</param>
            /// <param name="buyRatio">买入抽成是比率/绝对值，为空是不用此条件进行查询</param>
            /// <param name="sell">买出抽成，为空时不用此条件进行查询</param>
            /// <param name="sellRatio">卖出抽成是比率/绝对值，为空时不用此条件进行查询</param>
            /// <param name="value">经纪人/市场人员抽成比率，为空时不用此条件进行查询</param>
            /// <param name="unit">单位名，为空时不用此条件进行查询</param>
            /// <returns></returns>
            public static Message Create(string fbrokerId, string type, string marketId, string refId,
                                        long? buy, bool? buyRatio, long? sell, bool? sellRatio, long? value, string unit, string childBroker)
            {
                Message message = Packet.CreateRequestMessage("285", RuntimeValues.ActiveMarketId);
                // Uses the same keys as the add builder, but every argument is optional: strings
                // are written only when non-empty, and numbers and flags only when HasValue. With
                // only fbrokerId "B01" and buy 5, the row holds key 1 = "B01" and key 5 = 5 and
                // nothing else. With no arguments at all, the row is created but receives no
                // fields.
                DataRow row = message.NewRow();
                if (!string.IsNullOrEmpty(fbrokerId))
                {
                    row.SetString("1", fbrokerId);
                }
                if (!string.IsNullOrEmpty(type))
                {
                    row.SetString("2", type);
                }
                if (!string.IsNullOrEmpty(marketId))
                {
                    row.SetString("3", marketId);
                }
                if (!string.IsNullOrEmpty(refId))
                {
                    row.SetString("4", refId);
                }
                // The child broker id goes into key 11, the same key the add builder writes and
                // the rate response reads as ChildFBrokerId.
                if (!string.IsNullOrEmpty(childBroker))
                {
                    row.SetString("11", childBroker);
                }
                if (buy.HasValue)
                {
                    row.SetLong("5", buy.Value);
                }
                if (buyRatio.HasValue)
                {
                    // A flag whose value is false is still written when HasValue is true, so false
                    // as a condition differs from null, which leaves key 6 out entirely.
                    row.SetBool("6", buyRatio.Value);
                }
                if (sell.HasValue)
                {
                    row.SetLong("7", sell.Value);
                }
                if (sellRatio.HasValue)
                {
                    row.SetBool("8", sellRatio.Value);
                }
                if (value.HasValue)
                {
                    row.SetLong("9", value.Value);
                }
                if (!string.IsNullOrEmpty(unit))
                {
                    row.SetString("10", unit);
                }

                logger.Debug("删除经纪人抽成比率请求包:" + message.ToString());
                return message;
            }
        }
        public static class QueryRakeRatioRequest
        {
            /// <summary>
            /// 查询经纪人抽成比率请求包
            /// </summary>
            /// <param name="fbrokerId">经纪人编号，为空时不用此条件进行查询</param>
            /// <param name="type">类型，为空时不用此条件进行查询</param>
            /// <param name="marketId">市场编号，为空时，不用此条件进行查询</param>
            /// <param name="refId">参考编号，为空时不用此条件进行查询</param>
            /// <param name="buyRate">买入抽成，为空时不用此条件进行查询</param>
            /// <param name="buyRatio">买入抽成是比率/绝对值，为空时不用此条件进行查询</param>
            /// <param name="sellRate">买出抽成，为空时不用此条件进行查询</param>
            /// <param name="sellRatio">卖出抽成是比率/绝对值，为空时不用此条件进行查询</param>
            /// <param name="nValue">经纪人/市场人员抽成比率，为空时不用此条件进行查询</param>
            /// <param name="unit">单位名，为空时不用此条件进行查询</param>
            /// <returns></returns>
            public static Message Create(string fbrokerId, string type, string marketId, string refId, string childBroker,
                                        long? buyRate, bool? buyRatio, long? sellRate, bool? sellRatio, long? nValue, string unit)
            {
                Message message = Packet.CreateRequestMessage("286", RuntimeValues.ActiveMarketId);
                // Has the same conditional layout as the delete builder; it differs in message
                // code and in taking childBroker fifth in the parameter list instead of last. Both
                // neighbouring parameters are strings, so a caller that swaps the positions
                // compiles without error and sends the wrong key.
                DataRow row = message.NewRow();
                if (!string.IsNullOrEmpty(fbrokerId))
                {
                    row.SetString("1", fbrokerId);
                }
                if (!string.IsNullOrEmpty(type))
                {
                    row.SetString("2", type);
                }
                if (!string.IsNullOrEmpty(marketId))
                {
                    row.SetString("3", marketId);
                }
                if (!string.IsNullOrEmpty(refId))
                {
                    row.SetString("4", refId);
                }
                if (!string.IsNullOrEmpty(childBroker))
                {
                    row.SetString("11", childBroker);
                }
                if (buyRate.HasValue)
                {
                    row.SetLong("5", buyRate.Value);
                }
                if (buyRatio.HasValue)
                {
                    row.SetBool("6", buyRatio.Value);
                }
                if (sellRate.HasValue)
                {
                    row.SetLong("7", sellRate.Value);
                }
                if (sellRatio.HasValue)
                {
                    row.SetBool("8", sellRatio.Value);
                }
                if (nValue.HasValue)
                {
                    row.SetLong("9", nValue.Value);
                }
                if (!string.IsNullOrEmpty(unit))
                {
                    row.SetString("10", unit);
                }

                logger.Debug("查询经纪人抽成比率" + message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 查询经纪人抽成比率应答包
        /// </summary>
        public class QueryRakeRatioResponse : MessageConverter
        {
            /// <summary>
            /// Produces one FBrokerRate per top-level row, reading the keys the add builder writes,
            /// with key 11 as ChildFBrokerId. An empty message gives an empty list rather than
            /// null.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("查询经纪人抽成比率应答包:" + message.ToString());
                List<FBrokerRate> rate = new List<FBrokerRate>();
                foreach (DataRow row in message)
                {
                    rate.Add(new FBrokerRate
                    {
                        FBrokerId = row.GetString("1"),
                        Type = row.GetString("2"),
                        MarketId = row.GetString("3"),
                        ReffId = row.GetString("4"),
                        ChildFBrokerId = row.GetString("11"),
                        Buyrate = row.GetLong("5"),
                        BuyRatio = row.GetBool("6"),
                        Sellrate = row.GetLong("7"),
                        SellRatio = row.GetBool("8"),
                        Value = row.GetLong("9"),
                        Unit = row.GetString("10")
                    });
                }
                return rate;
            }

        }
        /// <summary>
        /// 查询经纪人与会员关系请求包
        /// </summary>
        public static class QueryFbrokerMemberRequest
        {
            /// <summary>
            /// The enum values are the integers written to key 2: Own is 0, Subordinate 1 and
            /// NotSubordinate 2. All is -1 and is never sent; choosing it leaves key 2 out.
            /// </summary>
            public enum TYPE
            {
                Own,
                Subordinate,
                NotSubordinate,
                All = -1
            }
            /// <summary>
            /// 经纪人编号为fbrokerId，服务器从停牌表获取所有已挂该经纪人名下的会员，
            /// 经纪人类型type[Own, Subordinate,NotSubordinate ]，
            /// 为空示type，将返回以上3种类型的结果集，返回顺序依次是
            /// Own[0],Subordinate[1], NotSubordinate[2]。
            /// 会员编号，经纪人编号和会员名称至少要填一个。
            /// limit显示每页结果集的条数
            /// </summary>
            /// <returns></returns>
            public static Message Create(string fbrokerId, TYPE type, int start, int limit, string memberId, string name)
            {
                Message message = Packet.CreateRequestMessage("287", RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // fbrokerId is written as given, even when null or empty, whereas memberId and
                // name below are written only when non-empty.
                row.SetString("1", fbrokerId);
                // For example, Subordinate writes key 2 = 1, while All skips key 2 entirely.
                if (type != TYPE.All)
                {
                    row.SetInt("2", (int)type);
                }
                // Paging is always sent: start goes into key 3 and limit into key 4, whatever the
                // type.
                row.SetInt("3", start).SetInt("4", limit);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("5", memberId);
                }
                if (!string.IsNullOrEmpty(name))
                {
                    row.SetString("6", name);
                }
                logger.Debug("查询经纪人与会员关系" + message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 查询经纪人与会员关系的应答包
        /// </summary>
        public class QueryFbrokerMemberResponse : MessageConverter
        {
            /// <summary>
            /// Returns null for an empty message, checked before anything is logged. Otherwise it
            /// returns an array of exactly three pages built from the first row: keys 1 to 4, 5 to
            /// 8 and 9 to 12. In each block, the keys hold the current page, total count, page size
            /// and member group in that order. Slots 0, 1 and 2 follow the Own, Subordinate,
            /// NotSubordinate order given in the request's summary. All three slots are always
            /// created, whatever type was requested.
            /// </summary>
            public object Convert(Message message)
            {
                if (message.IsEmpty)
                {
                    return null;
                }
                logger.Debug("查询经纪人与会员关系应答包" + message.ToString());
                PageResult<MemberInfo>[] rest = new PageResult<MemberInfo>[3];
                int count = message[0].GetInt("2");
                int pageSize = message[0].GetInt("3");
                int currentPage = message[0].GetInt("1");
                // Each block gets its own new list, which is handed to MemberInformation's parser
                // by ref together with that block's group.
                List<MemberInfo> list = new List<MemberInfo>();
                rest[0] = new PageResult<MemberInfo>(count, pageSize, currentPage, list);

                DataGroup group = message[0].GetGroup("4");
                // A missing group leaves that page with an empty list but keeps the counts already
                // read for it.
                if (group != null)
                {
                    MemberInformation.MemberInfoRequest.QueryMemberResponse.Parse(group, ref list);
                }

                // The second block reuses the same locals. Assigning a fresh list before building
                // rest[1] is what keeps slot 0's page from sharing its list with slot 1.
                count = message[0].GetInt("6");
                pageSize = message[0].GetInt("7");
                currentPage = message[0].GetInt("5");
                list = new List<MemberInfo>();
                rest[1] = new PageResult<MemberInfo>(count, pageSize, currentPage, list);

                group = message[0].GetGroup("8");
                if (group != null)
                {
                    MemberInformation.MemberInfoRequest.QueryMemberResponse.Parse(group, ref list);
                }

                count = message[0].GetInt("10");
                pageSize = message[0].GetInt("11");
                currentPage = message[0].GetInt("9");
                list = new List<MemberInfo>();
                rest[2] = new PageResult<MemberInfo>(count, pageSize, currentPage, list);

                // The third block reads the group from key 12 for the NotSubordinate slot,
                // following the same pattern.
                group = message[0].GetGroup("12");
                if (group != null)
                {
                    MemberInformation.MemberInfoRequest.QueryMemberResponse.Parse(group, ref list);
                }
                return rest;
            }
        }

        /// <summary>
        /// 查询市场人员与会员关系请求包
        /// </summary>
        public static class QueryMarketMemberRequest
        {
            /// <summary>
            /// Appertain is sent as 0 and NotAppertain as 1 in key 2; All is -1 and means key 2 is
            /// not written.
            /// </summary>
            public enum TYPE
            {
                Appertain,
                NotAppertain,
                All = -1
            }
            /// <summary>
            /// 市场人员编号为fbrokerId，服务器从停牌表获取所有已挂该经市场人员名下的会员，
            /// 市场人员类型type[Appertain,NotAppertain ]，
            /// 为空时，将返回以上2种类型的结果集，返回顺序依次是
            /// Appertain[0],NotAppertain[1]。
            /// 会员编号和市场人员编号至少要填一个。
            /// limit显示每页结果集的条数
            /// </summary>
            /// <returns></returns>
            public static Message Create(string fbrokerId, TYPE type, int start, int limit, string memberId, string name)
            {
                Message message = Packet.CreateRequestMessage("288", RuntimeValues.ActiveMarketId);
                DataRow row = message.NewRow();
                // As in the broker builder, fbrokerId is always written, even when null or empty,
                // while start and limit always fill keys 3 and 4.
                row.SetString("1", fbrokerId);
                if (type != TYPE.All)
                {
                    row.SetInt("2", (int)type);
                }
                row.SetInt("3", start).SetInt("4", limit);
                if (!string.IsNullOrEmpty(memberId))
                {
                    row.SetString("5", memberId);
                }
                if (!string.IsNullOrEmpty(name))
                {
                    row.SetString("6", name);
                }
                logger.Debug("查询市场人员与会员关系请求包" + message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 查询市场人员与会员关系的应答包
        /// </summary>
        public class QueryMarketMemberResponse : MessageConverter
        {
            /// <summary>
            /// Follows the broker-member converter's pattern with two blocks: keys 1 to 4 fill slot
            /// 0 and keys 5 to 8 fill slot 1, in Appertain, NotAppertain order. Here the logging
            /// comes before the empty check, so an empty reply is logged and then null is returned.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("查询市场人员与会员关系应答包" + message.ToString());
                if (message.IsEmpty)
                {
                    return null;
                }
                // The array always has two slots, each filled below with its own list, even when
                // the group for that slot is absent.
                PageResult<MemberInfo>[] rest = new PageResult<MemberInfo>[2];
                int count = message[0].GetInt("2");
                int pageSize = message[0].GetInt("3");
                int currentPage = message[0].GetInt("1");
                List<MemberInfo> list = new List<MemberInfo>();
                rest[0] = new PageResult<MemberInfo>(count, pageSize, currentPage, list);

                DataGroup group = message[0].GetGroup("4");
                if (group != null)
                {
                    MemberInformation.MemberInfoRequest.QueryMemberResponse.Parse(group, ref list);
                }

                count = message[0].GetInt("6");
                pageSize = message[0].GetInt("7");
                currentPage = message[0].GetInt("5");
                list = new List<MemberInfo>();
                rest[1] = new PageResult<MemberInfo>(count, pageSize, currentPage, list);

                group = message[0].GetGroup("8");

                if (group != null)
                {
                    MemberInformation.MemberInfoRequest.QueryMemberResponse.Parse(group, ref list);
                }
                return rest;
            }
        }
        /// <summary>
        /// 经纪人和市场人员绑定/解除绑定请求包
        /// </summary>
        public static class BindUnMemberRequest
        {
            /// <summary>
            /// 操作类型枚举
            /// </summary>
            public enum OPERATE
            {
                /// <summary>
                /// Bind is sent as 0 and UnBind as 1 in key 4 of each request row.
                /// </summary>
                Bind,
                UnBind,
            }
            /// <summary>
            /// 用户类型枚举
            /// </summary>
            public enum TYPE
            {
                /// <summary>
                /// The user type is sent as its integer in key 2: 1 for Marketor and 2 for Broker.
                /// </summary>
                Marketor = 1,
                Broker = 2
            }
            /// <summary>
            /// 向message对象中添加一条请求内容
            /// </summary>
            /// <param name="message">请求包对象</param>
            /// <param name="fbrokerId">经纪人或市场人员编号</param>
            /// <param name="type">用户类型，经纪人/市场人员</param>
            /// <param name="memberId">会员编号</param>
            /// <param name="operate">操作类型，绑定/解绑定</param>
            public static void AddRequestRow(ref Message message, string fbrokerId, TYPE type, string memberId, OPERATE operate)
            {
                // Each call appends one more row, so a single message can carry several bind and
                // unbind operations for different brokers and members. For example, binding broker
                // "B01" to member "M01" adds a row with key 1 = "B01", key 2 = 2, key 3 = "M01"
                // and key 4 = 0. Call Create first to obtain the message.
                message.NewRow().SetString("1", fbrokerId).SetInt("2", (int)type).
                    SetString("3", memberId).SetInt("4", (int)operate);
            }
            /// <summary>
            /// Creates the message with no rows, which are added afterwards through AddRequestRow;
            /// the debug line written here therefore never shows them.
            /// </summary>
            public static Message Create()
            {
                Message message = Packet.CreateRequestMessage("289", RuntimeValues.ActiveMarketId);
                logger.Debug("经纪人/市场人员关系绑定/解绑定" + message.ToString());
                return message;
            }
        }
        /// <summary>
        /// 经纪人和市场人员绑定/解除绑定请求包应答包
        /// </summary>
        public class BindUnMemberResponse : MessageConverter
        {
            /// <summary>
            /// The class serves both as the converter and as the item type of its own result list;
            /// the instance that runs Convert leaves its own properties unset.
            /// </summary>
            public string FbrokerId { get; private set; }
            public string MemberId { get; private set; }
            public int ErrorCode { get; private set; }
            /// <summary>
            /// Success means ErrorCode is exactly 0; any other value, including a negative one,
            /// counts as failure.
            /// </summary>
            public bool IsSuccess { get { return ErrorCode == 0; } }
            /// <summary>
            /// Builds one result per reply row from keys 1, 3 and 4; key 2 is not read. An empty
            /// message yields an empty list, not null, unlike the two relation converters above.
            /// The private setters can be assigned in the initializer because it runs inside the
            /// class.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug("经纪人/市场人员关系绑定/解绑定应答" + message.ToString());
                List<BindUnMemberResponse> list = new List<BindUnMemberResponse>();
                if (!message.IsEmpty)
                {
                    foreach (DataRow row in message)
                    {
                        list.Add(new BindUnMemberResponse
                        {
                            FbrokerId = row.GetString("1"),
                            MemberId = row.GetString("3"),
                            ErrorCode = row.GetInt("4")
                        });
                    }
                }
                return list;
            }
        }
    }
}
