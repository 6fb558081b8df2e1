/*
 * One order row as filled by OrderQueryResponse. Properties are declared in the order of their
 * reply keys "1" to "13", and the two nullable times stay null when the reply leaves them empty.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class OrderQueryResult {
        public String ContractId { get; set; }

        public String MemberId { get; set; }

        public String ShortName { get; set; }

        public bool BuyDirection { get; set; }

        public String OffsetFlag { get; set; }

        public long OrderPrice { get; set; }

        public long OrderQtt { get; set; }

        public long DealQtt { get; set; }

        public String OrderType { get; set; }

        public String State { get; set; }

        public Nullable<DateTime> OrderTime { get; set; }

        public Nullable<DateTime> ChancelTime { get; set; }

        public String OrderId { get; set; }
    }
}
