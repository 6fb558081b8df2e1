/*
 * Plain holder for one contract's buy and sell values, each paired with a boolean flag; all four
 * properties are settable.
 */
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class ContractPoundage
    {
        public long BuyValue { get; set; }

        public bool BuyRatio { get; set; }

        public long SellValue { get; set; }

        public bool SellRatio { get; set; }

        public ContractPoundage()
        {
        }
    }
}
