/*
 * Property bag with no behaviour: member and bank identifiers, a fund amount with its currency id,
 * a type, a remark and a success flag.
 */
using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade.Data
{
    class ClearingMemberInReview
    {
        public Int64 Id { get; set; }
        public string MemberId { get; set; }
        public Int64 BankId{ get; set; }
        public string Type { get; set; }
        public Int64 Fund { get; set; }
        public string CurId { get; set; }
        public string Remark { get; set; }
        public Boolean IsSuccess { get; set; }
    }
}
