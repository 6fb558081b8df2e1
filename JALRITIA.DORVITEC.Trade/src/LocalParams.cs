/*
 * Groups the exchange, its contract array and the client id, assigned once in the constructor; the
 * array is kept as passed in, not copied.
 */
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Trade
{
    public class LocalParams
    {                
        public ExchangeInfo ExchangeInfo { get; private set; }
        public ContractInfo[] Contracts { get; private set; }
        public string ClientId { get; private set; }
        public LocalParams(ExchangeInfo exchange, ContractInfo[] contracts, string clientId)
        {
            ExchangeInfo = exchange;
            Contracts = contracts;            
            ClientId = clientId;
        }
    }
}
