/*
 * Holds the message types and tag tables for the two deal queries and builds their request
 * messages. QueryDetail (type 752) and QuerySum (type 753) each create a message for the active
 * market. Only when a filter object is given do they add a single row holding the set filters plus
 * the paging window under tags 100 and 101. The message is then logged and returned without being
 * sent. The response tag tables are what DealQueryDetailResponse and DealQuerySumResponse read
 * back. Detail and sum requests reuse some tag numbers with different meanings, such as 21 being
 * the start member id in one and the end date in the other, so the tables must not be mixed.
 */
using System;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    public class DealQueryRequestType
    {
        /// <summary>
        /// These type codes are passed to Packet.CreateRequestMessage to select the detail or the
        /// summary query.
        /// </summary>
        public const string QUERY_DETAIL = "752";   //查询交易明细
        public const string QUERY_SUM = "753";      //成交汇总
    }

    /// <summary>
    /// 查询明细 请求
    /// </summary>
    public class DealQueryDetailTag
    {
        /// <summary>
        /// Request tags for QueryDetail: 21 and 22 bound a member id range, and 23 and 24 bound the
        /// deal time.
        /// </summary>
        public const string MEMBER_ID_START = "21";
        public const string MEMBER_ID_END = "22";
        public const string SHORT_NAME = "2";
        public const string CONTRACT_ID = "5";
        public const string DEAL_TIME_BEGIN = "23";
        public const string DEAL_TIME_END = "24";
        public const string OFFSET_FLAG = "7";
        public const string DEAL_TYPE = "8";
        public const string BUY_DIRECTION = "6";
        public const string IS_INCLUDE_SUB = "30";
        public const string BIND_MEMBER_ID = "31";
        /// <summary>
        /// QueryDetail always writes this tag, because IsSingle is a plain bool with no unset
        /// state.
        /// </summary>
        public const string IS_SINGLE = "25";
    }
    /// <summary>
    /// 查询汇总 请求
    /// </summary>
    public class DealQuerySumTag
    {
        /// <summary>
        /// SUM_TYPE receives DealQuerySum.SumType exactly as given; nothing here checks that it
        /// matches a value of DealQuerySumResult.SumTypes.
        /// </summary>
        public const string SUM_TYPE = "19";
        public const string DEAL_TIME_BEGIN = "20";
        public const string DEAL_TIME_END = "21";
        public const string IS_INCLUDE_SUB = "27";
        public const string MEMBER_ID = "23";
        public const string MEMBER_NAME = "24";
        public const string CONTRACT_ID = "25";
        public const string GOODS_ID = "3";
    }

    /// <summary>
    /// 查询汇总 响应
    /// </summary>
    public class DealQuerySumResultTag
    {
        /// <summary>
        /// For each side and each open or close kind there are three columns, a count, an amount
        /// and a fee, in that order across tags 7 to 18.
        /// </summary>
        public const string GOODS_ID = "3"; //商品代码
        public const string GOODS_NAME = "4"; //商品名称
        public const string CONTRACT_ID = "1";  //合同号
        public const string CONTRACT_NAME = "2"; //合同名称
        public const string MEMBER_ID = "5"; //会员代码
        public const string FULL_NAME = "6"; //会员名称
        public const string BUY_OPEN_COLUMN = "7"; //买开笔数
        public const string BUY_OPEN_AMOUNT = "8"; //买开数量
        public const string BY_OPEN_FEE = "9"; //买开手续费     
        public const string SELL_OPEN_COLUMN = "10"; //卖开笔数
        public const string SELL_OPEN_AMOUNT = "11"; //卖开数量
        public const string SELL_OPEN_FEE = "12"; //卖开手续费
        public const string BUY_CLOSE_COLUMN = "13"; //买平笔数
        public const string BUY_CLOSE_AMOUNT = "14"; //买平数量
        public const string BY_CLOSE_FEE = "15"; //买平手续费
        public const string SELL_CLOSE_COLUMN = "16"; //卖平笔数
        public const string SELL_CLOSE_AMOUNT = "17"; //卖平数量
        public const string SELL_CLOSE_FEE = "18"; //卖平手续费
        public const string OPEN_DAY = "22"; //交易日期（显示月份用
        /// <summary>
        /// Tags 26 to 28 and 29 to 31 hold count, money and fee for the H and V groups, which
        /// DealQuerySumResponse maps to hCount through vPoundage.
        /// </summary>
        public const string H_COUNT = "26"; //竖平数量
        public const string H_MONEY = "27"; //竖平金额
        public const string H_POUNDAGE = "28"; //竖平手续费 
        public const string V_COUNT = "29"; //横平数量
        public const string V_MONEY = "30"; //横平金额
        public const string V_POUNDAGE = "31"; //横平手续费 

    }
    /// <summary>
    /// 查询明细 响应
    /// </summary>
    public class DealQueryDetailResultTag
    {
        /// <summary>
        /// SHORT_NAME, CONTRACT_ID, BUY_DIRECTION, OFFSET_FLAG and DEAL_TYPE use the same numbers
        /// here as in DealQueryDetailTag, while the member id is 1 here but 21 in the request.
        /// </summary>
        public const string MEMBER_ID = "1"; //双边代码
        public const string SHORT_NAME = "2"; //双边简称
        public const string OPP_MEMBER_ID = "3"; //对边代码
        public const string OPP_SHORT_NAME = "4"; //对边简称
        public const string CONTRACT_ID = "5"; //合同号
        public const string BUY_DIRECTION = "6"; //买卖方向
        public const string OFFSET_FLAG = "7"; //开平方向
        public const string DEAL_TYPE = "8"; //成交类型
        public const string DEAL_PRICE = "9"; //成交价格
        public const string DEAL_QTT = "10"; //成交数量
        public const string ORDER_PRICE = "11"; //委托价格
        public const string OPP_ORDER_PRICE = "12"; //对边委托价格
        public const string POUNDAGE = "13"; //手续费
        public const string CLEARING_POUNDAGE = "14"; //交收手续费
        public const string DEAL_TIME = "15"; //成交时间
        public const string DEAL_ID = "16"; //成交序号
        public const string ORDER_TIME = "17"; //双边委托时间
        public const string ORDER_ID = "18"; //双边委托时间ID
        public const string OPP_ORDER_TIME = "19"; //对边委托时间
        public const string OPP_ORDER_ID = "20"; //对边委托时间ID
        public const string OPEN_PRICE = "32"; //开仓价格
        public const string POSITION_PRICE = "33"; //持仓价格
        public const string RECEIPT = "34"; //平仓盈亏
        public const string BALANCE = "35"; //交易余额
        public const string EXCHANGE_RATE = "36"; //结算汇率
    }

    //请求
    public class DealQueryRequest
    {
        static Logger logger = LoggerManager.GetLogger(typeof(DealQueryRequest));

        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static Message QueryDetail(DealQueryDetail queryInfo, int start, int end)
        {

            Message message = Packet.CreateRequestMessage(DealQueryRequestType.QUERY_DETAIL,
                RuntimeValues.ActiveMarketId);

            // With a null filter no row is added at all, so neither the filters nor the paging
            // window are sent; the monthly report request, by contrast, always adds a row.
            if (queryInfo != null)
            {
                DataRow row = message.NewRow();

                if (!string.IsNullOrEmpty(queryInfo.MemberIdStart))
                {
                    row.SetString(DealQueryDetailTag.MEMBER_ID_START, queryInfo.MemberIdStart);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberIdEnd))
                {
                    row.SetString(DealQueryDetailTag.MEMBER_ID_END, queryInfo.MemberIdEnd);
                }
                if (!string.IsNullOrEmpty(queryInfo.ShortName))
                {
                    row.SetString(DealQueryDetailTag.SHORT_NAME, queryInfo.ShortName);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractId))
                {
                    row.SetString(DealQueryDetailTag.CONTRACT_ID, queryInfo.ContractId);
                }
                // Dates are written with SetDate from the nullable values, and an unset bound is
                // simply omitted.
                if (queryInfo.DealTimeBegin != null)
                {
                    row.SetDate(DealQueryDetailTag.DEAL_TIME_BEGIN, (DateTime)queryInfo.DealTimeBegin);
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    row.SetDate(DealQueryDetailTag.DEAL_TIME_END, (DateTime)queryInfo.DealTimeEnd);
                }

                // Only null is filtered here, so an empty OffsetFlag is still written to the row,
                // whereas the other string filters skip empty values.
                if (queryInfo.OffsetFlag != null)
                {
                    row.SetString(DealQueryDetailTag.OFFSET_FLAG, queryInfo.OffsetFlag);
                }
                if (!string.IsNullOrEmpty(queryInfo.DealType))
                {
                    row.SetString(DealQueryDetailTag.DEAL_TYPE, queryInfo.DealType);
                }
                // The nullable bool lets callers leave the buy or sell side unrestricted; only a
                // set value is sent.
                if (queryInfo.BuyDirection != null)
                {
                    row.SetBool(DealQueryDetailTag.BUY_DIRECTION, (bool)queryInfo.BuyDirection);
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(DealQueryDetailTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.BindMemberId))
                {
                    row.SetString(DealQueryDetailTag.BIND_MEMBER_ID, queryInfo.BindMemberId);
                }
                //单边对边
                row.SetBool(DealQueryDetailTag.IS_SINGLE, queryInfo.IsSingle);

                //分页
                row.SetInt("100", start);
                // Paging start and end go in unchanged, and only inside the non-null branch.
                row.SetInt("101", end);
            }

            logger.Debug(message.ToString());

            // The message is returned without being sent.
            return message;
        }

        /// <summary>
        /// 查询汇总
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static Message QuerySum(DealQuerySum queryInfo, int start, int end)
        {
            Message message = Packet.CreateRequestMessage(DealQueryRequestType.QUERY_SUM,
                RuntimeValues.ActiveMarketId);

            // The same null rule applies as in QueryDetail: without a filter object the message
            // has no row.
            if (queryInfo != null)
            {
                DataRow row = message.NewRow();

                if (!string.IsNullOrEmpty(queryInfo.SumType))
                {
                    row.SetString(DealQuerySumTag.SUM_TYPE, queryInfo.SumType);
                }
                if (queryInfo.DealTimeBegin != null)
                {
                    // Unlike the detail request, summary dates are sent as eight-character
                    // yyyyMMdd strings, so the time of day is dropped and only the calendar day is
                    // transmitted.
                    row.SetString(DealQuerySumTag.DEAL_TIME_BEGIN, ((DateTime)(queryInfo.DealTimeBegin)).ToString("yyyyMMdd"));
                }
                if (queryInfo.DealTimeEnd != null)
                {
                    row.SetString(DealQuerySumTag.DEAL_TIME_END, ((DateTime)(queryInfo.DealTimeEnd)).ToString("yyyyMMdd"));
                }
                if (!string.IsNullOrEmpty(queryInfo.IsIncludeSub))
                {
                    row.SetString(DealQuerySumTag.IS_INCLUDE_SUB, queryInfo.IsIncludeSub);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberID))
                {
                    row.SetString(DealQuerySumTag.MEMBER_ID, queryInfo.MemberID);
                }
                if (!string.IsNullOrEmpty(queryInfo.MemberName))
                {
                    row.SetString(DealQuerySumTag.MEMBER_NAME, queryInfo.MemberName);
                }
                if (!string.IsNullOrEmpty(queryInfo.ContractID))
                {
                    row.SetString(DealQuerySumTag.CONTRACT_ID, queryInfo.ContractID);
                }
                if (!string.IsNullOrEmpty(queryInfo.GoodsId))
                {
                    row.SetString(DealQuerySumTag.GOODS_ID, queryInfo.GoodsId);
                }


                //分页
                row.SetInt("100", start);
                // As in QueryDetail, paging is written only when a filter object was given.
                row.SetInt("101", end);
            }

            logger.Debug(message.ToString());

            return message;
        }

    }
}
