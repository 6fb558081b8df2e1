namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Business
{
    public enum ResultCode
    {
        Success = 0
    }
}
