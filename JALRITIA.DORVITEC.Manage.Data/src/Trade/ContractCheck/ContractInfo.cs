using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.ContractCheck
{
    /// <summary>
    /// A contract under review: the Contract parameters, with the deposit and delivery-time change
    /// lists as plain settable lists of ChangeSeq.
    /// </summary>
    public class ContractInfo : Contract
    {
        public new List<ChangeSeq> DepositChange { get; set; }

        public new List<ChangeSeq> DeliveryTimeChange { get; set; }
    }

    /// <summary>
    /// A recorded (submitted) contract review, shown read-only.
    /// </summary>
    public class ContractRecoderInfo : ContractInfo
    {
    }

    /// <summary>
    /// One numbered change entry that can be built with an object initializer; sorts by Seq like
    /// Change.
    /// </summary>
    public class ChangeSeq : Change, IComparable<ChangeSeq>
    {
        public ChangeSeq()
            : base(0, DateTime.MinValue)
        {
        }

        public int CompareTo(ChangeSeq other)
        {
            return base.CompareTo(other);
        }
    }
}
