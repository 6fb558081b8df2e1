/*
 * Turns a paged organization search reply into a PageResult of OperatorInfo, with the same layout
 * as the member search reply: group 4 of the first row holds the entries, and fields 2, 3 and 1 of
 * that row feed the page numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 机构查询响应
    /// </summary>
    public class OperatorQueryResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = LoggerManager.GetLogger(typeof(OperatorQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply returns null before any field of the first row is read.
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<OperatorInfo> result = null;
            DataGroup operatorInfos = message[0].GetGroup("4");
            List<OperatorInfo> infos = null;

            // A missing group 4 yields a page whose list is null, not empty.
            if (operatorInfos != null)
            {
                infos = new List<OperatorInfo>();
                foreach (DataRow infoRow in operatorInfos)
                {
                    // Here field 1 is a numeric id, and fields 3 and 4, type and status, stay as
                    // text; field 99 becomes a null time when absent.
                    infos.Add(new OperatorInfo(
                        infoRow.GetLong("1"),
                        infoRow.GetString("2"),
                        infoRow.GetString("3"),
                        infoRow.GetString("4"),
                        infoRow.GetLong("98"),
                        infoRow["99"] != null ? (DateTime?)infoRow.GetDate("99") : null
                        ));
                }
            }
            result = new PageResult<OperatorInfo>(message[0].GetInt("2"),
                message[0].GetInt("3"),
                message[0].GetInt("1"), infos);
            return result;
        }

        //机构信息
        public class OperatorInfo
        {
            public OperatorInfo(long id, string name, string type, string status, long operatorId, DateTime? time)
            {
                ID = id;
                Name = name;
                Type = type;
                Status = status;
                OperatorId = operatorId;
                OperatorTime = time;
            }

            /// <summary>
            /// Read-only after construction, like the member info.
            /// </summary>
            public long ID { get; private set; }//机构Id
            public string Name { get; private set; }//机构名称
            public string Type { get; private set; }//机构类型
            public string Status { get; private set; }//机构状态
            public long OperatorId { get; private set; }//修改冻结状态请求ID
            public DateTime? OperatorTime { get; private set; }//修改冻结状态时间
        }
    }
}
