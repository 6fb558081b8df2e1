/*
 * Converts reply messages for financing receipt requests into client objects, each converter first
 * logging the raw message at debug level. The add converter returns one result per reply row, each
 * carrying its own error code. The edit converter returns only the header response code. The two
 * query converters parse identically: when the header code is zero they unpack paging values and a
 * group of receipt rows, each with nested picture and memo groups, into a PageResult, and
 * otherwise return null. Nested items get their parent receipt's ID and number copied in so they
 * can be used apart from the parent.
 */
using System;
using System.Collections.Generic;

using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 融资仓单相关返回
    /// </summary>
    public class CredentailsAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsAddResponse));
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<CredentaiResult> results = null;
            results = new List<CredentaiResult>();
            // Every top-level row is read without checking the header response code, so success or
            // failure is reported per item through ErrorCode; a reply with no rows yields an empty
            // list.
            foreach (DataRow row in message)
            {
                // ID "10" and number "2" use the keys the request builder wrote, so each result
                // can be matched to a submitted receipt.
                results.Add(new CredentaiResult
                {
                    CredentailID = row.GetLong("10"),//仓单ID
                    ErrorCode = row.GetInt("1"),
                    CredentailNo = row.GetString("2")
                });
            }
            return results;
        }
    }

    /// <summary>
    /// 融资仓单相关返回
    /// </summary>
    public class CredentailsEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsEditResponse));

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Only the header response code is returned, boxed as an int; any rows in the reply
            // are ignored.
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }

    }

    /// <summary>
    /// 融资仓单记录集
    /// </summary>
    public class CredentailsQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsQueryResponse));

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // A non-zero code skips all parsing and the method returns null, so callers must
            // handle a null result rather than an empty page.
            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<FinacingCredentails> pr = null;
            if (errorcode == 0)
            {
                List<FinacingCredentails> infos = new List<FinacingCredentails>();
                // Paging values sit in the first row: "100" and "101" echo the start and limit
                // sent by the query request, and "102" adds the total record count.
                int recordStart = message[0].GetInt("100");
                int recordLimit = message[0].GetInt("101");
                int recordCount = message[0].GetInt("102");
                // Receipts arrive as a nested group under "1" of that first row; a missing group
                // still produces a PageResult holding the paging values and an empty list.
                DataGroup group = message[0].GetGroup("1");
                if (group != null)
                {
                    foreach (DataRow row in group)
                    {
                        FinacingCredentails in1 = new FinacingCredentails();
                        in1.CredentailId = row.GetLong("10");
                        in1.MemberId = row.GetString("1");
                        in1.MemberName = row.GetString("32");
                        in1.CredentailsNo = row.GetString("2");
                        // Weight "5" and ID "10" are read with the plain getters, without the
                        // presence check applied to the nullable fields.
                        in1.Weight = row.GetDouble("5");
                        in1.MarketID = row.GetString("3");
                        in1.GoodsID = row.GetString("4");
                        // Optional fields are checked for presence before the typed getter is
                        // called, so an absent date or number becomes null instead of going
                        // through the getter.
                        in1.ExperidTime = row["7"] == null ? null : (DateTime?)row.GetDate("7");
                        in1.Quantity = row["6"] == null ? null : (long?)row.GetLong("6");
                        in1.Operator = row["8"] == null ? null : (long?)row.GetLong("8");
                        in1.OperatorTime = row["9"] == null ? null : (DateTime?)row.GetDate("9");
                        // Pics and Memos are always assigned a list, empty when the group is
                        // absent or has no rows, so consumers need not test them for null.
                        List<CredentailsPics> pics = new List<CredentailsPics>();
                        DataGroup picgroup = row["11"] == null ? null : row.GetGroup("11");
                        if (picgroup != null && picgroup.Count > 0)
                        {
                            foreach (DataRow pic in picgroup)
                            {
                                CredentailsPics memo = new CredentailsPics();
                                memo.PicName = pic.GetString("1");
                                memo.PicBytes = pic.GetString("2");
                                // Each picture is tagged with its parent's number and ID.
                                memo.CredentailsNo = in1.CredentailsNo;
                                memo.CredentailsId = in1.CredentailId;
                                pics.Add(memo);
                            }
                        }
                        in1.Pics = pics;

                        List<CredentailsMemo> memos = memos = new List<CredentailsMemo>();
                        DataGroup memogroup = row["12"] == null ? null : row.GetGroup("12");
                        if (memogroup != null && memogroup.Count > 0)
                        {
                            foreach (DataRow memo in memogroup)
                            {
                                CredentailsMemo memo1 = new CredentailsMemo();
                                // Memo rows also carry operator "17" and operator time "18", which
                                // the request builder does not send.
                                memo1.MemoId = memo.GetLong("11");
                                memo1.WareHouseName = memo.GetString("12");
                                memo1.Position = memo.GetString("13");
                                memo1.Vnumber = memo.GetString("14");
                                memo1.Weight = memo["15"] == null ? null : (long?)memo.GetLong("15");
                                memo1.Remark = memo.GetString("16");
                                memo1.Operator = memo["17"] == null ? null : (long?)memo.GetLong("17");
                                memo1.OperatorTime = memo["18"] == null ? null : (DateTime?)memo.GetDate("18");
                                memo1.CredentailsId = in1.CredentailId;
                                memo1.CredentailsNo = in1.CredentailsNo;
                                memos.Add(memo1);
                            }

                        }

                        in1.Memos = memos;

                        infos.Add(in1);

                    }
                }
                // For example, start 1, limit 20, count 45 and a group of 20 rows yield a
                // PageResult holding those three numbers and 20 receipts.
                pr = new PageResult<FinacingCredentails>(recordStart, recordLimit, recordCount, infos);
            }

            return pr;
        }
    }


    /// <summary>
    /// 融资仓单记录集
    /// </summary>
    public class CredentailsHistoryQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsHistoryQueryResponse));

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Parses exactly as CredentailsQueryResponse does, field for field, so a change to the
            // reply layout has to be made in both converters.
            int errorcode = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<FinacingCredentails> pr = null;
            if (errorcode == 0)
            {
                List<FinacingCredentails> infos = new List<FinacingCredentails>();
                int recordStart = message[0].GetInt("100");
                int recordLimit = message[0].GetInt("101");
                int recordCount = message[0].GetInt("102");
                // As in the plain query converter, a missing group gives an empty page rather than
                // null.
                DataGroup group = message[0].GetGroup("1");
                if (group != null)
                {
                    foreach (DataRow row in group)
                    {
                        FinacingCredentails in1 = new FinacingCredentails();
                        in1.CredentailId = row.GetLong("10");
                        in1.MemberId = row.GetString("1");
                        in1.MemberName = row.GetString("32");
                        in1.CredentailsNo = row.GetString("2");
                        in1.Weight = row.GetDouble("5");
                        in1.MarketID = row.GetString("3");
                        in1.GoodsID = row.GetString("4");
                        in1.ExperidTime = row["7"] == null ? null : (DateTime?)row.GetDate("7");
                        in1.Quantity = row["6"] == null ? null : (long?)row.GetLong("6");
                        in1.Operator = row["8"] == null ? null : (long?)row.GetLong("8");
                        in1.OperatorTime = row["9"] == null ? null : (DateTime?)row.GetDate("9");
                        List<CredentailsPics> pics = new List<CredentailsPics>();
                        // Picture and memo groups are optional per receipt; an absent or empty
                        // group leaves an empty list.
                        DataGroup picgroup = row["11"] == null ? null : row.GetGroup("11");
                        if (picgroup != null && picgroup.Count > 0)
                        {
                            foreach (DataRow pic in picgroup)
                            {
                                CredentailsPics memo = new CredentailsPics();
                                memo.PicName = pic.GetString("1");
                                memo.PicBytes = pic.GetString("2");
                                memo.CredentailsNo = in1.CredentailsNo;
                                memo.CredentailsId = in1.CredentailId;
                                pics.Add(memo);
                            }
                        }
                        in1.Pics = pics;

                        List<CredentailsMemo> memos = memos = new List<CredentailsMemo>();
                        DataGroup memogroup = row["12"] == null ? null : row.GetGroup("12");
                        if (memogroup != null && memogroup.Count > 0)
                        {
                            foreach (DataRow memo in memogroup)
                            {
                                CredentailsMemo memo1 = new CredentailsMemo();
                                memo1.MemoId = memo.GetLong("11");
                                memo1.WareHouseName = memo.GetString("12");
                                memo1.Position = memo.GetString("13");
                                memo1.Vnumber = memo.GetString("14");
                                memo1.Weight = memo["15"] == null ? null : (long?)memo.GetLong("15");
                                memo1.Remark = memo.GetString("16");
                                memo1.Operator = memo["17"] == null ? null : (long?)memo.GetLong("17");
                                memo1.OperatorTime = memo["18"] == null ? null : (DateTime?)memo.GetDate("18");
                                memo1.CredentailsId = in1.CredentailId;
                                memo1.CredentailsNo = in1.CredentailsNo;
                                memos.Add(memo1);
                            }

                        }

                        in1.Memos = memos;

                        infos.Add(in1);

                    }
                }
                // Null is returned instead of a page whenever the header code is non-zero.
                pr = new PageResult<FinacingCredentails>(recordStart, recordLimit, recordCount, infos);
            }

            return pr;
        }
    }
}
