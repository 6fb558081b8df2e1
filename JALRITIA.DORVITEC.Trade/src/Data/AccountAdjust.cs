/*
 * Holds one fund adjustment of a member's account in a given currency, with a remark.
 */
namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 账户调整
    /// </summary>
    class AccountAdjust
    {
        public string MemberId { get; private set; }
        public string CurId { get; private set; }
        public long Fund { get; private set; }
        public string Remark { get; private set; }

        /// <summary>
        /// Stores the four values as given, without checks; the private setters keep them fixed
        /// from outside the class afterwards.
        /// </summary>
        public AccountAdjust(string memberId, string curId, long fund, string remark)
        {
            this.MemberId = memberId;
            this.CurId = curId;
            this.Fund = fund;
            this.Remark = remark;
        }
    }
}
