namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Replies of the clearing commands of ClearingManagementRequest (516 clearing, 517 re-clearing,
    /// 518 confirm, 521 clearing info). No screen reads their rows: the handlers look at the reply
    /// code only, so they convert like DefaultMessageConverter.
    /// </summary>
    public class ClearingResponse : DefaultMessageConverter
    {
    }

    public class ReclearingResponse : DefaultMessageConverter
    {
    }

    public class ClearingConfirmResponse : DefaultMessageConverter
    {
    }

    public class ClearingInfoResponse : DefaultMessageConverter
    {
    }
}
