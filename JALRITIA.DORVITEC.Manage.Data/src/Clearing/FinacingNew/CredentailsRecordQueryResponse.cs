/*
 * Converts response messages for receipt records and receipt operations.
 * CredentailsRecordQueryResponse builds a PageResult of CredentailsRecord from the first message
 * row: three integers at keys 100 to 102 go to the PageResult constructor, and each row of the
 * group at key 1 becomes a record. CredentaiResult carries a per-receipt error code and id, and
 * CredentailsDeleteResponse collects those only when the header code is nonzero. The picture and
 * memo report converters each return one object built from the last row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 仓单明细查询的返回转换器
    /// </summary>
    public class CredentailsRecordQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsRecordQueryResponse));

        /// <summary>
        /// 仓单明细查询的返回转换器
        /// </summary>
        /// <param name="message">查询返回消息</param>
        /// <returns>数据</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // A nonzero code returns a null page, and only a zero code builds one.
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<CredentailsRecord> page = null;

            if (errorCode == 0)
            {
                // The list is created before the group lookup, so a missing group at key 1 still
                // gives a page whose list is empty.
                List<CredentailsRecord> datas = new List<CredentailsRecord>();

                // These three integers are read from the first message row and passed unchanged,
                // in this order, to the PageResult constructor at the end.
                int i = message[0].GetInt("100");
                int j = message[0].GetInt("101");
                int k = message[0].GetInt("102");

                // Records sit in a nested group at key 1 of the first row, not as top-level rows
                // as in the detail converters.
                DataGroup body = message[0].GetGroup("1");
                if (body != null)
                {
                    // There is no break here, so every row in the group becomes a record, added in
                    // group order.
                    foreach (DataRow row in body)
                    {
                        CredentailsRecord record = new CredentailsRecord();
                        record.CredentailId = row.GetLong("10");
                        record.MemberId = row.GetString("1");
                        record.MemberName = row.GetString("32");
                        record.CredentailsNo = row.GetString("2");
                        record.Weight = row.GetDouble("5");
                        record.MarketID = row.GetString("3");
                        record.GoodsID = row.GetString("4");
                        record.ExperidTime = row["7"] == null ? (DateTime?)null : row.GetDate("7");
                        record.Quantity = row["6"] == null ? (long?)null : row.GetLong("6");
                        record.Operator = row["8"] == null ? (long?)null : row.GetLong("8");
                        record.OperatorTime = row["9"] == null ? (DateTime?)null : row.GetDate("9");
                        List<CredentailsPics> Pics = new List<CredentailsPics>();
                        // Pictures and memos are nested again inside each grouped row, under keys
                        // 11 and 12. When a key is absent, the list is empty rather than null.
                        DataGroup GroupPics = row["11"] == null ? null : row.GetGroup("11");
                        if (GroupPics != null && GroupPics.Count > 0)
                        {
                            foreach (DataRow subrow in GroupPics)
                            {
                                CredentailsPics NewPic = new CredentailsPics();
                                NewPic.PicName = subrow.GetString("1");
                                NewPic.PicBytes = subrow.GetString("2");
                                NewPic.CredentailsNo = record.CredentailsNo;
                                NewPic.CredentailsId = record.CredentailId;
                                Pics.Add(NewPic);
                            }
                        }
                        record.Pics = Pics;

                        List<CredentailsMemo> Memos = Memos = new List<CredentailsMemo>();
                        DataGroup GroupMemos = row["12"] == null ? null : row.GetGroup("12");
                        if (GroupMemos != null && GroupMemos.Count > 0)
                        {
                            foreach (DataRow subrow in GroupMemos)
                            {
                                CredentailsMemo NewMemo = new CredentailsMemo();
                                NewMemo.MemoId = subrow.GetLong("11");
                                NewMemo.WareHouseName = subrow.GetString("12");
                                NewMemo.Position = subrow.GetString("13");
                                NewMemo.Vnumber = subrow.GetString("14");
                                NewMemo.Weight = subrow["15"] == null ? (long?)null : subrow.GetLong("15");
                                NewMemo.Remark = subrow.GetString("16");
                                NewMemo.Operator = subrow["17"] == null ? (long?)null : subrow.GetLong("17");
                                NewMemo.OperatorTime = subrow["18"] == null ? (DateTime?)null : subrow.GetDate("18");
                                // Each memo takes the id and number of the record built for its
                                // own row, not of any other row in the page.
                                NewMemo.CredentailsId = record.CredentailId;
                                NewMemo.CredentailsNo = record.CredentailsNo;
                                Memos.Add(NewMemo);
                            }
                        }
                        record.Memos = Memos;
                        // These fields use the same keys 19 to 22 as the record detail converter,
                        // and only CheckTime is tested for presence.
                        record.OperateType = row.GetString("19");
                        record.CheckStatus = row.GetString("20");
                        record.CheckOpinion = row.GetString("21");
                        record.CheckTime = row["22"] == null ? (DateTime?)null : row.GetDate("22");

                        datas.Add(record);
                    }
                }
                // Suppose keys 100, 101 and 102 hold 2, 10 and 35, and the group holds three rows.
                // The result is then new PageResult(2, 10, 35, list of three records).
                page = new PageResult<CredentailsRecord>(i, j, k, datas);
            }

            return page;
        }
    }

    /// <summary>
    /// Holds one outcome of a receipt operation. CredentailsDeleteResponse fills ErrorCode and
    /// CredentailID, and does not set CredentailNo.
    /// </summary>
    public class CredentaiResult
    {
        /// <summary>
        /// 仓单ID
        /// </summary>
        public long? CredentailID { set; get; }
        /// <summary>
        /// 错误码
        /// </summary>
        public int ErrorCode { set; get; }
        /// <summary>
        /// 仓单编号
        /// </summary>
        public string CredentailNo { set; get; }
    }

    /// <summary>
    /// 操作仓单持久层的数据转换器
    /// </summary>
    public class CredentailsDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsDeleteResponse));

        /// <summary>
        /// 操作仓单持久层的数据转换器
        /// </summary>
        /// <param name="message">操作持久层返回消息</param>
        /// <returns>操作仓单结果</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // The result list is created only when the header code is nonzero, so a zero code
            // returns null and a nonzero code returns per-row results.
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<CredentaiResult> results = null;

            if (errorCode != 0)
            {
                results = new List<CredentaiResult>();
                foreach (DataRow row in message)
                {
                    // Each row yields one result from keys 1 and 10. A nonzero code with no rows
                    // returns an empty list.
                    results.Add(new CredentaiResult { ErrorCode = row.GetInt("1"), CredentailID = row.GetLong("10") });
                }
            }
            return results;
        }
    }

    /// <summary>
    /// 仓单图片的数据转换器
    /// </summary>
    public class CredentailsPicsReportResponse: MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsPicsReportResponse));

        /// <summary>
        /// 仓单图片的数据转换器
        /// </summary>
        /// <param name="message">操作持久层返回消息</param>
        /// <returns>操作仓单图片结果</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            CredentailsPics pic = null;
            // No response code is read here, so only whether the message is empty decides if rows
            // are read.
            if (!message.IsEmpty)
            {
                // Each row replaces pic, so with several rows the last one wins. An empty message
                // returns null.
                foreach (DataRow row in message)
                {
                    // Only the id and number are filled, and PicBytes and PicName stay null.
                    pic = new CredentailsPics { CredentailsId = row.GetLong("10"), CredentailsNo = row.GetString("2") };
                }
            }
            return pic;
        }
    }

    /// <summary>
    /// 仓单备忘录的数据转换器
    /// </summary>
    public class CredentailsMemosReportResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsMemosReportResponse));

        /// <summary>
        /// 仓单备忘录的数据转换器
        /// </summary>
        /// <param name="message">操作持久层返回消息</param>
        /// <returns>操作仓单备忘录结果</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            CredentailsMemo memo = null;
            // As with pictures, the memo converter checks only message emptiness and ignores the
            // response code.
            if (!message.IsEmpty)
            {
                // Each row overwrites memo, so the last row determines the result.
                foreach (DataRow row in message)
                {
                    // Only the id and number are set, and the memo's other fields stay at their
                    // defaults.
                    memo = new CredentailsMemo { CredentailsId = row.GetLong("10"), CredentailsNo = row.GetString("2") };
                }
            }
            return memo;
        }
    }
}
