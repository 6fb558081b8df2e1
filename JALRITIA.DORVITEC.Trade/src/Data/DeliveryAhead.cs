/*
 * Holds the fields of one delivery record as settable properties, with no logic beyond the
 * constructor. Buy-side and sell-side values sit in matching property sets, and the two
 * collections start empty and stay the same instances for the object's life.
 */
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
    class DeliveryAhead
    {
       
        public string ClientId { set; get; }
        public string ExchangeId { set; get; }
        public string ContractId { set; get; }
        public long MatchQtt { set; get; }
        public double Qtt { set; get; }
        public long Price { set; get; }
        public DeliveryPriceType PriceType { set; get; }
        public long Agio { set; get; }
        public string BuySubmemberId { set; get; }
        public long BuyRate { set; get; }
        public bool BuyRatio { set; get; }
        public string SellSubmemberId { set; get; }
        public long SellRate { set; get; }
        public bool SellRatio { set; get; }
        public string Remark { set; get; }
        /// <summary>
        /// The private setter lets callers add to or clear this list but not swap it for another
        /// list or set it to null.
        /// </summary>
        public List<CargoList> CargoLists { private set; get; }
        public List<PositionList> PositionLists { private set; get; }

        public long Id { set; get; }
        public bool Ahead { set; get; }
        public long BuyPoundage { set; get; }
        public long BuyAveragePrice { set; get; }
        public long SellPoundage { set; get; }
        public long SellAveragePrice { set; get; }
        public long Status { set; get; }
        public long ToStatus { set; get; }

        public string ChangeRemark { set; get; }

        public bool IsBuyDirection { set; get; }
        public bool IsRollBack { set; get; }

        /// <summary>
        /// Creating both lists here means a new instance never exposes a null collection.
        /// </summary>
        public DeliveryAhead()
        {
            CargoLists = new List<CargoList>();
            PositionLists = new List<PositionList>();
        }
    }
}
