/*
 * Converts a fund query reply into a page of FundInResult records when the header response code is
 * 0. Any other code is logged as an error and null is returned. With code 0, every top-level row
 * becomes one FundInResult using the tags named in FundInResultTag, and the page bounds are taken
 * from tags "102", "103" and "104".
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Data;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    /// <summary>
    /// Tags "1" to "6" are per-record fields. Tags "105" to "107" hold totals, read from each row
    /// alongside them.
    /// </summary>
    public class FundInResultTag
    {
        public const String MARKET_FBROKET_ID = "1";
        public const String MARKET_FBROKET_NAME = "2";
        public const String MEMBER_ID = "3";
        public const String FUND = "4";
        public const String APPLY_TIME = "5";
        public const String IS_FIRST = "6";

        public const String FUND_OUT_TOTAL = "105";
        public const String FUND_IN_TOTAL = "106";
        public const String NET_FUND_IN = "107";
       
        
    }

    /// <summary>
    /// One fund record plus the three totals, which are copied onto every record from its own row.
    /// </summary>
    public class FundInResult
    {
        /// <summary>
        /// 市场公司编号
        /// </summary>
        public String MarketFbroketId
        {
            set;
            get;
        }
        /// <summary>
        /// 市场公司名称
        /// </summary>
        public String MarketFbroketName
        {
            set;
            get;
        }
        /// <summary>
        /// 会员代码
        /// </summary>
        public String MemberId
        {
            set;
            get;
        }
        /// <summary>
        /// 出金金额
        /// </summary>
        public long Fund
        {
            set;
            get;
        }
        /// <summary>
        /// 申请时间
        /// </summary>
        public DateTime? ApplyTime
        {
            set;
            get;
        }
        /// <summary>
        /// 是否首次出金
        /// </summary>
        public String IsFirst
        {
            set;
            get;
        }
        /// <summary>
        /// 申请出金总额
        /// </summary>
        public long FundOutTotal
        {
            set;
            get;
        }
        /// <summary>
        /// 申请入金总额
        /// </summary>
        public long FundInTotal
        {
            set;
            get;
        }
        /// <summary>
        /// 净入金额
        /// </summary>
        public long NetFundIn
        {
            set;
            get;
        }
    }

    /// <summary> 
    /// 入金查询响应
    /// </summary>
    public class FundInQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FundInQueryResponse));

        /// <summary> 
        /// 转换响应包
        /// </summary>
        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // errorCode is assigned inside the if condition so the else branch can log the same
            // value.
            int errorCode;
            PageResult<FundInResult> result = null;
            List<FundInResult> resultList = null;
            
            if ((errorCode = message.Header.GetInt(Packet.RESPONSE_CODE)) == 0)
            {
                resultList = new List<FundInResult>();
                
                // Starting at 0 means a zero-code reply with no rows still produces PageResult(0,
                // 0, 0, empty list).
                int start = 0,end = 0,total = 0;
                
                // The message is iterated row by row, unlike the other converters, which read a
                // group from message[0].
                foreach (DataRow dr in message)
                {
                    // These are overwritten on every row, so the page bounds come from the last
                    // row. For example, rows carrying 104=30 and then 104=31 give a total of 31.
                    start = dr.GetInt("102");
                    end = dr.GetInt("103");
                    total = dr.GetInt("104");
                    
                    FundInResult fundInResult = new FundInResult();
                    fundInResult.MarketFbroketId = dr.GetString(FundInResultTag.MARKET_FBROKET_ID);
                    fundInResult.MarketFbroketName = dr.GetString(FundInResultTag.MARKET_FBROKET_NAME);
                    fundInResult.MemberId = dr.GetString(FundInResultTag.MEMBER_ID);
                    fundInResult.Fund = dr.GetLong(FundInResultTag.FUND);
                    
                    // GetDate is called only when the tag's string is non-empty; otherwise
                    // ApplyTime keeps its default of null.
                    if (!String.IsNullOrEmpty(dr.GetString(FundInResultTag.APPLY_TIME)))
                    {
                        fundInResult.ApplyTime = dr.GetDate(FundInResultTag.APPLY_TIME);
                    }
                    
                    fundInResult.IsFirst = dr.GetString(FundInResultTag.IS_FIRST);
                    // Each record carries its own copy of the totals from tags "105", "106" and
                    // "107".
                    fundInResult.FundOutTotal = dr.GetLong(FundInResultTag.FUND_OUT_TOTAL);
                    fundInResult.FundInTotal = dr.GetLong(FundInResultTag.FUND_IN_TOTAL);
                    fundInResult.NetFundIn = dr.GetLong(FundInResultTag.NET_FUND_IN);
                    
                    resultList.Add(fundInResult);
                }
                // The list is never null here, because it is created before the loop.
                result = new PageResult<FundInResult>(start, end, total, resultList);
            }
            else
            {
                // Only the code is logged; the message body was already logged at debug level
                // above.
                logger.Error("code: {0}", errorCode);
            }
            return result;
        }
    }
}
