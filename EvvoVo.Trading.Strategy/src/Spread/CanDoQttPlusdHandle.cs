/*
 * Declares a callback type that takes a StrategyInfo and a long value named plus.
 */
using JALRITIA.DORVITEC.Trade;

namespace EvvoVo.Trading.Strategy.Spread
{
    public delegate void CanDoQttPlusdHandle(StrategyInfo info, long plus);
}
