/*
 * Declares a source that raises an event carrying QuotationInfo updates.
 */
using JALRITIA.DORVITEC.Trade;
using System;

namespace EvvoVo.Trading.Strategy.Spread
{
    public interface IQuotationBuffer
    {
        event Action<QuotationInfo> QuotationChanged;
    }
}
