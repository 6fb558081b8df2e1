/*
 * Field tags of the account number reply rows. Tags 1, 2, 6 and 7 are read once per broker id;
 * tags 3, 4, 5 and 8 are read from every row into a PerformanceItem.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public class AccountNumberResultTag
    {
        public const string MARKET_FBROKER_ID = "1";
        public const string MARKET_FBROKER_NAME = "2";
        public const string MARKET_C_ACCOUNT_NUMBER = "3";
        public const string MARKET_CFIN_ACCOUNT_NUMBER = "4";
        public const string ACCOUNT_NUMBER = "5";
        public const string MARKET_T_ACCOUNT_NUMBER = "6";
        public const string MARKET_TFI_ACCOUNT_NUMBER = "7";
        public const string PERIOD_NUM = "8";
    }
}
