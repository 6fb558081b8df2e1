/*
 * Converts a receipt record detail response into one CredentailsRecord, or null. After the header
 * code check it reads only the first row. It fills the same base fields, picture list and memo
 * list as the detail converters, then adds operate type, check status, check opinion and check
 * time from keys 19 to 22.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 仓单明细详情查询的数据转换器
    /// </summary>
    public class CredentailsRecordDetailQueryResponse : MessageConverter
    {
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
            // The record stays null when the response code is nonzero or when no row arrives, and
            // null is what Convert returns then.
            CredentailsRecord record = null;

            if (errorCode == 0)
            {
                // Only the first row is converted, because the loop ends with a break once all its
                // fields are set.
                foreach (DataRow row in message)
                {
                    record = new CredentailsRecord();
                    record.CredentailId = row.GetLong("10");
                    record.MemberId = row.GetString("1");
                    record.MemberName = row.GetString("32");
                    record.CredentailsNo = row.GetString("2");
                    // Weight has no presence check and goes straight through GetDouble, unlike the
                    // nullable time and count fields below.
                    record.Weight = row.GetDouble("5");
                    record.MarketID = row.GetString("3");
                    record.GoodsID = row.GetString("4");
                    record.ExperidTime = row["7"] == null ? (DateTime?)null : row.GetDate("7");
                    record.Quantity = row["6"] == null ? (long?)null : row.GetLong("6");
                    record.Operator = row["8"] == null ? (long?)null : row.GetLong("8");
                    record.OperatorTime = row["9"] == null ? (DateTime?)null : row.GetDate("9");
                    List<CredentailsPics> Pics = new List<CredentailsPics>();
                    // A missing key 11 gives a null group, so the picture loop is skipped and Pics
                    // stays an empty list instead of null.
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

                    // Memos come from the nested group under key 12, and each memo subrow uses its
                    // own keys 11 to 18.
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
                            // Memo OperatorTime uses the same null test as the parent's, so an
                            // absent key 18 gives a null time.
                            NewMemo.OperatorTime = subrow["18"] == null ? (DateTime?)null : subrow.GetDate("18");
                            NewMemo.CredentailsId = record.CredentailId;
                            NewMemo.CredentailsNo = record.CredentailsNo;
                            Memos.Add(NewMemo);
                        }
                    }
                    // The four fields after the memos are specific to CredentailsRecord. Of them,
                    // only the check time is tested for presence before its typed getter runs.
                    record.Memos = Memos;

                    //操作类型
                    record.OperateType = row.GetString("19");
                    // 审核状态
                    record.CheckStatus = row.GetString("20");
                    //审核意见
                    record.CheckOpinion = row.GetString("21");
                    //审核时间
                    record.CheckTime = row["22"] == null ? (DateTime?)null : row.GetDate("22");

                    break;
                }
            }

            return record;
        }
    }
}
