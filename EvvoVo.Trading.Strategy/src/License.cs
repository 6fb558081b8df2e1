using System;

namespace EvvoVo.Trading.Strategy
{
    /// <summary>
    /// The licence the server granted through the 8801 check (AuthenticateChecking): whom it is for
    /// and until when.
    /// </summary>
    public class License
    {
        public License(string memberId, string @operator, DateTime expiredDate)
        {
            this.MemberId = memberId;
            this.Operator = @operator;
            this.ExpiredDate = expiredDate;
        }

        public string MemberId { get; private set; }
        public string Operator { get; private set; }
        public DateTime ExpiredDate { get; private set; }
    }
}
