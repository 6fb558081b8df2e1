/*
 * Turns financing reply messages into objects. Each class implements MessageConverter with one
 * Convert method that logs the message and reads DataRow fields by FinacingTag. The add, edit and
 * delete converters return null when the header RETCODE is 0. Otherwise they return a list of
 * FinacingResult, one per reply row, holding an error code and identifying fields. The query reply
 * becomes a PageResult of FinacingInfo only on success, and the fund reply becomes a FinacingFund
 * without any RETCODE check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// 添加融资应答报文数据格式类
    /// </summary>
    public class FinacingAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingAddResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<FinacingResult> list = null;
            int retCode = message.Header.GetInt(MessageHeader.RETCODE);

            // A zero return code yields null. Any other code lists each reply row with its own
            // ERRORCODE plus the member, amount, currency and type it refers to.
            if (retCode != 0)
            {
                list = new List<FinacingResult>();
                foreach (DataRow row in message)
                {

                    list.Add(new FinacingResult()
                    {
                        MemberId = row.GetString(FinacingTag.MEMBER_ID),
                        ErrorCode = row.GetInt(FinacingTag.ERRORCODE),
                        Amount = row.GetLong(FinacingTag.AMOUNT),
                        CurID = row.GetString(FinacingTag.CUR_ID),
                        FinacingType = row.GetString(FinacingTag.TYPE),
                    });
                }
            }

            return list;
        }
    }
    /// <summary>
    /// 编辑融资应答报文数据格式类
    /// </summary>
    public class FinacingEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingEditResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<FinacingResult> list = null;
            int retCode = message.Header.GetInt(MessageHeader.RETCODE);

            // Follows the same null-on-success rule as FinacingAddResponse, but each failed row is
            // identified only by its financing ID.
            if (retCode != 0)
            {
                list = new List<FinacingResult>();
                foreach (DataRow row in message)
                {

                    list.Add(new FinacingResult()
                    {
                        ErrorCode = row.GetInt(FinacingTag.ERRORCODE),
                        ID = row.GetLong(FinacingTag.ID)
                    });
                }
            }

            return list;
        }
    }

    /// <summary>
    /// 查询融资应答报文数据格式类
    /// </summary>
    public class FinacingQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingQueryResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int retCode = message.Header.GetInt(MessageHeader.RETCODE);

            PageResult<FinacingInfo> pageResult = null;
            // Only a zero return code builds a result, and any other code returns null. A failed
            // query is therefore null, while an empty one is a PageResult with an empty list.
            if (retCode == 0)
            {
                List<FinacingInfo> list = new List<FinacingInfo>();

                // The paging values and the result group are all read from the first message row;
                // other outer rows are not read.
                int start = message[0].GetInt(FinacingTag.START);
                int limit = message[0].GetInt(FinacingTag.LIMIT);
                int totalSize = message[0].GetInt(FinacingTag.TOTALSIZE);
                DataGroup group = message[0].GetGroup(FinacingTag.GROUP);
                // If the group is missing, the result still carries start, limit and TOTALSIZE
                // from the reply, with an empty list.
                if (group != null)
                {
                    foreach (DataRow row in group)
                    {
                        FinacingInfo info = new FinacingInfo();
                        info.ID = row.GetLong(FinacingTag.ID);
                        info.MemberId = row.GetString(FinacingTag.MEMBER_ID);
                        info.MemberName = row.GetString(FinacingTag.MEMBER_NAME);
                        info.CurID = row.GetString(FinacingTag.CUR_ID);
                        info.Amount = row.GetLong(FinacingTag.AMOUNT);
                        info.FinacingType = row.GetString(FinacingTag.TYPE);
                        // Optional fields are checked through the row indexer before GetDate or
                        // GetLong is called. A row lacking REDEEM_DAY, for example, leaves
                        // REDEMDate null.
                        info.FinacingDate = row[FinacingTag.FINANCING_DAY] == null ? null : (DateTime?)row.GetDate(FinacingTag.FINANCING_DAY);
                        info.REDEMDate = row[FinacingTag.REDEEM_DAY] == null ? null : (DateTime?)row.GetDate(FinacingTag.REDEEM_DAY);
                        info.Status = row.GetString(FinacingTag.STATUS);
                        info.Remark = row.GetString(FinacingTag.REMARK);
                        info.Operator = row[FinacingTag.OPERATOR] == null ? null : (long?)row.GetLong(FinacingTag.OPERATOR);
                        info.OperatorTime = row[FinacingTag.OPERATE_TIME] == null ? null : (DateTime?)row.GetDate(FinacingTag.OPERATE_TIME);
                        info.RedeemOperator = row[FinacingTag.REDEEM_OPERATOR] == null ? null : (long?)row.GetLong(FinacingTag.REDEEM_OPERATOR);
                        info.RedeemOperatorTime = row[FinacingTag.REDEEM_TIME] == null ? null : (DateTime?)row.GetDate(FinacingTag.REDEEM_TIME);
                        info.CheckOp = row.GetString(FinacingTag.CHECK_OP);
                        list.Add(info);
                    }
                }

                pageResult = new PageResult<FinacingInfo>(start, limit, totalSize, list);
            }

            return pageResult;
        }
    }

    /// <summary>
    /// 删除融资应答报文数据格式类
    /// </summary>
    public class FinacingDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CredentailsDeleteResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<FinacingResult> list = null;
            int retCode = message.Header.GetInt(MessageHeader.RETCODE);

            // Delete failures are reported per financing ID with its error code, in the same shape
            // as FinacingEditResponse.
            if (retCode != 0)
            {
                list = new List<FinacingResult>();
                foreach (DataRow row in message)
                {

                    list.Add(new FinacingResult()
                    {
                        ErrorCode = row.GetInt(FinacingTag.ERRORCODE),
                        ID = row.GetLong(FinacingTag.ID)
                    });
                }
            }

            return list;
        }
    }
    /// <summary>
    /// 融资资金查询应答报文数据格式类
    /// </summary>
    public class FinacingFundResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingFundResponse));
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            FinacingFund fund = null;
            // An empty message gives null. Otherwise each row replaces fund, so with several rows
            // only the last row's totals are returned.
            if (!message.IsEmpty)
            {

                foreach (DataRow row in message)
                {
                    fund = new FinacingFund()
                    {
                        TotalValue = row.GetLong(FinacingTag.VALUETOTAL),
                        AmountAlready = row.GetLong(FinacingTag.AMOUNTALREADY),
                        AmountAva = row.GetLong(FinacingTag.AMOUNTLEFT)
                    };
                }

            }
            return fund;
        }
    }
}
