/*
 * Builds strategy hedging request messages for the active market and converts the server's
 * replies. StrategyRequest's static methods each create a message through
 * Packet.CreateRequestMessage and write StrategyHedgingInfo fields under string keys: '1' ID, '2'
 * name, '3' rate, '4' limit, '5' scope, '6' goods ID, '8' member ID and '9' member name. Requests
 * send paging as '100' start and '101' limit. The paged responses read '102' start, '103' limit,
 * '104' total and a result group under '105'. Add, edit and delete replies come back as the header
 * response code, and the member bind/unbind reply as a list of failed entries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.StrategyHedging
{
    /// <summary>
    /// Stateless builders; each uses RuntimeValues.ActiveMarketId at call time and logs the message
    /// at debug level before returning it.
    /// </summary>
    public class StrategyRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(StrategyRequest));

        /// <summary>
        /// 策略信息查询
        /// </summary>
        /// <returns></returns>
        public static Message Query(StrategyHedgingInfo request, int? start, int? limit)
        {
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.QUERY, RuntimeValues.ActiveMarketId);

            DataRow row = message.NewRow();

            // Paging is sent only when both start and limit are given; if either is null, neither
            // key is written.
            if (start.HasValue && limit.HasValue)
            {
                row.SetInt("100", start.Value)
                    .SetInt("101", limit.Value);
            }
            // A null request sends only the paging fields, if any, so the query has no filter;
            // otherwise each field that is set becomes a filter. For example, ID=5 with an empty
            // Name writes only '1'=5.
            if (request != null)
            {
                if (request.ID != null)
                {
                    row.SetLong("1", request.ID.Value);
                }
                if (!string.IsNullOrEmpty(request.Name))
                {
                    row.SetString("2", request.Name);
                }
                if (request.Rate != null)
                {
                    row.SetLong("3", request.Rate.Value);
                }
                if (request.Limit != null)
                {
                    row.SetLong("4", request.Limit.Value);
                }
                if (!string.IsNullOrEmpty(request.Scope))
                {
                    row.SetString("5", request.Scope);
                }
                if (!string.IsNullOrEmpty(request.GoodID))
                {
                    row.SetString("6", request.GoodID);
                }
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// All five fields are written unconditionally, and Rate and Limit are read with .Value, so
        /// both must have values or InvalidOperationException is thrown; no ID is sent on add.
        /// </summary>
        public static Message Add(StrategyHedgingInfo request)
        {
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.ADD, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            row.SetString("2", request.Name)
                .SetLong("3", request.Rate.Value)
                .SetLong("4", request.Limit.Value)
                .SetString("5", request.Scope)
                .SetString("6", request.GoodID);

            logger.Debug(message.ToString());
            return message;
        }

        public static Message Edit(StrategyHedgingInfo request)
        {
            // Same fields as Add plus the ID under '1'; ID, Rate and Limit must all have values
            // for the same reason.
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.EDIT, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            row.SetLong("1", request.ID.Value)
                .SetString("2", request.Name)
                .SetLong("3", request.Rate.Value)
                .SetLong("4", request.Limit.Value)
                .SetString("5", request.Scope)
                .SetString("6", request.GoodID);

            logger.Debug(message.ToString());
            return message;
        }

        public static Message Delete(List<long> ids)
        {
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.DELETE, RuntimeValues.ActiveMarketId);

            // Each ID gets its own row under key '1', so one message can delete several
            // strategies; an empty list sends a message with no rows, and ids must not be null.
            foreach (long id in ids)
            {
                DataRow row = message.NewRow();
                row.SetLong("1", id);
            }

            logger.Debug(message.ToString());
            return message;
        }

        public static Message MemberQuery(long? id, string type, string memberid, int start, int limit)
        {
            // Unlike Query, paging is always written here, first; the id, type and member ID
            // filters are added only when set, with the type under key '10'.
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.BINDMEMBERQUERY, RuntimeValues.ActiveMarketId);

            DataRow row = message.NewRow();
            row.SetInt("100", start)
                .SetInt("101", limit);

            if (id != null)
            {
                row.SetLong("1", id.Value);
            }
            if (!string.IsNullOrEmpty(type))
            {
                row.SetString("10", type);
            }
            if (!string.IsNullOrEmpty(memberid))
            {
                row.SetString("8", memberid);
            }

            logger.Debug(message.ToString());
            return message;
        }

        public static Message MemberOperate(List<UnBindMemberInfo> infos)
        {
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.BINDMEMBEREDIT, RuntimeValues.ActiveMarketId);

            // One row per UnBindMemberInfo: the strategy ID under '1', the operation type under
            // '11', and group '106' holding one subrow per member ID under '8'. infos and each
            // MemberIDS must be non-null.
            foreach (UnBindMemberInfo info in infos)
            {
                DataRow row = message.NewRow();

                row.SetLong("1", info.ID)
                    .SetString("11", info.Type);

                DataGroup group = new DataGroup();
                foreach (string id in info.MemberIDS)
                {
                    DataRow mrow = group.NewRow();
                    mrow.SetString("8", id);
                }

                row.SetGroup("106", group);
            }

            logger.Debug(message.ToString());
            return message;
        }

        public static Message MemberQueryStrategy(StrategyHedgingInfo info, int start, int limit)
        {
            Message message = Packet.CreateRequestMessage(StrategyHedgingMessageType.MEMBERQUERY, RuntimeValues.ActiveMarketId);

            // info must be non-null because its fields are read directly; each non-empty field
            // among name, goods ID, member name and member ID becomes a filter.
            DataRow row = message.NewRow();
            row.SetInt("100", start)
                .SetInt("101", limit);

            if (!string.IsNullOrEmpty(info.Name)) row.SetString("2", info.Name);
            if (!string.IsNullOrEmpty(info.GoodID)) row.SetString("6", info.GoodID);
            if (!string.IsNullOrEmpty(info.MemberName)) row.SetString("9", info.MemberName);
            if (!string.IsNullOrEmpty(info.MemberID)) row.SetString("8", info.MemberID);
       
            logger.Debug(message.ToString());
            return message;
        }
    }

    public class StrategyInfoQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(StrategyInfoQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // result stays null only when the message has no rows; this converter does not check
            // the response code.
            PageResult<StrategyHedgingInfo> result = null;

            // Only the first row is read: it supplies the paging values and the '105' group, and
            // then the loop breaks.
            foreach (DataRow row in message)
            {
                int start = row.GetInt("102");
                int limit = row.GetInt("103");
                int total = row.GetInt("104");

                List<StrategyHedgingInfo> statusInfo = new List<StrategyHedgingInfo>();

                DataGroup rtn = row.GetGroup("105");
                // A missing group still yields a page with an empty list, so callers get the
                // paging values and total even when there are no items.
                if (rtn != null)
                {
                    foreach (DataRow drow in rtn)
                    {
                        statusInfo.Add(new StrategyHedgingInfo()
                        {
                            ID = drow.GetLong("1"),
                            Name = drow.GetString("2"),
                            Rate = drow.GetLong("3"),
                            GoodID = drow.GetString("6"),
                            GoodName = drow.GetString("7"),
                            Limit = drow.GetLong("4"),
                            Scope = drow.GetString("5"),
                        });
                    }
                }

                result = new PageResult<StrategyHedgingInfo>(start, limit, total, statusInfo);

                break; // 只处理一个结果集，所以只会遍历一次;
            }

            return result;
        }
    }

    public class StrategyInfoAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(StrategyInfoAddResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Returns the raw response code without logging it; callers decide what a non-zero
            // value means.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            return code;
        }
    }

    public class StrategyInfoEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(StrategyInfoEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Same as StrategyInfoAddResponse: the raw header code is returned.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            return code;
        }
    }

    public class StrategyInfoDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(StrategyInfoDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Same as StrategyInfoAddResponse: the raw header code is returned.
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);

            return code;
        }
    }

    public class MemberQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            PageResult<StrategyHedgingInfo> result = null;

            // Reads only the first row, like StrategyInfoQueryResponse; each item carries just the
            // strategy ID and name plus the member fields '8', '9' and '12'.
            foreach (DataRow row in message)
            {
                int start = row.GetInt("102");
                int limit = row.GetInt("103");
                int total = row.GetInt("104");

                List<StrategyHedgingInfo> infos = new List<StrategyHedgingInfo>();

                DataGroup rtn = row.GetGroup("105");
                if (rtn != null)
                {
                    foreach (DataRow drow in rtn)
                    {
                        infos.Add(new StrategyHedgingInfo()
                        {
                            ID = drow.GetLong("1"),
                            Name = drow.GetString("2"),
                            MemberID = drow.GetString("8"),
                            MemberName = drow.GetString("9"),
                            UnitName = drow.GetString("12")
                        });
                    }
                }

                result = new PageResult<StrategyHedgingInfo>(start, limit, total, infos);

                break; // 只处理一个结果集，所以只会遍历一次;
            }

            return result;
        }
    }

    public class MemberStrategyEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberStrategyEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Returns null when the code is 0, and a list otherwise; a non-zero code with no rows
            // gives an empty list.
            List<BindUnResult> result = null;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code != 0)
            {
                result = new List<BindUnResult>();
                foreach (DataRow row in message)   //返回绑定解绑失败的结果集
                {
                    // The keys differ from those in the MemberOperate request: the member ID is
                    // read from '1', the type from '2' and a per-entry error code from '3'.
                    result.Add(
                        new BindUnResult
                        {
                            Type = row.GetString("2"),
                            MemberId = row.GetString("1"),
                            ErrorCode = row.GetInt("3")
                        }
                        );
                }
            }

            return result;
        }

        /// <summary>
        /// One failed entry; its ErrorCode is separate from the header response code.
        /// </summary>
        public class BindUnResult
        {
            public string Type { get; set; }

            public string MemberId { get; set; }

            public int ErrorCode { get; set; }
        }
    }

    public class MemberQueryStrategyResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberQueryStrategyResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            PageResult<StrategyHedgingInfo> result = null;

            // Unlike the other paged converters this loop has no break, so each row rebuilds
            // result and the page from the last row is returned.
            foreach (DataRow row in message)
            {
                int start = row.GetInt("102");
                int limit = row.GetInt("103");
                int total = row.GetInt("104");

                List<StrategyHedgingInfo> statusInfo = new List<StrategyHedgingInfo>();

                DataGroup rtn = row.GetGroup("105");
                if (rtn != null)
                {
                    foreach (DataRow drow in rtn)
                    {
                        // Items carry the full strategy fields together with the member ID and
                        // member name.
                        statusInfo.Add(new StrategyHedgingInfo()
                        {
                            Name = drow.GetString("2"),
                            Rate = drow.GetLong("3"),
                            GoodID = drow.GetString("6"),
                            GoodName = drow.GetString("7"),
                            Limit = drow.GetLong("4"),
                            Scope = drow.GetString("5"),
                            ID = drow.GetLong("1"),
                            MemberID = drow.GetString("8"),
                            MemberName = drow.GetString("9")
                        });
                    }
                }

                result = new PageResult<StrategyHedgingInfo>(start, limit, total, statusInfo);

            }
            return result;

        }

    }
}
