/*
 * Converts the reply to a replacement-log query into a page of immutable ReplaceLogInfo records.
 * It returns null for an empty reply. Otherwise it reads the log group "4" and the paging values
 * from the first row, mapping each group row field by field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    //置换记录查询
    public class ReplaceLogQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ReplaceLogQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug("置换记录信息查询应答包:" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<ReplaceLogInfo> result = null;
            List<ReplaceLogInfo> rows = null;
            // When this group is absent, rows stays null and the PageResult is built with a null
            // list rather than an empty one.
            DataGroup log = message[0].GetGroup("4");
            if (log != null)
            {
                rows = new List<ReplaceLogInfo>();
                foreach (DataRow item in log)
                {
                    // Arguments are positional and must follow the constructor order. The time is
                    // left null when key "99" is missing instead of being read as a date.
                    rows.Add(new ReplaceLogInfo(item.GetString("1"), item.GetBool("2"), item.GetString("3"),item.GetLong("4"),item.GetLong("5"),item.GetString("6"),item.GetLong("98"), item["99"]==null?(DateTime?)null:item.GetDate("99")));
                }
            }
            // Following the PageResult argument order, key "2" is the start, "3" the limit and "1"
            // the total count.
            result = new PageResult<ReplaceLogInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), rows);

            return result;
        }

        /// <summary>
        /// All properties have private setters, so an instance is fixed once the converter builds
        /// it.
        /// </summary>
        public class ReplaceLogInfo
        {
            public string MemberId{ get; private set; }
            public bool Type{ get; private set; }
            public string ContractId { get; private set; }
            public long Qty{ get; private set; }
            public long Amount{ get; private set; }
            public string Remark{ get; private set; }
            public long OperatorId { get; private set; }
            public DateTime? Time { get; private set; }

            public ReplaceLogInfo(string memberId, bool type, string contractId, long qty, long amount, string remark, long operatorId, DateTime? time)
            {
                MemberId = memberId;
                Type = type;
                ContractId = contractId;
                Qty = qty;
                Amount = amount;
                Remark = remark;
                OperatorId = operatorId;
                Time = time;
            }

        }
    }
}
