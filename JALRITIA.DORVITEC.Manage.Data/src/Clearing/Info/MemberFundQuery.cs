/*
 * Holds the member fund query criteria that MemberFundRequest.QueryRequest turns into one request
 * row; Start and Limit are always sent, while empty strings and null values leave their fields
 * out.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// 资金查询条件
    /// </summary>
    public class MemberFundQuery
    {
        #region 属性

        public int Start { get; set; }

        public int Limit { get; set; }

        public string MemberId { get; set; }

        public string FullName { get; set; }

        public string MemberLevelId { get; set; }

        public string AccountName { get; set; }

        public string BankAccount { get; set; }

        public long? BankId { get; set; }

        public System.DateTime? StartOpenDay { get; set; }

        public System.DateTime? EndOpenDay { get; set; }

        #endregion
    }
}
