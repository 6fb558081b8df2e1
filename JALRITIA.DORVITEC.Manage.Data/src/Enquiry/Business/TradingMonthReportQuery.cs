/*
 * Carries the optional start and end month strings that TradingMonthReportQueryRequest.Query
 * copies into its request row.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    //交易会员交易统计报表对应的对象
    public class TradingMonthReportQuery
    {
        public string MonthStart
        {
            get;
            set;
        }

        public string MonthEnd
        {
            get;
            set;
        }
    }
}
