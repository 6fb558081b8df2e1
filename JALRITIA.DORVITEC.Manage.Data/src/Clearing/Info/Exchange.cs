/*
 * Holds one exchange record as plain properties, written to request rows by
 * ExchangeRequest.GetExchangeMessage and filled from reply rows by ExchangeQueryResponse.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class Exchange
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Clearing { get; set; }
        public string CurId { get; set; }
        /// <summary>
        /// Nullable so that a request can leave the field out.
        /// </summary>
        public long? TimeId { get; set; }
        public string Address { get; set; }
        public string Website { get; set; }
        public string Phone { get; set; }
        public string Contactor { get; set; }
        public string ContactorPhone { get; set; }
        public string Remark { get; set; }
    }
}
