/*
 * Integer result codes: 0 means success; the others flag too little fund, receipt or position.
 */
namespace JALRITIA.DORVITEC.Trade.Data
{
    class ResultCodeDefine
    {
        public const int SUCCESS = 0;
        public const int FUND_NOT_ENOUGH = 10210;
        public const int RECEPIT_NOT_ENOUGH = 10220;
        public const int POSITION_NOT_ENOUGH = 10206;
    }
}
