using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade.Data
{
  /// <summary>
  /// Holds the ids of the orders to cancel for one exchange, member and client, in the order they
  /// were added.
  /// </summary>
  class CancelOrderRequest : IEnumerable<string>
    {
        public string ExchangeId { get; private set; }

        public string MemberId { get; private set; }

        public string ClientId { get; private set; }

        public long Operator { get; private set; }

        private List<string> cancelId = new List<string>();

      public CancelOrderRequest(string exchangeId, string memberId, string clientId, long @operator)
        {
            ExchangeId = exchangeId;
            MemberId = memberId;
            ClientId = clientId;
            Operator = @operator;
        }

        /// <summary>
        /// Duplicates are kept; an empty call adds nothing.
        /// </summary>
        public void AddAll(params string[] cancelIds)
        {
            cancelId.AddRange(cancelIds);
        }

        public int Count
        {
            get { return cancelId.Count; }
        }

        public IEnumerator<string> GetEnumerator()
        {
            return cancelId.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
