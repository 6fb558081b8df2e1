/*
 * Parses the reply to a freeze or unfreeze warehouse receipt log query into a page of WreceiptLog
 * entries. Convert reads group "4" of the message's first row, turns each of its rows into a
 * read-only WreceiptLog, and wraps the list in a PageResult with three integers taken from that
 * first row. No response code is checked here.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 冻结/解冻仓单日志查询
    /// </summary>
    public class FrozenUnWreceiptLogQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof (FrozenUnWreceiptLogQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply returns null before message[0] is touched.
            if (message.IsEmpty)
                return null;

            PageResult<WreceiptLog> pageResult = null;

            DataGroup dataGroup = message[0].GetGroup("4");
            List<WreceiptLog> wreceiptLogs=null;

            // A missing group leaves the list null, yet a PageResult is still built below from the
            // first row's counters.
            if (dataGroup != null)
            {
                wreceiptLogs=new List<WreceiptLog>();

                foreach (DataRow row in dataGroup)
                {
                    // Keys are not in constructor order: the operator ID comes from "98" and the
                    // time from "99", placed between "5" and "6"; the indexer is tested for null
                    // before GetDate, so a row without field "99" yields a null Time.
                    wreceiptLogs.Add(new WreceiptLog(row.GetString("1"), row.GetString("2"), row.GetLong("3"),
                                                      row.GetString("4"), row.GetString("5"), row.GetLong("98"),
                                                     (row["99"]==null?(DateTime?)null:row.GetDate("99")),
                                                      row.GetBool("6"), row.GetString("7")));
                }
            }
            // The three integers are the first row's fields "2", "3" and "1", passed in that
            // order.
            pageResult = new PageResult<WreceiptLog>(message[0].GetInt("2"), message[0].GetInt("3"),
                                                           message[0].GetInt("1"), wreceiptLogs);

            return pageResult;
        }

        /// <summary>
        /// One log entry; setters are private, so values are fixed once by the constructor.
        /// </summary>
        public class WreceiptLog
        {
            /// <summary>
            /// 会员Id
            /// </summary>
            public string MemberId { get; private set; }

            /// <summary>
            /// 会员简称
            /// </summary>
            public string MemberName { get; private set; }

            /// <summary>
            /// 冻结仓单数量
            /// </summary>
            public long FrozenQty { get; private set; }

            /// <summary>
            /// 仓单号
            /// </summary>
            public string WreceiptId { get; private set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; private set; }

            /// <summary>
            /// 操作员
            /// </summary>
            public long OperatorId { get; private set; }

            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? Time { get; private set; }

            /// <summary>
            /// 是否成功
            /// </summary>
            public bool IsSucess { get; private set; }

            /// <summary>
            /// 商品Id
            /// </summary>
            public string GoodsId { get; private set; }

            public WreceiptLog(string memberId, string memberName, long frozenQty, string wreceiptId, string remark,
                                    long operatorId, DateTime? time, bool isSucess, string goodsId)
            {
                this.MemberId = memberId;
                this.MemberName = memberName;
                this.FrozenQty = frozenQty;
                this.WreceiptId = wreceiptId;
                this.Remark = remark;
                this.OperatorId = operatorId;
                this.Time = time;
                this.IsSucess = isSucess;
                this.GoodsId = goodsId;
            }
        }
    }
}
