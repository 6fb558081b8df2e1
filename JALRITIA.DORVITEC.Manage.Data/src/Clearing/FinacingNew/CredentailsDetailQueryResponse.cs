/*
 * Turns a warehouse receipt detail query response into one FinacingCredentails, or null. Convert
 * first checks the header response code. It then reads only the first data row into the flat
 * fields. After that it builds the picture list from the nested group under key 11 and the memo
 * list from the group under key 12, and stamps each child with the parent's id and number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 仓单详情查询的数据转换器
    /// </summary>
    public class CredentailsDetailQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsDetailQueryResponse));

        /// <summary>
        /// 仓单详情查询的数据转换器
        /// </summary>
        /// <param name="message">查询返回消息</param>
        /// <returns>数据</returns>
        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            // A nonzero response code skips all parsing and the method returns null. For example,
            // a code of 5 yields null even when data rows are present.
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            FinacingCredentails record = null;

            if (errorCode == 0)
            {
                // The break at the end of the body leaves the loop after the first row, so a
                // response with several rows still yields only that one. With no rows, record
                // stays null.
                foreach (DataRow row in message)
                {
                    record = new FinacingCredentails();
                    record.CredentailId = row.GetLong("10");
                    record.MemberId = row.GetString("1");
                    record.MemberName = row.GetString("32");
                    record.CredentailsNo = row.GetString("2");
                    record.Weight = row.GetDouble("5");
                    record.MarketID = row.GetString("3");
                    record.GoodsID = row.GetString("4");
                    // Optional fields are tested through the indexer first, and the typed getter
                    // runs only when a value is present, so an absent key becomes a null property.
                    record.ExperidTime = row["7"] == null ? (DateTime?)null : row.GetDate("7");
                    record.Quantity = row["6"] == null ? (long?)null : row.GetLong("6");
                    record.Operator = row["8"] == null ? (long?)null : row.GetLong("8");
                    record.OperatorTime = row["9"] == null ? (DateTime?)null : row.GetDate("9");
                    // The list is created before the group is looked up, so when key 11 is missing
                    // or its group is empty, Pics is an empty list rather than null.
                    List<CredentailsPics> Pics = new List<CredentailsPics>();
                    DataGroup GroupPics = row["11"] == null ? null : row.GetGroup("11");
                    if (GroupPics != null && GroupPics.Count > 0)
                    {
                        foreach (DataRow subrow in GroupPics)
                        {
                            CredentailsPics NewPic = new CredentailsPics();
                            NewPic.PicName = subrow.GetString("1");
                            NewPic.PicBytes = subrow.GetString("2");
                            // Each picture copies the parent's number and id, so these lines
                            // depend on the parent fields being assigned above them.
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
                            // Memo weight is read as a nullable long, while the parent's Weight is
                            // read as a double.
                            NewMemo.Weight = subrow["15"] == null ? (long?)null : subrow.GetLong("15");
                            NewMemo.Remark = subrow.GetString("16");
                            NewMemo.Operator = subrow["17"] == null ? (long?)null : subrow.GetLong("17");
                            NewMemo.OperatorTime = subrow["18"] == null ? (DateTime?)null : subrow.GetDate("18");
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
