using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// Quotes keyed by exchange and contract; a later Init entry with the same key replaces an
    /// earlier one.
    /// </summary>
    internal class QuotationInfos
    {
        private Dictionary<string, QuotationInfo> infos = new Dictionary<string, QuotationInfo>();

        private string GetKey(string exchangeId, string contractId)
        {
            // The NUL separator keeps pairs apart that plain concatenation would merge, e.g.
            // "AB"+"C" and "A"+"BC".
            return exchangeId + "\0" + contractId;
        }

        public void Init(QuotationInfo[] infos)
        {
            foreach (QuotationInfo info in infos)
            {
                this.infos[GetKey(info.ExchangeId, info.ContractId)] = info;
            }
        }

        public QuotationInfo this[string exchangeId, string contractId]
        {
            get
            {
                QuotationInfo info;
                // A missing key yields null.
                infos.TryGetValue(GetKey(exchangeId, contractId), out info);
                return info;
            }
        }

        public void Clear()
        {
            infos.Clear();
        }
    }
}
