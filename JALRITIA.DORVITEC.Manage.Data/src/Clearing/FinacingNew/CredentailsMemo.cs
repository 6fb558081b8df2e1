/*
 * Holds memo details tied to CredentailsId and MemoId: warehouse, position, vehicle number field,
 * weight, remark, operator and operator time. Every property is nullable or a reference, so any of
 * them may be left unset.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class CredentailsMemo
    {
        public long? CredentailsId { get; set; }

        public string CredentailsNo { get; set; }

        public long? MemoId { get; set; }

        public string WareHouseName { get; set; }

        public string Position { get; set; }

        public string Vnumber { get; set; }

        public long? Weight { get; set; }

        public string Remark { get; set; }

        public long? Operator { get; set; }

        public DateTime? OperatorTime { get; set; }
    }
}
