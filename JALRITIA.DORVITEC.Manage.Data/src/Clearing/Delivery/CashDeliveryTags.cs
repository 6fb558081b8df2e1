namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    /// <summary>
    /// Message types of the online cash delivery, as registered in Datas.
    /// </summary>
    public class MessageTypeCashDelivery
    {
        public const string CASH_DELIVERY = "623";
        public const string CONTRACT_PRICE = "625";
        public const string CONTRACT_FUND_POSITION = "626";
    }

    /// <summary>
    /// Request tags of the cash delivery.
    /// </summary>
    public class CashDeliveryTags
    {
        public const string CONTRACT_ID = "1";
        public const string PRICE = "2";
        public const string NUM = "3";
        public const string BUY_ID = "4";
        public const string SELL_ID = "5";
        public const string BUY_RATE = "6";
        public const string BUY_RATIO = "7";
        public const string SELL_RATE = "8";
        public const string SELL_RATIO = "9";
        public const string DESPOSIT_WAY = "10";
        public const string REMARK = "11";
    }
}
