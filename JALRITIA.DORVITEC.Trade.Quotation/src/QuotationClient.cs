using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Timers;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// 行情客户端
    /// </summary>
    public class QuotationClient
    {
        /// <summary>
        /// Level is sent with the login request and passed to the 1006 parser.
        /// </summary>
        public int Level { get; private set; }
        public string SessionId { get; private set; }
        public IPAddress IP { get; private set; }
        public int Port { get; private set; }
        /// <summary>
        /// 事件触发时间
        /// </summary>
        public int TimerWaiting { get; private set; }
        public bool Initing { get; private set; }

        public event EventHandler<DataEventArgs<QuotationState>> StateChanged;
        public event EventHandler<DataEventArgs<int>> TimeToReConnect;
        public event EventHandler<DataEventArgs<Exception>> Exception;

        /// <summary>
        /// 登陆用户名
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 系统时间戳
        /// </summary>
        private long systemTimeTicks;
        /// <summary>
        /// Kept here for callers; the client itself never reads it.
        /// </summary>
        public long SystemTimeTicks
        {
            get { return systemTimeTicks; }
            set { systemTimeTicks = value; }
        }

        /// <summary>
        /// Pending quotes for the reader thread, last one per key wins; guarded by locking the
        /// dictionary itself.
        /// </summary>
        private Dictionary<string, QuotationInfo> dicQuotations = new Dictionary<string, QuotationInfo>();

        public QuotationClient(IPAddress ip, int port, int level)
        {
            TimerWaiting = 5;
            IP = ip;
            Port = port;
            Level = level;

            infos = new Dictionary<string, QuotationInfo>();

            Initing = false;

            quotationInfoResponse = new QuotationInfo_1006.Response(Level);
        }

        private JALRITIA.Net.Client client;
        /// <summary>
        /// Latest quote per key for lookups and new subscribers; guarded by lock(infos).
        /// </summary>
        private Dictionary<string, QuotationInfo> infos;
        private QuotationInfo_1006.Response quotationInfoResponse;

        private int timerWaiting;
        /// <summary>
        /// Stop flag for the reader thread, separate from the public IsDispose.
        /// </summary>
        private bool isDispose = true;
        private ManualResetEvent mre = new ManualResetEvent(false);

        private int intervalTime = 1000; //1s

        /// <summary>
        /// Builds a new transport each time; automatic reconnect is off because the countdown timer
        /// handles retries.
        /// </summary>
        private void Init()
        {
            client = new Client() { AutoConnect = false };
            client.SetKeeyAlive(true, 120000, 120000);
            client.Connecting += new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnecting);
            client.Connected += new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnected);
            client.ConnectFailed += new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnectFailed);
            client.ConnectIniting += new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnectIniting);
            client.ConnectInited += new EventHandler<DataEventArgs<String, byte[]>>(OnConnectInited);
            client.DisConnected += new EventHandler<JALRITIA.DataEventArgs<String>>(OnDisConnected);
            client.Exceptioned += new EventHandler<DataEventArgs<String, Exception>>(OnExceptioned);
            client.DataReceived += new EventHandler<DataEventArgs<String, Message>>(OnDataReceived);
            InitReadThread();
        }

        /// <summary>
        /// IsDispose starts false and becomes true only through Close; once true, Connect and the
        /// retry timer do nothing.
        /// </summary>
        public bool IsDispose { get; private set; }
        public void Close()
        {
            IsDispose = true;
            Dispose();
        }

        /// <summary>
        /// The reader thread and timer are stopped before the transport is closed, so no handler
        /// runs on a closed client.
        /// </summary>
        private void Dispose()
        {
            DisposeReadThread();
            DisposeTimer();
            lock (this)
            {
                if (client != null)
                {
                    client.Connecting -= new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnecting);
                    client.Connected -= new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnected);
                    client.ConnectFailed -= new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnectFailed);
                    client.ConnectIniting -= new EventHandler<JALRITIA.DataEventArgs<String>>(OnConnectIniting);
                    client.ConnectInited -= new EventHandler<DataEventArgs<String, byte[]>>(OnConnectInited);
                    client.DisConnected -= new EventHandler<JALRITIA.DataEventArgs<String>>(OnDisConnected);
                    client.Exceptioned -= new EventHandler<DataEventArgs<String, Exception>>(OnExceptioned);
                    client.DataReceived -= new EventHandler<DataEventArgs<String, Message>>(OnDataReceived);
                    client.Close();
                    client = null;
                }
            }
        }

        /// <summary>
        /// Tears down any previous transport before building a new one; the session id arrives
        /// through the callback.
        /// </summary>
        public void Connect()
        {
            if (!IsDispose)
            {
                Dispose();
                Init();
                // Set before connecting so that the first batch of quotes raises ConnectInited.
                Initing = true;
                client.Connect(IP, Port, null, "1000", null, (s, e) => { SessionId = e.Data1; }, null);
            }
        }

        #region 倒计时
        private System.Timers.Timer connectTimer;
        private event EventHandler<DataEventArgs<int>> connectTimeHandler;
        private void DisposeTimer()
        {
            if (connectTimer != null)
            {
                connectTimeHandler = null;
                connectTimer.Stop();
                connectTimer.Dispose();
                connectTimer = null;
            }
        }
        /// <summary>
        /// Starts a countdown of TimerWaiting ticks one second apart, reports each remaining value,
        /// and reconnects once it passes zero.
        /// </summary>
        private void InitConnectTimer()
        {
            if (!IsDispose)
            {
                DisposeTimer();
                connectTimer = new System.Timers.Timer(intervalTime);
                connectTimer.AutoReset = true;
                // A snapshot of the subscribers; handlers added later are not called for this
                // countdown.
                connectTimeHandler = TimeToReConnect;
                timerWaiting = TimerWaiting;
                connectTimer.Elapsed += (s, e) =>
                {
                    int remaining = timerWaiting--;
                    if (connectTimeHandler != null)
                    {
                        // Example with TimerWaiting 5: reports 5, 4, 3, 2, 1, 0, then reconnects
                        // on the sixth tick.
                        connectTimeHandler(this, new DataEventArgs<int>(remaining));
                    }
                    if (timerWaiting == -1)
                    {
                        // Connect disposes this timer through Dispose, which stops the
                        // countdown.
                        Connect();
                    }
                };
                connectTimer.Start();
            }
        }
        #endregion

        #region 连接事件
        private void OnConnecting(object sender, JALRITIA.DataEventArgs<String> e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new DataEventArgs<QuotationState>(QuotationState.Connecting));
            }
        }

        private void OnConnected(object sender, JALRITIA.DataEventArgs<String> e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new DataEventArgs<QuotationState>(QuotationState.Connected));
            }
        }

        private void OnConnectFailed(object sender, JALRITIA.DataEventArgs<String> e)
        {
            InitConnectTimer();
            if (StateChanged != null)
            {
                StateChanged(this, new DataEventArgs<QuotationState>(QuotationState.ConnectFailed));
            }
        }

        private void OnConnectIniting(object sender, JALRITIA.DataEventArgs<String> e)
        {
            if (StateChanged != null)
            {
                StateChanged(this, new DataEventArgs<QuotationState>(QuotationState.ConnectIniting));
            }
        }

        /// <summary>
        /// The transport is ready, so the countdown is stopped and the login goes out on this
        /// session.
        /// </summary>
        private void OnConnectInited(object sender, DataEventArgs<String, byte[]> e)
        {
            DisposeTimer();
            client[SessionId].Send(QuotationLogin_1001.Request.Create(Level, UserId), null, null);
        }

        private void OnDisConnected(object sender, JALRITIA.DataEventArgs<String> e)
        {
            InitConnectTimer();
            if (StateChanged != null)
            {
                StateChanged(this, new DataEventArgs<QuotationState>(QuotationState.DisConnected));
            }
        }

        /// <summary>
        /// After an exception the transport is closed and dropped, and the countdown starts a
        /// reconnect.
        /// </summary>
        private void OnExceptioned(object sender, DataEventArgs<String, Exception> e)
        {
            if (Exception != null)
            {
                Exception(this, new DataEventArgs<Exception>(e.Data2));
            }
            client.Close();
            Dispose();
            InitConnectTimer();
        }

        private void OnDataReceived(object sender, DataEventArgs<String, Message> e)
        {
            // Header field "35" holds the message type; only 1006 quote pushes are handled.
            string messageType = e.Data2.Header.GetString("35");
            switch (messageType)
            {
                case "1006":
                    QuotationInfo[] quotationInfos = quotationInfoResponse.Parse(e.Data2);
                    AddQuotationInfos(quotationInfos);
                    break;
            }
        }
        #endregion

        private string Key(string exchangeId, string contractId)
        {
            return exchangeId + "\0" + contractId;
        }

        /// <summary>
        /// A quote with a current volume of 0 keeps the previous value for the same contract.
        /// </summary>
        private void AddQuotationInfos(QuotationInfo[] infos)
        {
            string key;
            QuotationInfo oldInfo;
            lock (this.infos)
            {
                foreach (QuotationInfo info in infos)
                {
                    key = Key(info.ExchangeId, info.ContractId);
                    if (info.Qtt == 0 && this.infos.TryGetValue(key, out oldInfo))
                    {
                        info.Qtt = oldInfo.Qtt;
                    }
                    this.infos[key] = info;
                }
            }
            AddQuotation(infos);
        }

        #region 读取线程
        private Thread thReceiveMessage;
        /// <summary>
        /// The reader thread runs at highest priority as a background thread, so it does not keep
        /// the process alive.
        /// </summary>
        private void InitReadThread()
        {
            DisposeReadThread();
            isDispose = false;
            thReceiveMessage = new Thread(Run)
            {
                IsBackground = true,
                Name = "QuotationReceiver",
                Priority = ThreadPriority.Highest,
            };
            thReceiveMessage.Start();
        }
        /// <summary>
        /// The stop flag is set and the event signalled so the thread leaves its wait, then Join
        /// waits for it to end.
        /// </summary>
        private void DisposeReadThread()
        {
            if (thReceiveMessage != null)
            {
                isDispose = true;
                mre.Set();
                thReceiveMessage.Join();
                thReceiveMessage.Abort();
                thReceiveMessage = null;
            }
        }

        private void AddQuotation(QuotationInfo[] infos)
        {
            lock (dicQuotations)
            {
                if (infos != null && infos.Length > 0)
                {
                    for (int i = 0; i < infos.Length; ++i)
                    {
                        dicQuotations[Key(infos[i].ExchangeId, infos[i].ContractId)] = infos[i];
                    }
                }
                // Wakes the reader even for an empty batch.
                mre.Set();
            }
        }

        // 定义事件处理的方法
        private event EventHandler<DataEventArgs<QuotationInfo>> QuotationChanged0;
        /// <summary>
        /// Delivers quotes in batches: wakes on a signal or after 1 s, takes and clears the pending
        /// set, then raises events outside the lock.
        /// </summary>
        private void Run()
        {
            while (!isDispose)
            {
                //等待此次接收。
                mre.WaitOne(intervalTime);

                //处理报价单
                List<QuotationInfo> list = null;
                lock (dicQuotations)
                {
                    list = new List<QuotationInfo>(dicQuotations.Values);
                    dicQuotations.Clear();

                    // Reset is done under the lock so a signal from a batch added during the swap
                    // is not lost.
                    mre.Reset();
                }

                if (list != null && list.Count > 0)
                {
                    if (Initing)
                    {
                        Initing = false;
                        if (StateChanged != null)
                        {
                            StateChanged(this, new DataEventArgs<QuotationState>(QuotationState.ConnectInited));
                        }
                    }
                    foreach (QuotationInfo info in list)
                    {
                        if (QuotationChanged0 != null)
                        {
                            QuotationChanged0(this, new DataEventArgs<QuotationInfo>(info));
                        }
                    }
                }
            }
        }
        #endregion

        public QuotationInfo this[string exchangeId, string contractId]
        {
            get
            {
                QuotationInfo info;
                lock (infos)
                {
                    infos.TryGetValue(Key(exchangeId, contractId), out info);
                }
                return info;
            }
        }

        /// <summary>
        /// A new subscriber first receives every cached quote, then joins for updates; holding the
        /// lock keeps a quote from being both replayed and missed.
        /// </summary>
        public event EventHandler<DataEventArgs<QuotationInfo>> QuotationChanged
        {
            add
            {
                lock (infos)
                {
                    foreach (QuotationInfo info in infos.Values)
                    {
                        value(this, new DataEventArgs<QuotationInfo>(info));
                    }
                    QuotationChanged0 += value;
                }
            }
            remove
            {
                QuotationChanged0 -= value;
            }
        }
    }

    /// <summary>
    /// 1001-行情登陆-请求
    /// 1002-回应
    /// 1005-加入撤销行情
    /// 1006-行情(服务端触发)
    /// 1011-交易所分组
    /// 1012-商品
    /// 1013-所内合约信息
    /// 1014-节假日
    /// </summary>
    static class QuotationLogin_1001
    {
        public const string MESSAGE_TYPE = "1001";

        /// <summary>
        /// 请求
        /// </summary>
        public static class Request
        {
            /// <summary>
            /// Field ids of the login request body.
            /// </summary>
            const string LEVEL = "1";
            const string USER_ID = "101";

            public static Message Create(int level, string userId)
            {
                var request = Packet.CreateRequestMessage(MESSAGE_TYPE);
                request.NewRow().SetInt(LEVEL, level).SetString(USER_ID, userId);
                return request;
            }
        }
    }
}
