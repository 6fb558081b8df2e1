/*
 * Converts a history warehouse receipt detail response into one FinacingCredentails. It uses the
 * same field keys and nesting as the current detail converter: a header code check, then the first
 * row only, then pictures from group 11 and memos from group 12, each tied back to the parent by
 * id and number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 历史仓单详情查询的数据转换器
    /// </summary>
    public class CredentailsHistoryDetailQueryResponse : MessageConverter
    {
        /// <summary>
        /// This logger is shared by all instances. Convert writes the whole incoming message to it
        /// at debug level before any check, so responses with a failure code are logged too.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsHistoryDetailQueryResponse));

        /// <summary>
        /// 仓单详情查询的数据转换器
        /// </summary>
        /// <param name="message">查询返回消息</param>
        /// <returns>数据</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            FinacingCredentails record = null;

            // Only a zero response code leads to parsing. Any other code returns null.
            if (errorCode == 0)
            {
                // Just the first row is read because of the break at the end of the body. A
                // message with no rows returns null.
                foreach (DataRow row in message)
                {
                    record = new FinacingCredentails();
                    record.CredentailId = row.GetLong("10");
                    record.MemberId = row.GetString("1");
                    record.MemberName = row.GetString("32");
                    record.CredentailsNo = row.GetString("2");
                    // Weight is read without a presence check, unlike the nullable fields that
                    // follow it.
                    record.Weight = row.GetDouble("5");
                    record.MarketID = row.GetString("3");
                    record.GoodsID = row.GetString("4");
                    record.ExperidTime = row["7"] == null ? (DateTime?)null : row.GetDate("7");
                    record.Quantity = row["6"] == null ? (long?)null : row.GetLong("6");
                    record.Operator = row["8"] == null ? (long?)null : row.GetLong("8");
                    record.OperatorTime = row["9"] == null ? (DateTime?)null : row.GetDate("9");
                    List<CredentailsPics> Pics = new List<CredentailsPics>();
                    // When key 11 is absent, the group is null and the loop is skipped, which
                    // leaves an empty picture list. The memo group under key 12 follows the same
                    // pattern.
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
                            // Keys inside a memo subrow are separate from the parent row's keys.
                            // Here key 11 is the memo id, not the picture group it is on the
                            // parent row.
                            NewMemo.MemoId = subrow.GetLong("11");
                            NewMemo.WareHouseName = subrow.GetString("12");
                            NewMemo.Position = subrow.GetString("13");
                            NewMemo.Vnumber = subrow.GetString("14");
                            NewMemo.Weight = subrow["15"] == null ? (long?)null : subrow.GetLong("15");
                            NewMemo.Remark = subrow.GetString("16");
                            NewMemo.Operator = subrow["17"] == null ? (long?)null : subrow.GetLong("17");
                            NewMemo.OperatorTime = subrow["18"] == null ? (DateTime?)null : subrow.GetDate("18");
                            // The memo's own fields come from the subrow, while its id and number
                            // come from the parent record built above.
                            NewMemo.CredentailsId = record.CredentailId;
                            NewMemo.CredentailsNo = record.CredentailsNo;
                            Memos.Add(NewMemo);
                        }
                    }
                    record.Memos = Memos;

                    break;
                }
            }

            return record;
        }
    }
}
