/*
 * Holds filter values for an order query: a member id range, short name, contract, an order time
 * window, and string codes for offset flag, order type, state, sub-member inclusion and bound
 * member.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Enquiry.Trading {
    public class OrderQuery {
        public String MemberIdStart { get; set; }
        public String MemberIdEnd { get; set; }
        public String ShortName { get; set; }
        public String ContractId { get; set; }

        public Nullable<DateTime> OrderTimeBegin { get; set; }

        public Nullable<DateTime> OrderTimeEnd { get; set; }

        public String OffsetFlag { get; set; }

        public String OrderType { get; set; }

        public String State { get; set; }

        public String IsIncludeSub { get; set; }

        public String BindMemberId { get; set; }
    }
}
