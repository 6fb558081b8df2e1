using System;
using System.Collections.Generic;
using System.Threading;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// Coalesces quotations per exchange and contract, so a contract updated several times between
    /// passes is delivered once with its latest value.
    /// </summary>
    class AsyncDealer
    {

        public bool IsDisposed { get; private set; }

        private Dictionary<string, QuotationInfo> writer;

        private Dictionary<string, QuotationInfo> reader;

        private Thread thread;

        private ManualResetEvent mre;

        #region events
        public event Action<QuotationInfo> QuotationChanged;
        #endregion

        public AsyncDealer()
        {
            writer = new Dictionary<string, QuotationInfo>();
            reader = new Dictionary<string, QuotationInfo>();
            mre = new ManualResetEvent(false);
            thread = new Thread(DoRefresh) { IsBackground = true };
        }

        public void Start()
        {
            thread.Start();
        }

        public void Dispose()
        {
            IsDisposed = true;
            mre.Set();
        }

        public void Add(QuotationInfo info)
        {
            lock (this)
            {
                writer[info.ExchangeId + "\0" + info.ContractId] = info;
                mre.Set();
            }
        }

        private void DoRefresh()
        {
            while (!IsDisposed)
            {
                // Add sets the event while holding the lock, and the lock is also held here during
                // the swap and Reset, so no signal is lost between swapping the buffers and
                // resetting.
                mre.WaitOne();
                Dictionary<string, QuotationInfo> temp;
                lock (this)
                {
                    temp = writer;
                    writer = reader;
                    reader = temp;
                    mre.Reset();
                }
                // The loop runs outside the lock, so Add can keep filling the other buffer while
                // listeners are called.
                foreach (var pair in reader)
                {
                    if (QuotationChanged != null)
                        QuotationChanged(pair.Value);
                }
                reader.Clear();
            }
        }
    }
}
