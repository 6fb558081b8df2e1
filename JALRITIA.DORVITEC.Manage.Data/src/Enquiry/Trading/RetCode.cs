namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading
{
    public enum RetCode
    {
        SUCCESS = 0
    }

    public class FieldId
    {
        /// <summary>
        /// Reply header tag of the result code.
        /// </summary>
        public const string RESPONSE_CODE = "749";
    }
}
