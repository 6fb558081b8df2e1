/*
 * Holds one row of the monthly trading report, filled field by field by
 * TradingMonthReportQueryResponse from response tags one to four.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    //交易会员交易统计报表响应结果对象
    public class TradingMonthReport
    {
        public string OpenMonth
        {
            get;
            set;
        }

        public Int64 TradeTotalCount
        {
            get;
            set;
        }
        public string GoodsName
        {
            get;
            set;
        }

        public Int64 TradeCount
        {
            get;
            set;
        }
    }
}
