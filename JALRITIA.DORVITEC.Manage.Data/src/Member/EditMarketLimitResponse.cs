/*
 * Converts replies to system-wide and per-member limit requests. The two edit converters return
 * the header response code as an int. The system query converter builds one SysLimitInfo from the
 * first reply row, and the member query converter builds a page of MemberLimit records from group
 * 110. Each class keeps its own public static logger and writes the raw reply at debug level
 * before reading it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class EditSysLimitResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(EditSysLimitResponse));
        public object Convert(Message message)
        {
            logger.Debug("修改系统限制应答包:" + message.ToString());
            // The result is a boxed int, so callers unbox it as an int rather than treat it as a
            // record.
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }
    public class QuerySysLimitResponse : MessageConverter
    {
        public class SysLimitInfo
        {
            public long DealTotal { get; set; }
            public long FundTotal { get; set; }
            public long Notice { get; set; }

            public bool? Alledit { get; set; }
        }
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QuerySysLimitResponse));
        public object Convert(Message message)
        {
            logger.Debug("修改系统限制应答包:" + message.ToString());
            // Only a zero code leads to a SysLimitInfo; any other code returns null.
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
            SysLimitInfo info = null;
            if (errorCode == 0)
            {
                // Values are read with GetInt and widened into the long properties. Key 1 fills
                // Notice, key 2 DealTotal and key 3 FundTotal, which are the same keys that
                // EditSysLimit in MembetLimitRequest writes.
                info = new SysLimitInfo
                {
                    DealTotal = message[0].GetInt("2"),
                    FundTotal = message[0].GetInt("3"),
                    Notice = message[0].GetInt("1"),
                };
            }
            return info;
        }
    }
    public class QueryMemLimitResponse : MessageConverter
    {
        public class MemberLimit
        {
            /// <summary>
            /// 微盘会员ID
            /// </summary>
            public string MemberId { get; set; }
            /// <summary>
            /// 微盘会员名称
            /// </summary>
            public string MemberName { get; set; }
            /// <summary>
            /// 交易量限制
            /// </summary>
            public long DealTotal { get; set; }
            /// <summary>
            /// 交易量剩余大小
            /// </summary>
            public long DealLeft { get; set; }
            /// <summary>
            /// 出金限制
            /// </summary>
            public long FundInTotal { get; set; }
            /// <summary>
            /// 出金剩余大小
            /// </summary>
            public long FundInLeft { get; set; }
        }
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryMemLimitResponse));
        public object Convert(Message message)
        {
            logger.Debug("查询待审核会员应答包:" + message.ToString());
            PageResult<MemberLimit> pageResult = null;
            // This converter does not check the response code; an empty message is the only case
            // that returns null.
            if (message.IsEmpty)
            {
                return null;
            }
            // Only the first row is read.
            DataRow row = message[0];
            DataGroup memberInfolitst = row.GetGroup("110");
            // lstInfo stays null when group 110 is missing, so the PageResult then carries a null
            // list rather than an empty one.
            List<MemberLimit> lstInfo = null;
            if (memberInfolitst != null)
            {
                lstInfo = new List<MemberLimit>();
                foreach(DataRow eachrow in memberInfolitst)
                {
                    lstInfo.Add(new MemberLimit 
                    {
                        MemberId = eachrow.GetString("1"),
                        MemberName = eachrow.GetString("2"),
                        DealTotal = eachrow.GetLong("3"),
                        DealLeft = eachrow.GetLong("4"),
                        FundInTotal=eachrow.GetLong("5"),
                        FundInLeft=eachrow.GetLong("6")
                    });
                }
            }
            // Paging comes from keys 102 to 104 even when the list is null, the same keys the
            // other page converters read.
            pageResult = new PageResult<MemberLimit>(row.GetInt("102"), row.GetInt("103"), row.GetInt("104"), lstInfo);
            return pageResult;
        }
    }
    public class EditMemLimitResponse : MessageConverter
    {
        public static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(EditMemLimitResponse));
        public object Convert(Message message)
        {
            logger.Debug("修改会员限制应答包:" + message.ToString());
            // This returns the same result shape as EditSysLimitResponse: the boxed header
            // response code.
            return message.Header.GetInt(Packet.RESPONSE_CODE);
        }
    }
}
