/*
 * Builds requests shared by all banks: currency list, fund-transfer log query, cancellation of
 * transfers, and password verify, change and initialise. Each builder uses its own type constant
 * and logs only the header. Response lists the column keys for the currency, log-query and
 * cancellation replies. It also holds a FundInOutLog class that mirrors the log-query columns.
 */
using System;
using System.Collections.Generic;

namespace BankData
{
    public partial class Data
    {
        public class PublicData
        {
            public const string PUBLIC_CURRENCY_MESSAGETYPE = "51";
            /// <summary>
            /// 出入金查询
            /// </summary>
            public const string PUBLIC_FUND_QUERY_MESSAGETYPE = "110";
            /// <summary>
            /// 出入金撤销
            /// </summary>
            public const string PUBLIC_FUND_CANCLE_MESSAGETYPE = "111";
            /// <summary>
            /// 密码验证
            /// </summary>
            public const string PASS_MESSAGETYPE = "107";
            /// <summary>
            /// 修改密码
            /// </summary>
            public const string MODIFY_PASS_MESSAGETYPE = "108";
            /// <summary>
            /// 初始化密码
            /// </summary>
            public const string INIT_PASS_MESSAGETYPE = "109";

            /// <summary>
            /// 照创建获取币种请求
            /// </summary>
            /// <param name="marketId">市场ID</param>
            /// <param name="operatorID">操作员ID</param>
            /// <returns>获取币种请求</returns>
            public static JALRITIA.Net.Message GetCurrencyInfo(string marketId, string operatorID)
            {
                // No data row is added; the header alone makes up the request.
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(PUBLIC_CURRENCY_MESSAGETYPE, marketId, null, null, operatorID, null);
                logger.Debug("获取币种请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message QueryFundState(string marketId, string type, string state, DateTime? start, DateTime? end, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(PUBLIC_FUND_QUERY_MESSAGETYPE, marketId, null, null, operatorID, null);
                JALRITIA.Net.DataRow Row1 = message.NewRow();
                // Every filter is optional: empty strings and null dates leave their column unset.
                // For example, type "1", state null, a start date and no end date fill only
                // columns 1 and 3. All-null arguments send one empty row.
                if (!string.IsNullOrEmpty(type))
                {
                    Row1.SetString("1", type);
                }
                if (!string.IsNullOrEmpty(state))
                {
                    Row1.SetString("2", state);
                }
                if (start.HasValue)
                {
                    Row1.SetDate("3", start.Value);
                }
                if (end.HasValue)
                {
                    Row1.SetDate("4", end.Value);
                }
                logger.Debug("出入金查询请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message CancleFund(string marketId,List<long> ids, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(PUBLIC_FUND_CANCLE_MESSAGETYPE, marketId, null, null, operatorID, null);
                // Adds one row per id, in list order. An empty list yields a message with no rows,
                // and a null list throws NullReferenceException in the foreach.
                foreach (var item in ids)
                {
                    JALRITIA.Net.DataRow Row1 = message.NewRow();
                    Row1.SetLong("1", item);
                }
                logger.Debug("出入金撤销请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message PasswordVerify(string marketId,  string password, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(PASS_MESSAGETYPE, marketId, null, null, operatorID, null);
                // The password is written to column 1 even when null or empty.
                message.NewRow().SetString("1", password);
                logger.Debug("密码验证请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message ModifyPassword(string marketId,  string password,string oldPass, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(MODIFY_PASS_MESSAGETYPE, marketId, null, null, operatorID, null);
                // The new password goes in column 1 and the old one in column 2, so the parameter
                // order (new before old) must not be swapped by callers.
                message.NewRow().SetString("1", password).SetString("2", oldPass);
                logger.Debug("修改密码请求包:" + message.Header.ToString());
                return message;
            }

            public static JALRITIA.Net.Message InitPassword(string marketId,  string password, string operatorID)
            {
                JALRITIA.Net.Message message = JALRITIA.Net.Packet.CreateRequestMessage(INIT_PASS_MESSAGETYPE, marketId, null, null, operatorID, null);
                // Same single-column row as PasswordVerify; only the message type 109 differs.
                message.NewRow().SetString("1", password);
                logger.Debug("增密码请求包:" + message.Header.ToString());
                return message;
            }
            /// <summary>
            /// Keys are grouped by reply: currency keys 1 to 2, log-query keys 1 to 7, and
            /// cancellation keys 1 to 2. The same numbers recur because each reply has its own
            /// columns.
            /// </summary>
            public class Response
            {
                #region 获取币币种响应
                /// <summary>
                /// 币种
                /// </summary>
                public const string ICBC_CURRENCY_ID = "1";
                /// <summary>
                /// 币种名称
                /// </summary>
                public const string ICBC_CURRENCY_NAME = "2";
                /// <summary>
                /// Matches the log-query keys ID through STATE, with STATE read into StateName.
                /// Column 7 (REMARK) has no property here.
                /// </summary>
                public class FundInOutLog
                {
                    /// <summary>
                    /// 主键
                    /// </summary>
                    public long ID { get; set; }
                    /// <summary>
                    /// 出入金时间
                    /// </summary>
                    public DateTime TransferTime { get; set; }
                    /// <summary>
                    /// 币种
                    /// </summary>
                    public string Currency { get; set; }
                    /// <summary>
                    /// 出入金金额
                    /// </summary>
                    public long Fund { get; set; }
                    /// <summary>
                    /// 出入金类型
                    /// </summary>
                    public string Type { get; set; }
                    /// <summary>
                    /// 出入金状态
                    /// </summary>
                    public string StateName { get; set; }
                }
                /// <summary>
                /// 主键
                /// </summary>
                public const string ID = "1";
                /// <summary>
                /// 出入金时间
                /// </summary>
                public const string TRANSFER_TIME = "2";
                /// <summary>
                /// 币种
                /// </summary>
                public const string CURRENCY = "3";
                /// <summary>
                /// 出入金金额
                /// </summary>
                public const string FUND = "4";
                /// <summary>
                /// 出入金类型
                /// </summary>
                public const string TYPE = "5";
                /// <summary>
                /// 出入金状态
                /// </summary>
                public const string STATE = "6";
                /// <summary>
                /// 备注
                /// </summary>
                public const string REMARK = "7";
                /// <summary>
                /// 主键
                /// </summary>
                public const string CANCLE_ID = "1";
                /// <summary>
                /// 出入金撤销结果
                /// </summary>
                public const string CANCLE_RESLUT = "2";
                #endregion
            }
        }
    }
}
