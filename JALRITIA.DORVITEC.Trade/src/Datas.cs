using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JALRITIA.DORVITEC.Trade.Protocol;
using JALRITIA.DORVITEC.Trade.Data;
using System.Reflection;
using JALRITIA.Utils;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade
{
    public class Datas : JALRITIA.DORVITEC.Trade.Data.UserData, IDatas, JALRITIA.DORVITEC.Trade.Data.IUserData, BankData.Client, ISender
    {
        #region static
        /// <summary>
        /// md5
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static string MD5(string src)
        {
            return Utils.MD5.Code32(src);
        }
        #endregion static

        #region Client,parsers and timer
        private JALRITIA.Net.Client client;
        private Dictionary<MessageType, IPacketParser> parsers;
        private byte[] CommKeys;

        /// <summary>
        /// Static, so every instance shares one configuration.
        /// </summary>
        public static ITradeConfig TradeConfig { get; set; }

        public string SessionId { get; private set; }

        public event Action<BoxMessage> BoxMessaged;

        public event EventHandler<DataEventArgs<Exception>> Exception;

        public event EventHandler<DataEventArgs<int, long, bool>> FundInOutChecked;

        /// <summary>
        /// Maps a request sequence (header field 34) to the tick time its send completed. Entries
        /// are added in the public Send callback and removed when the matching response arrives.
        /// Every access is under lock (seqDic) because sends complete and receives arrive on
        /// different threads.
        /// </summary>
        Dictionary<long, long> seqDic = new Dictionary<long, long>();

        /// <summary>
        /// 移除时间记录,返回请求时间
        /// </summary>
        /// <param name="sequence"></param>
        /// <returns></returns>
        private long RemoveRequestTime(long sequence)
        {
            long rt;
            lock (seqDic)
            {
                if (seqDic.TryGetValue(sequence, out rt))
                {
                    seqDic.Remove(sequence);
                }
            }
            return rt;
        }

        #endregion Client,parsers and timer

        #region 构造函数
        public Datas(
            string ticket, 
            string userId, 
            string password, 
            long operatorId, 
            IPAddress ip, 
            int port, 
            Language language, 
            string version,
            IPAddress authIP,
            int authPort)
        {
            // The check-key configuration is loaded before any ticket request can be built.
            Protocol.TicketChecking_4.CheckKeyConfig.Load();
            ServerTime = DateTime.Now;
            TimerWaiting = 5;

            this.Ticket = ticket;
            this.UserId = userId;
            this.Password = password;
            this.OperatorId = operatorId;

            this.IP = ip;
            this.Port = port;

            this.Language = language;

            // The prefix is joined to the version and sent as ClientVersion when logging in to the
            // auth server.
            this.ClientVersion = "JALRITIA.Client.v" + version;

            this.AuthIP = authIP;
            this.AuthPort = authPort;

            // Each message type maps to exactly one parser that calls its handler. Messages of
            // types not listed here are logged and still forwarded to DataReceived. Some handlers
            // are shared: both market-state types use OnMarketState, and both position-style types
            // use OnPositionStyleExchange.
            this.parsers = new Dictionary<MessageType, IPacketParser>
            {
                { MessageType .ForceOut , new Protocol.ForceOut_8.Request ( OnForceOut )},
                { MessageType.CurrentTradeDay,new Protocol.CurrentTradeDay_69.Request(OnCurrentTradeDay)},
                { MessageType.GoodsInfo,new Protocol.GoodsInfo_70.Request(OnGoodsInfo)},
                { MessageType.AccountInfo,new Protocol.AccountInfo_55.Response(OnAccountInfo)},
                { MessageType.ContractInfo,new Protocol.ContractInfo_54.Response(OnConntractInfo)},
                { MessageType.CurrencyInfo,new Protocol.CurrencyInfo_51.Response(OnCurrencyInfo)},
                { MessageType.DealList,new Protocol.DealList_60.Response(OnDealList)},
                { MessageType.DepositChangeSeq,new Protocol.DepositChangeSeq_68.Response(OnDepositChangeSeq)},
                { MessageType.DepositRate,new Protocol.DepositRate_63.Response(OnDepositRate)},
                { MessageType.ExchangeInfo,new Protocol.ExchangeInfo_52.Response(OnExchangeInfo)},
                { MessageType.FeeRate,new Protocol.FeeRate_64.Response(OnFeeRate)},
                { MessageType.GroupTactics,new Protocol.GroupTactics_61.Response(OnGroupTactics)},
                { MessageType.MarketState,new Protocol.MarketStateChanged_861.Request(OnMarketState)},
                { MessageType.MarketStateChanged,new Protocol.MarketStateChanged_861.Request(OnMarketState)},
                { MessageType.MemberInfo ,new Protocol.MemberInfo_53.Response(OnMemberInfo)},
                { MessageType.OrderList,new Protocol.OrderList_59.Response(OnOrderList)},
                { MessageType.PositionSum,new Protocol.PositionSum_57.Response(OnPositionSum)},
                { MessageType.PositionDetail,new Protocol.PositionDetail_58.Response(OnPositionDetail)},
                { MessageType.PrivilegePolicy,new Protocol.PrivilegePolicy_62.Response(OnPrivilegePolicies)},
                { MessageType.ReceiptInfo,new Protocol.ReceiptInfo_56.Response(OnReceiptInfo)},
                { MessageType.ServerTime,new Protocol.ServerTime_91.Response(OnServerTime)},
                { MessageType.SysConfig,new Protocol.SysConfig_67.Response(OnSysConfig)},
                { MessageType.TicketChecking ,new Protocol.TicketChecking_4.Response(OnTicketChecking)},
                { MessageType.Order , new Protocol.Order_80.Response( OnOrderResponse )},
                { MessageType.DealBulletin , new Protocol.DealBulliten_953.Response (OnDealBulletin) },
                { MessageType.OtherDealBulletin , new Protocol.DealBulliten_953.Response(OnOtherDealBulletin)},
                { MessageType.CancelOrder , new Protocol.CancelOrder_81.Response(OnCancelOrderResponse)},
                { MessageType.CancelBulletin ,new Protocol.CancelBulletin_894.Response(OnCancelBulletin)},
                { MessageType.RiskCancelBulletin ,new Protocol.CancelBulletin_894.Response(OnForceCancelBulletin)},
                { MessageType.ExchangeBulletin , new Protocol.ExchangeBulletin_910.Request(OnExchangeBulletin)},
                { MessageType.AccountAdjust , new Protocol.AccountAdjust_532.Response(OnAccountAdjust)},
                { MessageType.ReceiptRegist , new Protocol.ReceiptRegist_858.Request(OnReceiptRegist)},
                { MessageType.ReceiptCancel , new Protocol.ReceiptCancel_860.Request(OnReceiptCancel)},
                { MessageType.ClearingMemberInReview , new Protocol.ClearingMemberInReview_540.Request(OnClearingMemberInReview)},
                { MessageType.ClearingMemberOutsApply , new Protocol.ClearingMemberOutsApply_541.Request(OnClearingMemberOutsApply)},
                { MessageType.ClearingMemberOutsReview , new Protocol.ClearingMemberOutsReview_542.Request(OnClearingMemberOutsReview)},
                { MessageType.MemberInsReview , new Protocol.MemberInsReview_544.Request(OnMemberInsReview)},
                { MessageType.MemberOutsReview , new Protocol.MemberOutsReview_546.Request(OnMemberOutsReview)},
                { MessageType.FundTransfer , new Protocol.FundTransfer_548.Request(OnFundTransfer)},
                { MessageType.FinancingAdd , new Protocol.FinancingAdd_640.Request(OnFinancingAdd)},
                { MessageType.FinancingBack , new Protocol.FinancingBack_642.Request(OnFinancingBack)},
                { MessageType.FundFrzOrUn , new Protocol.FundFrzOrUn_880.Request(OnFundFrzOrUn)},
                { MessageType.PositionFrzOrUn , new Protocol.PositionFrzOrUn_881.Request(OnPositionFrzOrUn)},
                { MessageType.ReceiptFrzOrUn , new Protocol.ReceiptFrzOrUn_882.Request(OnReceiptFrzOrUn)},
                { MessageType.DeliveryCancel , new Protocol.DeliveryStateChanged_874.Request(OnDeliveryCancel)},
                { MessageType.DeliveryStateChanged ,new Protocol.DeliveryStateChanged_874.Request(OnDeliveryStateChanged)},
                { MessageType.DeliveryOver , new Protocol.DeliveryStateChanged_874.Request(OnDeliveryOver)},
                { MessageType.DeliveryIllegal , new Protocol.DeliveryStateChanged_874.Request(OnDeliveryIllegal)},
                { MessageType.DeliveryAhead , new Protocol.DeliveryAhead_888.Request(OnDeliveryAhead)},
                { MessageType.PositionStyleExchange , new Protocol.PositionStyleExchangeBack_864.Request (OnPositionStyleExchange)},
                { MessageType.PositionStyleExchangeBack , new Protocol.PositionStyleExchangeBack_864.Request (OnPositionStyleExchange)},
                { MessageType.OtherOrder ,new Protocol.OrderList_59.Response(OnOtherOrder)},
                { MessageType.AdjustAllotQuery , new Protocol.AdjustAllotQuery_126.Response(OnAdjustAllotQueryResponse)},
                { MessageType.AdjustAllot , new Protocol.AdjustAllot_127.Response (OnAdjustAllotResponse)},
                { MessageType.AllotPlanSave , new Protocol.AllotPlanSave_128.Response (OnAllotPlanSaveResponse)},
                { MessageType.AllotPlanDelete , new Protocol.AllotPlanDelete_129.Response (OnAllotPlanDeleteResponse)},
                { MessageType.FinancingAdd_1265 , new Protocol.FinancingAdd_1218.Request(OnFinancingAdd_1265)},
                { MessageType.FinancingBack_1266 , new Protocol.FinancingBack_1266.Request (OnFinancingBack_1266)},
                { MessageType.FinancingAllotQuery , new Protocol.FinancingAllotQuery_161.Response(OnFinancingAllotQueryResponse)},
                { MessageType.FinancingAllot , new Protocol.FinancingAllot_162.Response(OnFinancingAllotResponse)},
                { MessageType.BulletinQuery , new Protocol.BulletinQuery_416.Response(OnBulletinQueryResponse)},                
            };
        }
        #endregion

        #region Client log
        /// <summary>
        /// Splits one request/response round trip into an uplink and a downlink delay, using the
        /// two gateway stamps to remove the gateway's own processing time and the clock offset
        /// between the two machines. All values are in .NET ticks. Example: hostup 1000, gateup
        /// 1300, gatedown 1500, hostdown 1700 gives delay 700 - 200 = 500, gap 300 - 200 = 100, up
        /// 300 - 50 = 250 and down 200 + 50 = 250.
        /// </summary>
        private NetDelay DelayCount(long requestTime, Message message)
        {
            //消息到达c#程序的时间
            var end = DateTime.Now;

            //本机发送消息的时间
            var hostup = requestTime;
            //网关发送消息的时间
            var gateup = ToolUtils.JavaMillisecondToCShapTicks(((FieldMap)message.Header).GetLong("122"));
            //网关发送消息的时间
            var gatedown = ToolUtils.JavaMillisecondToCShapTicks(((FieldMap)message.Header).GetLong("52"));
            //程序接收到消息的时间
            var hostdown = end.Ticks;

            //总时延
            var delay = hostdown - hostup - (gatedown - gateup);
            //节点1与节点2之间的消息数据包来回的总的时间差
            var gap = (gateup - hostup - (hostdown - gatedown));

            //计算上行绝对时间
            var up = Convert.ToInt64(gateup - hostup - gap / 2.0);
            //计算下行绝对时间
            var down = Convert.ToInt64(hostdown - gatedown + gap / 2.0);

            // A negative downlink means the symmetric split failed. Both legs are rescaled by
            // their share of up + down so that together they add up to delay.
            if (down < 0)
            {
                var total = up + down;
                up = Convert.ToInt64(1.0 * up / total * delay);
                down = Convert.ToInt64(1.0 * down / total * delay);
            }
            // -1 is kept for "no measurement" (see OnDisConnected), so a computed -1 is shown as 0
            // instead.
            if (up == -1) { up = 0; }
            if (down == -1) { down = 0; }

            // Rounding can leave up + down a few ticks away from delay. The remainder goes to the
            // uplink, so afterwards up + down == delay holds exactly.
            up += (delay - up - down);

            GatewayUpdelay = up;
            GatewayDowndelay = down;
            GatewayDelay = delay;

            // Arguments in order: arrival time, gateway holding time, up, down, total wire delay,
            // local round trip.
            return new NetDelay(end, gatedown - gateup, GatewayUpdelay, GatewayDowndelay, GatewayDelay, hostdown - hostup);
        }

        public long GatewayUpdelay { get; private set; }

        public long GatewayDowndelay { get; private set; }

        public long GatewayDelay { get; private set; }

        /// <summary>
        /// A network error drops the client and starts the reconnect countdown. No Exception event
        /// is raised here.
        /// </summary>
        private void NetExceptioned(object sender, DataEventArgs<string, Exception> e)
        {
            logger.Error("EXCEPTION{0}, {1}", e.Data2.Message, e.Data2.StackTrace);
            client.Close();
            Dispose();

            InitConnectTimer();
        }
        /// <summary>
        /// Disposes the client without starting a reconnect. Exception is raised only when the
        /// error belongs to the current session. Errors from other sessions are only logged.
        /// </summary>
        private void OnExceptioned(object sender, DataEventArgs<string, Exception> e)
        {
            Dispose();

            logger.Error("-EXCEPTION{0}, {1}", e.Data2.Message, e.Data2.StackTrace);

            if (e.Data1.Equals(SessionId))
            {
                if (this.Exception != null)
                {
                    this.Exception(this, new DataEventArgs<Exception>(e.Data2));
                }
            }
            else
                logger.Warn("-ERROR session message in...");
        }

        /// <summary>
        /// The countdown starts before the session check, so a reconnect is scheduled whichever
        /// session dropped. The delays are set back to -1, which means "not measured".
        /// </summary>
        private void OnDisConnected(object sender, JALRITIA.DataEventArgs<string> e)
        {
            InitConnectTimer();

            if (e.Data.Equals(SessionId))
            {
                GatewayUpdelay = -1;
                GatewayDowndelay = -1;
                GatewayDelay = -1;

                this.BoxMessaged(BoxMessage.DisConnected);
            }
            else
                OnExceptioned(this, new DataEventArgs<string, Exception>(e.Data, new Exception()));
        }

        private void OnConnectFailed(object sender, JALRITIA.DataEventArgs<string> e)
        {
            InitConnectTimer();

            if (e.Data.Equals(SessionId))
            {
                this.BoxMessaged(BoxMessage.ConnectFailed);
            }
            else
                OnExceptioned(this, new DataEventArgs<string, Exception>(e.Data, new Exception()));
        }
        /// <summary>
        /// A finished handshake stops any pending countdown, keeps the key bytes from the handshake
        /// and starts the ticket check.
        /// </summary>
        private void OnConnectInited(object sender, DataEventArgs<string, byte[]> e)
        {
            DisposeTimer();

            if (e.Data1.Equals(SessionId))
            {
                CommKeys = e.Data2;
                this.BoxMessaged(BoxMessage.ConnectInited);

                BeginInit();
            }
            else
                OnExceptioned(this, new DataEventArgs<string, Exception>(e.Data1, new Exception()));
        }

        private void OnConnectIniting(object sender, JALRITIA.DataEventArgs<string> e)
        {
            if (e.Data.Equals(SessionId))
            {
                this.BoxMessaged(BoxMessage.ConnectIniting);
            }
            else
                OnExceptioned(this, new DataEventArgs<string, Exception>(e.Data, new Exception()));
        }

        private void OnConnected(object sender, JALRITIA.DataEventArgs<string> e)
        {
            if (e.Data.Equals(SessionId))
            {
                this.BoxMessaged(BoxMessage.Connected);
            }
            else
                OnExceptioned(this, new DataEventArgs<string, Exception>(e.Data, new Exception()));
        }

        private void OnConnecting(object sender, JALRITIA.DataEventArgs<string> e)
        {
            if (e.Data.Equals(SessionId))
            {
                this.BoxMessaged(BoxMessage.Connecting);
            }
            else
                OnExceptioned(this, new DataEventArgs<string, Exception>(e.Data, new Exception()));

        }
        #endregion Client event

        #region Connect Timer
        public int TimerWaiting { get; private set; }

        private int timerWaiting;

        public event EventHandler<DataEventArgs<int>> TimeToReConnect;

        private EventHandler<DataEventArgs<int>> connectTimeHandler;
        private System.Timers.Timer connectTimer;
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
        /// Starts the reconnect countdown. Every second, TimeToReConnect is raised with the seconds
        /// left, counting TimerWaiting, TimerWaiting-1, and so on down to 0. After the 0 tick,
        /// Connect runs on every elapse until a connection succeeds and OnConnectInited stops the
        /// timer. Nothing happens after Close, because IsDispose is then true.
        /// </summary>
        private void InitConnectTimer()
        {
            if (!IsDispose)
            {
                // Any earlier timer is stopped first, so that two countdowns never run at once.
                DisposeTimer();
                connectTimer = new System.Timers.Timer(1000) { AutoReset = true };
                // The subscriber list is copied when the timer starts. Handlers added during a
                // countdown are therefore not called until the next one, and with no subscriber
                // the timer ticks but never reconnects.
                connectTimeHandler = this.TimeToReConnect;
                timerWaiting = TimerWaiting;
                connectTimer.Elapsed += (s, e) =>
                {
                    if (connectTimeHandler != null)
                    {
                        connectTimeHandler(this, new DataEventArgs<int>(timerWaiting--));
                        // Example with TimerWaiting 5: the handlers receive 5, 4, 3, 2, 1, 0. The
                        // counter is then -1 and Connect is called.
                        if (timerWaiting <= -1)
                        {
                            Connect();
                        }
                    }
                };
                connectTimer.Start();
            }
        }
        #endregion

        #region 连接,发送数据
        public bool IsDispose { get; private set; }

        /// <summary>
        /// Sets IsDispose before disposing, so the timer and Connect will not reopen the
        /// connection.
        /// </summary>
        public void Close()
        {
            this.IsDispose = true;
            Dispose();
        }

        /// <summary>
        /// Stops the reconnect timer and takes the client down. Unlike Close it does not set
        /// IsDispose, so a later InitConnectTimer or Connect can still reconnect.
        /// </summary>
        private void Dispose()
        {
            DisposeTimer();

            // Guards against a receive thread and a timer thread both disposing the same client.
            lock (this)
            {
                if (this.client != null)
                {
                    // Every handler added in InitClient must be removed here as well. Otherwise
                    // events from the closed socket would still reach this instance.
                    this.client.Connecting -= new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnecting);
                    this.client.Connected -= new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnected);
                    this.client.ConnectFailed -= new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnectFailed);
                    this.client.ConnectIniting -= new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnectIniting);
                    this.client.ConnectInited -= new EventHandler<DataEventArgs<string, byte[]>>(OnConnectInited);
                    this.client.DisConnected -= new EventHandler<JALRITIA.DataEventArgs<string>>(OnDisConnected);
                    this.client.Exceptioned -= new EventHandler<DataEventArgs<string, Exception>>(NetExceptioned);
                    this.client.DataReceived -= new EventHandler<DataEventArgs<string, Message>>(OnDataReceived);
                    this.client.PacketParsing -= new EventHandler<DataEventArgs<string, int, int>>(OnPacketParsing);

                    this.client.Close();
                    this.client = null;
                }
            }
        }
        private void InitClient()
        {
            this.client = new Net.Client
            {
                AutoConnect = false
            };
            // Turns on TCP keep-alive with both intervals at 120000, as in InitClient's call.
            this.client.SetKeeyAlive(true, 120000, 120000);

            this.client.Connecting += new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnecting);
            this.client.Connected += new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnected);
            this.client.ConnectFailed += new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnectFailed);
            this.client.ConnectIniting += new EventHandler<JALRITIA.DataEventArgs<string>>(OnConnectIniting);
            this.client.ConnectInited += new EventHandler<DataEventArgs<string, byte[]>>(OnConnectInited);
            this.client.DisConnected += new EventHandler<JALRITIA.DataEventArgs<string>>(OnDisConnected);
            this.client.Exceptioned += new EventHandler<DataEventArgs<string, Exception>>(NetExceptioned);
            this.client.DataReceived += new EventHandler<DataEventArgs<string, Message>>(OnDataReceived);
            this.client.PacketParsing += new EventHandler<DataEventArgs<string, int, int>>(OnPacketParsing);
        }

        /// <summary>
        /// Always builds a new client. Dispose runs first so that the old client's handlers are
        /// detached before new ones are attached. The session id is taken from the connect
        /// callback, and every client event is compared against it.
        /// </summary>
        public void Connect()
        {
            if (!IsDispose)
            {
                Dispose();
                InitClient();
                this.client.Connect(this.IP, this.Port, null, 1.ToString(), string.Empty, (s, e) =>
                {
                    this.SessionId = e.Data1;
                    (s as SocketStandard).Sequence = new Sequene();
                }, null);
            }
        }

        /// <summary>
        /// Handles one incoming message in three steps. First, for responses, it measures the delay
        /// from the recorded send time. Next it passes the message to the parser registered for its
        /// type. Last it forwards the raw message to DataReceived on a thread-pool thread. Any
        /// exception is reported through OnExceptioned, which also disposes the client.
        /// </summary>
        private void OnDataReceived(object sender, DataEventArgs<string, Message> e)
        {
            try
            {
                var mt = PacketUtils.MessageType(e.Data2);

                NetDelay nd = null;

                // Only responses carry a sequence that matches a request from seqDic, so pushed
                // requests reach their dealer with a null NetDelay.
                if (!Packet.IsRequest(e.Data2))
                {
                    var seq = ((FieldMap)e.Data2.Header).GetLong("34");
                    var seqtime = RemoveRequestTime(seq);
                    nd = DelayCount(seqtime, e.Data2);
                }
                if (parsers.TryGetValue(mt, out var parser))
                {
                    var rt = parser.Parse(e.Data2);
                    logger.Debug("Data Received: {0}", e.Data2.ToString());
                    parser.Dealer(e.Data1, rt, nd);
                }
                else
                {
                    logger.Warn("NO Parser******************{0}", e.Data2.ToString());
                }

                if (DataReceived != null)
                {
                    e.Data2.ParseBody();
                    // A message of type 109 whose field 749 is 0 clears the member's has-password
                    // flag before DataReceived subscribers see it.
                    if (((FieldMap)e.Data2.Header).GetString("35").Equals("109") && ((FieldMap)e.Data2.Header).GetLong(Packet.RESPONSE_CODE) == 0 && this.MemberInfo != null)
                    {
                        this.MemberInfo.UpdateHasPassword(false);
                    }
                    Action<DataEventArgs<string, Message>> m = (args) =>
                    {
                        DataReceived(this, args);
                    };
                    // BeginInvoke keeps slow DataReceived subscribers from blocking the receive
                    // thread. Their exceptions are not caught by the try around this call.
                    m.BeginInvoke(e, null, null);
                }
            }
            catch (Exception t)
            {
                OnExceptioned(sender, new DataEventArgs<string, Exception>(e.Data1, t));
            }
        }

        #endregion 连接

        #region 报文
        public event EventHandler<DataEventArgs<DataParsingParams>> DataParsing;

        private void OnPacketParsing(object sender, DataEventArgs<string, int, int> e)
        {
            if (this.DataParsing != null)
            {
                this.DataParsing(this, new DataEventArgs<DataParsingParams>(new DataParsingParams { DataLength = e.Data2, LengthReceived = e.Data3 }));
            }
        }

        /// <summary>
        /// 没有指定seqeunce,SessionId=null
        /// 指定了BeforePack的message对象需要发送数据时重新计算datalength
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="message"></param>
        /// <param name="beforePack"></param>
        /// <param name="callback"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        private bool Send(string sessionId, Message message, BeforePack beforePack, AsyncCallback callback, object state)
        {
            if (client == null)
                return false;
            var session = client[sessionId];
            if (session == null) { return false; }


            logger.Debug("Data Send: {0}", message.ToString());
            return session.Send(message, beforePack, callback, state);
        }

        /// <summary>
        /// Wraps the caller's callback in a state array: [0] whether the message is a request, [1]
        /// the caller's callback, [2] the caller's state. When the send completes, the send time is
        /// recorded for requests only, and then the caller's callback runs with its own state.
        /// </summary>
        public bool Send(
            Message message,
            BeforePack beforePack,
            AsyncCallback callback,
            object state)
        {
            return Send(SessionId, message, beforePack, (ia) =>
            {
                if (ia is SocketStandard.AsyncResult ar)
                {
                    var ss = ia.AsyncState as object[];
                    if ((bool)ss[0])
                    {
                        lock (seqDic)
                        {
                            // Keyed by the sequence stamped into the header during packing, which
                            // is the same field OnDataReceived reads from the response.
                            seqDic[((FieldMap)ar.Message.Header).GetLong("34")] = DateTime.Now.Ticks;
                        }
                    }
                    if (ss[1] != null)
                    {
                        callback(new SocketStandard.AsyncResult(ia, ss[2], ar.Message));
                    }
                }
            }, new object[] { Packet.IsRequest(message), callback, state });
        }


        /// <summary>
        /// Clear drops the data from any earlier session before the ticket check, because the
        /// replies that follow rebuild it.
        /// </summary>
        private void BeginInit()
        {
            Clear();
            this.Send(Protocol.TicketChecking_4.Request.Create(OperatorId, Ticket), null, null, null);
        }

        /// <summary>
        /// Code 11001 ends the session for good (IsDispose blocks reconnecting). Any other failure
        /// closes the socket and fetches a new ticket from the auth server, so the next automatic
        /// reconnect checks with the new ticket.
        /// </summary>
        private void OnTicketChecking(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (result.IsSuccess)
            {
                var trp = result.Result as TicketCheckingResponse;
            }
            else if (result.ResponseCode == 11001)
            {
                IsDispose = true;
                client.Close();
                BoxMessaged(BoxMessage.IllegalForceOut);
            }
            else
            {
                client.Close();
                this.BoxMessaged(BoxMessage.CheckTicketFail);

                // The new ticket is stored only if login succeeds. Failures are ignored, so the
                // next check uses the old ticket.
                ClientForAuthenticate.Login(AuthIP, AuthPort, UserId, Password, this.Language.Locale, ClientVersion,
                    (o) => { }, (res) =>
                    {
                        if (res.IsSuccess)
                            Ticket = res.Result.Ticket;
                    });
            }
        }

        private void OnCurrentTradeDay(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitCurrentTradeDay(result.Result as Dictionary<string, string>);
        }
        private void OnGoodsInfo(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitGoodsInfo(result.Result as JALRITIA.DORVITEC.Trade.Data.GoodsInfo[]);
        }


        private void OnMemberInfo(string sessionid, IPacketResult result, NetDelay delay)
        {
            this.InitMemberInfo(result.Result as MemberInfo);
        }

        private void OnCurrencyInfo(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitCurrencyInfo(result.Result as CurrencyInfo[]);
        }

        private void OnExchangeInfo(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitExchangeInfo(result.Result as ExchangeInfo[]);
        }

        private void OnConntractInfo(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitContractInfo(result.Result as ContractInfo[]);
        }

        private void OnAccountInfo(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitAccountInfo(result.Result as AccountInfo[]);
        }

        private void OnGroupTactics(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddGroupTactics(result.Result as GroupTactics[]);
        }

        private void OnPrivilegePolicies(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddPrivilegePolicy(result.Result as PrivilegePolicy[]);
        }

        private void OnDepositRate(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddDepositRate(result.Result as Dictionary<long, Dictionary<int, DepositRate>>);
        }

        private void OnFeeRate(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddFeeRates(result.Result as Dictionary<long, Dictionary<ItemId, FeeRate>>);
        }

        private void OnMarketState(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddMarketState(result.Result as MarketState[]);
        }

        private void OnSysConfig(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddSysConfig(result.Result as Dictionary<string, string>);
        }

        private void OnDepositChangeSeq(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddDepositChangeSeq(result.Result as DepositChangeSeq[]);
        }

        private void OnReceiptInfo(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.AddReceiptInfo(result.Result as ReceiptInfo[]);
        }

        private void OnPositionSum(string sessionId, IPacketResult result, NetDelay delay)
        {
            var ps = result.Result as PositionSum[];

            this.InitPosition(ps);
        }

        private void OnPositionDetail(string sessionId, IPacketResult result, NetDelay delay)
        {
            this.InitPositionDetail(result.Result as PositionDetail[]);
        }

        private void OnOrderList(string sessionid, IPacketResult result, NetDelay delay)
        {
            this.InitOrderInfo(result.Result as OrderInfo[]);
        }

        private void OnDealList(string sessionid, IPacketResult result, NetDelay delay)
        {
            this.InitDealInfo(result.Result as DealInfo[]);
        }

        public event EventHandler<DataEventArgs<DateTime>> ServerTimeSync;

        /// <summary>
        /// Only a successful response is used. The server stamp is moved forward by the measured
        /// downlink delay, to estimate server time when the reply arrived.
        /// </summary>
        private void OnServerTime(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (!result.IsRequest && result.IsSuccess)
            {
                var t = result.Result as long?;
                if (t != null)
                {
                    ServerTime = new DateTime(t.Value + delay.Down);
                    if (this.ServerTimeSync != null)
                    {
                        this.ServerTimeSync(this, new DataEventArgs<DateTime>(new DateTime(t.Value + delay.Down)));
                    }
                }
            }
        }


        public void SyncServerTime()
        {
            this.Send(Protocol.ServerTime_91.Request.Create(OperatorId), null, (AsyncCallback)null, (object)null);
        }

        /// <summary>
        /// Both force-out kinds call Close, so no automatic reconnect follows. Other values are
        /// ignored.
        /// </summary>
        private void OnForceOut(string sessionId, IPacketResult result, NetDelay delay)
        {
            switch ((ForceOutType)result.Result)
            {
                case ForceOutType.ForceOut:
                    Close();
                    BoxMessaged(BoxMessage.ForceOut);
                    break;
                case ForceOutType.LoginOther:
                    Close();
                    BoxMessaged(BoxMessage.OtherLoginToOut);
                    break;
            }
        }

        public void ChangePassword(string oldPassword, string newPassword, Action<BoxMessage> callback)
        {
            ClientForAuthenticate.ChangePassword(AuthIP, AuthPort, Ticket, OperatorId, oldPassword, newPassword, callback);
        }

        /// <summary>
        /// Builds an order that carries the contract's current deposit and fee rates for the chosen
        /// side. Opening uses the open fee. A close of type CloseToday uses the close-today fee.
        /// Every other case uses the ordinary close fee.
        /// </summary>
        public OrderInfo CreateOrderRequest(ContractInfo contract, string clientId, bool buyDirection, OffsetFlag offsetFlag, OrderType orderType, bool depositWay, long orderPrice, long orderQtt)
        {
            var dr = contract.DepositRate;
            FeeRate fr;
            if (offsetFlag == OffsetFlag.Open)
            {
                fr = contract[ItemId.OpenPoundage];
            }
            else if (offsetFlag == OffsetFlag.Close && orderType == OrderType.CloseToday)
            {
                fr = contract[ItemId.CloseTodayPoundage];
            }
            else
            {
                fr = contract[ItemId.ClosePoundage];
            }
            return new OrderInfo(
                contract.ExchangeId,
                contract.ContractId,
                clientId,
                buyDirection,
                offsetFlag,
                orderType,
                depositWay,
                orderPrice,
                orderQtt,
                contract.TaxRate,
                OperatorId,
                buyDirection ? dr.Buy : dr.Sell,
                buyDirection ? dr.BuyRatio : dr.SellRatio,
                dr.Type,
                buyDirection ? fr.Buy : fr.Sell,
                buyDirection ? fr.BuyRatio : fr.SellRatio);
        }

        public int Order(OrderInfo info, AsyncCallback callback, object state)
        {
            // The single-order form returns the code of its only element.
            return Order(callback, state, info)[0];
        }

        /// <summary>
        /// Sends several orders in one message. Inside BeforePack each order gets the sequence plus
        /// its index as a suffix. Any order that AddOrdering rejects (non-zero code) is removed
        /// from the message, and the message is sent only if at least one order is left. rt[i]
        /// holds each order's code, 0 meaning accepted locally.
        /// </summary>
        public int[] Order(AsyncCallback callback, object state, params OrderInfo[] infos)
        {
            int[] rt = new int[infos.Length];
            Send(
                Protocol.Order_80.Request.Create(infos),
                (seq, message) =>
                {
                    int count = 0;
                    for (int i = 0; i < infos.Length; i++)
                    {
                        infos[i].Seqeunce = seq + i.ToString();
                        if ((rt[i] = AddOrdering(false, infos[i])) != 0)
                        {
                            // RemoveAt(i) uses the original index, so this depends on how the
                            // message removes entries.
                            message.RemoveAt(i);
                            count++;
                        }
                    }
                    return count != infos.Length;
                }, callback, state);
            return rt;
        }

        private void OnOrderResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            var ors = result.Result as OrderResponse[];

            this.AddOrderResponse(ors);
        }

        private void OnDealBulletin(string sessionId, IPacketResult result, NetDelay delay)
        {
            var dis = result.Result as JALRITIA.DORVITEC.Trade.Data.DealInfoBulletin[];

            OnDealBulletin(true, dis);
        }

        private void OnOtherDealBulletin(string sessionId, IPacketResult result, NetDelay delay)
        {
            var dis = result.Result as JALRITIA.DORVITEC.Trade.Data.DealInfoBulletin[];

            OnDealBulletin(false, dis);
        }

        /// <summary>
        /// The first three characters of clientId go into the request as one part and the rest as
        /// another, so clientId must be at least three characters long or Substring throws.
        /// OrderCanceling runs from BeforePack, that is only once the cancel is actually packed for
        /// sending.
        /// </summary>
        public bool CancelOrder(string clientId, AsyncCallback callback, object state, params string[] cancelOrderIds)
        {
            var request = new JALRITIA.DORVITEC.Trade.Data.CancelOrderRequest(clientId.Substring(0, 3), clientId.Substring(3), clientId, OperatorId);
            request.AddAll(cancelOrderIds);

            if (Send(Protocol.CancelOrder_81.Request.Create(request), (seq, message) =>
            {
                OrderCanceling(request);
                return true;
            }, callback, state))
            {
                return true;
            }
            return false;
        }
        private void OnCancelOrderResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            var cor = result.Result as JALRITIA.DORVITEC.Trade.Data.CancelOrderResponse[];
            OrderItems.OnCancelResponse(cor);
        }

        private void OnCancelBulletin(string sessionId, IPacketResult result, NetDelay delay)
        {
            var cb = result.Result as CancelBulletin[];
            OnCancelBulletin(false, cb);
        }

        private void OnForceCancelBulletin(string sessionId, IPacketResult result, NetDelay delay)
        {
            var cb = result.Result as CancelBulletin[];
            OnCancelBulletin(true, cb);
        }

        public event EventHandler<DataEventArgs<ExchangeBulletin>> ExchangeBulletined;

        private void OnExchangeBulletin(string sessionId, IPacketResult result, NetDelay delay)
        {
            var ebs = result.Result as ExchangeBulletin[];
            foreach (var e in ebs)
            {
                if (ExchangeBulletined != null)
                {
                    ExchangeBulletined(this, new DataEventArgs<ExchangeBulletin>(e));
                }
            }
        }

        private void OnAccountAdjust(string sessionId, IPacketResult result, NetDelay delay)
        {
            var aas = result.Result as JALRITIA.DORVITEC.Trade.Data.AccountAdjust[];

            this.AccountItems.OnAdjust(aas);
        }

        private void OnReceiptRegist(string sessionId, IPacketResult result, NetDelay delay)
        {
            var rr = result.Result as JALRITIA.DORVITEC.Trade.Data.ReceiptRegist[];

            this.ReceiptItems.OnRegist(rr);
        }

        private void OnReceiptCancel(string sessionId, IPacketResult result, NetDelay delay)
        {
            var rr = result.Result as JALRITIA.DORVITEC.Trade.Data.ReceiptCancel[];
            this.ReceiptItems.OnCancel(rr);
        }

        private void OnClearingMemberInReview(string sessionId, IPacketResult result, NetDelay delay)
        {
            var arrs = result.Result as JALRITIA.DORVITEC.Trade.Data.ClearingMemberInReview[];
            foreach (var arr in arrs)
            {
                if (arr.IsSuccess)
                {
                    this.AccountItems.OnInsReview(arr.MemberId, arr.CurId, arr.Fund);
                }
                // Only bank transfers (BankId > 0) whose amount was logged by OnFundInOut are
                // reported, and the first logged entry with that amount is removed. Two pending
                // transfers of the same amount are matched in the order they finish.
                if (this.FundInOutChecked != null && arr.BankId > 0 && FundInLog.Contains(arr.Fund))
                {
                    FundInLog.Remove(arr.Fund);
                    FundInOutChecked(this, new DataEventArgs<int, long, bool>(1, arr.Fund, arr.IsSuccess));
                }
            }
        }

        private void OnClearingMemberOutsApply(string sessionId, IPacketResult result, NetDelay delay)
        {
            var arrs = result.Result as JALRITIA.DORVITEC.Trade.Data.ClearingMemberOutsApply[];

            foreach (var arr in arrs)
            {
                this.AccountItems.OnOutsApply(arr.CurId, arr.Fund);
            }
        }

        private void OnClearingMemberOutsReview(string sessionId, IPacketResult result, NetDelay delay)
        {
            var arrs = result.Result as JALRITIA.DORVITEC.Trade.Data.ClearingMemberOutsReview[];

            foreach (var arr in arrs)
            {
                switch (arr.Status)
                {
                    // These statuses end the withdrawal, so the amount held by the application is
                    // released. Other statuses leave it.
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.BrokerBack:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.CenterBack:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.Success:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.ClientCancel:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.Failed:
                        this.AccountItems.OnOutsChecked(arr.CurId, arr.Fund);
                        break;
                    default:
                        break;
                }
                // Reported as code 2 with success always true, whatever the status.
                if (this.FundInOutChecked != null && arr.BankId > 0)
                {
                    FundInOutChecked(this, new DataEventArgs<int, long, bool>(2, arr.Fund, true));
                }
            }
        }

        private void OnMemberInsReview(string sessionId, IPacketResult result, NetDelay delay)
        {
            var mirs = result.Result as JALRITIA.DORVITEC.Trade.Data.MemberInsReview[];

            foreach (var mir in mirs)
            {
                this.AccountItems.OnInsReview(mir.MemberId, mir.CurId, mir.Fund);
            }
        }

        private void OnMemberOutsReview(string sessionId, IPacketResult result, NetDelay delay)
        {
            var mors = result.Result as JALRITIA.DORVITEC.Trade.Data.MemberOutsReview[];

            foreach (var mor in mors)
            {
                switch (mor.Status)
                {
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.BrokerBack:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.CenterBack:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.Success:
                    case JALRITIA.DORVITEC.Trade.Data.MemberOutsStates.Failed:
                        this.AccountItems.OnOutsChecked(mor.CurId, mor.Fund);
                        break;
                    default:
                        break;
                }
            }
        }

        private void OnFundTransfer(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fts = result.Result as JALRITIA.DORVITEC.Trade.Data.FundTransfer[];

            foreach (var ft in fts)
            {
                this.AccountItems.OnFundTransfer(ft.CurId, ft.TransferIn, ft.TransferOut, ft.ItemId, ft.Amount);
            }
        }

        private void OnFinancingAdd(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fas = result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingAdd[];

            foreach (var fa in fas)
            {
                this.AccountItems.OnFinancing(fa.CurId, fa.Amount, fa.FeeCurId, fa.FeeMoney);
            }
        }
        private void OnFinancingAdd_1218(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fas = result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingInfo[];

            foreach (var fa in fas)
            {
                this.AccountItems.OnFinancing(fa.CurId, fa.Amount, null, 0);
            }
        }
        private void OnFinancingAdd_1265(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fas = result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingInfo[];

            foreach (var fa in fas)
            {
                this.AccountItems.OnFinancing(fa.CurId, fa.Amount, null, 0);
            }
        }

        private void OnFinancingBack(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fbs = result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingBack[];

            foreach (var fb in fbs)
            {
                // A repayment is applied as a negative financing amount.
                this.AccountItems.OnFinancing(fb.CurId, -fb.Amount, null, 0);
            }
        }
        private void OnFinancingBack_1219(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fbs = result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingInfo[];

            foreach (var fb in fbs)
            {
                this.AccountItems.OnFinancing(fb.CurId, -fb.Amount, null, 0);
            }
        }
        private void OnFinancingBack_1266(string sessionId, IPacketResult result, NetDelay delay)
        {
            var fbs = result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingInfo[];

            foreach (var fb in fbs)
            {
                this.AccountItems.OnFinancing(fb.CurId, -fb.Amount, null, 0);
            }
        }

        /// <summary>
        /// Totals the changes for each currency first, so each currency's account is updated once
        /// per message. Example: USD +100 and USD -40 become one OnFundFrzOrUn("USD", 60).
        /// </summary>
        private void OnFundFrzOrUn(string sessionId, IPacketResult result, NetDelay delay)
        {
            var ffs = result.Result as JALRITIA.DORVITEC.Trade.Data.FundFrzOrUn[];

            var curs = new Dictionary<string, long>();
            long fs;
            foreach (var ff in ffs)
            {
                fs = 0;
                curs.TryGetValue(ff.CurId, out fs);
                fs += ff.FundSum;
                curs[ff.CurId] = fs;
            }
            foreach (var cur in curs)
            {
                this.AccountItems.OnFundFrzOrUn(cur.Key, cur.Value);
            }
        }

        /// <summary>
        /// A freeze is applied as a negative change and an unfreeze as a positive one. The position
        /// key is ExchangeId followed by MemberId. The detail row is updated only when a detail
        /// sequence is given.
        /// </summary>
        private void OnPositionFrzOrUn(string sessionId, IPacketResult result, NetDelay delay)
        {
            var pfos = result.Result as JALRITIA.DORVITEC.Trade.Data.PositionFrzOrUn[];

            foreach (var pfo in pfos)
            {
                this.PositionItems.OnFrzOrUn(
                    pfo.ExchangeId + pfo.MemberId,
                    pfo.ExchangeId,
                    pfo.ContractId,
                    pfo.BuyDirection,
                    pfo.DepositWay,
                    pfo.IsTodayPosition,
                    pfo.IsFreeze ? -pfo.ChangeSum : pfo.ChangeSum);
                if (pfo.DetailSeq != null)
                {
                    this.PositionDetailItems.OnFrzOrUn(pfo.DetailSeq, pfo.BuyDirection, pfo.DepositWay, pfo.IsFreeze ? -pfo.ChangeSum : pfo.ChangeSum);
                }
            }
        }

        /// <summary>
        /// Totals per goods id with freezes negative. Example: freeze 10 and unfreeze 4 on one
        /// goods become -6.
        /// </summary>
        private void OnReceiptFrzOrUn(string sessionId, IPacketResult result, NetDelay delay)
        {
            var rfos = result.Result as JALRITIA.DORVITEC.Trade.Data.ReceiptFrzOrUn[];

            var gs = new Dictionary<string, long>();
            long s;
            foreach (var rfo in rfos)
            {
                s = 0;
                gs.TryGetValue(rfo.GoodsId, out s);
                s += rfo.IsFreeze ? -rfo.ChangeSum : rfo.ChangeSum;
                gs[rfo.GoodsId] = s;
            }
            foreach (var g in gs)
            {
                this.ReceiptItems.OnFrzOrUn(g.Key, g.Value);
            }
        }

        /// <summary>
        /// Marks every item as a rollback and then handles them like a normal state change, which
        /// reverses the signs there.
        /// </summary>
        private void OnDeliveryCancel(string sessionId, IPacketResult result, NetDelay delay)
        {
            var dss = result.Result as JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[];
            foreach (var ds in dss)
            {
                ds.IsRollBack = true;
            }
            OnDeliveryStateChagned(dss);
        }

        /// <summary>
        /// Rollback adds the matched quantities back and a normal item subtracts them. balanceQtt
        /// sums only the rows that OnDeliveryOver flags through b. Receipts use the opposite sign
        /// from OnDeliveryOver: positive for a normal item.
        /// </summary>
        private void OnDeliveryIllegal(string sessionId, IPacketResult result, NetDelay delay)
        {
            var dis = result.Result as JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[];
            foreach (var di in dis)
            {
                long matchQtt = 0;
                long balanceQtt = 0;
                foreach (var p in di.PositionLists)
                {
                    var m = di.IsRollBack ? p.MatchQtt : 0 - p.MatchQtt;
                    PositionDetailItems.OnDeliveryOver(p.DetailSeq, di.IsBuyDirection, di.IsBuyDirection, m, out bool b);
                    matchQtt += m;
                    if (b)
                    {
                        balanceQtt += m;
                    }
                }
                PositionItems.OnDeliveryOver(di.ClientId, di.ExchangeId, di.ContractId, di.IsBuyDirection, matchQtt, balanceQtt);

                //计算仓单实际平仓
                long qtt = 0;
                foreach (var cl in di.CargoLists)
                {
                    qtt += cl.MatchQtt;
                }
                qtt = di.IsRollBack ? 0 - qtt : qtt;
                if (qtt != 0)
                {
                    ReceiptItems.OnDeliveryIllegal(ContractItems[di.ExchangeId, di.ContractId].GoodsId, qtt);
                }

                AccountItems.OnDelivery(
                ExchangeItems[di.ExchangeId].CurId,
                di.IsBuyDirection,
                di.DeliveryMoney,
                di.AvlibMoney,
                di.Poundage,
                di.DoMoney,
                di.RealDoMoney,
                di.BackAndReUse,
                di.IllegalMoney,
                di.DeliveryBalance,
                di.Deposit,
                di.DepositReal);
            }
        }

        /// <summary>
        /// A normal item subtracts the matched position and receipt quantities, and a rollback adds
        /// them back. The account is updated with the message's own deposit figures.
        /// </summary>
        private void OnDeliveryOver(string sessionId, IPacketResult result, NetDelay delay)
        {
            var dos = result.Result as JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[];
            foreach (var di in dos)
            {
                long matchQtt = 0;
                long balanceQtt = 0;
                foreach (var p in di.PositionLists)
                {
                    var m = di.IsRollBack ? p.MatchQtt : 0 - p.MatchQtt;
                    PositionDetailItems.OnDeliveryOver(p.DetailSeq, di.IsBuyDirection, di.IsBuyDirection, m, out bool b);
                    matchQtt += m;
                    if (b)
                    {
                        balanceQtt += m;
                    }
                }
                PositionItems.OnDeliveryOver(di.ClientId, di.ExchangeId, di.ContractId, di.IsBuyDirection, matchQtt, balanceQtt);

                //计算仓单实际平仓
                long qtt = 0;
                foreach (var cl in di.CargoLists)
                {
                    qtt += cl.MatchQtt;
                }
                qtt = di.IsRollBack ? qtt : 0 - qtt;
                if (qtt != 0)
                {
                    ReceiptItems.OnDeliveryOver(ContractItems[di.ExchangeId, di.ContractId].GoodsId, qtt);
                }

                AccountItems.OnDelivery(
                ExchangeItems[di.ExchangeId].CurId,
                di.IsBuyDirection,
                di.DeliveryMoney,
                di.AvlibMoney,
                di.Poundage,
                di.DoMoney,
                di.RealDoMoney,
                di.BackAndReUse,
                di.IllegalMoney,
                di.DeliveryBalance,
                di.Deposit,
                di.DepositReal);
            }
        }

        private void OnDeliveryStateChanged(string sessionId, IPacketResult result, NetDelay delay)
        {
            var dss = result.Result as JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[];

            OnDeliveryStateChagned(dss);
        }

        /// <summary>
        /// For each item, sums the position changes row by row. Deposit, poundage and trade amount
        /// count only for rows with DepositWay set. The "Balance" totals take only the rows flagged
        /// m. On a normal item all money sums are negated, so they lower the position. A rollback
        /// keeps them positive.
        /// </summary>
        private void OnDeliveryStateChagned(JALRITIA.DORVITEC.Trade.Data.DeliveryStateChanged[] dss)
        {
            foreach (var ds in dss)
            {
                long qtt = 0;
                long balanceQtt = 0;
                long deposit = 0;
                long depositBalane = 0;
                long poundage = 0;
                long poundageBalance = 0;
                long balance = 0;
                long tradeAmount = 0;
                long tradeBalance = 0;
                long depositAmount = 0;
                foreach (var p in ds.PositionLists)
                {
                    var q = ds.IsRollBack ? p.MatchQtt : 0 - p.MatchQtt;
                    long d;
                    long b;
                    bool m;
                    var pd = PositionDetailItems.OnDeliveryStateChanged(ds.IsRollBack, ds.IsAhead, p.DetailSeq, ds.IsBuyDirection, ds.IsBuyDirection, q, out m, out d, out b);
                    // Floating profit is recalculated only when there is a quote for the contract.
                    // Otherwise the row adds 0 to balance.
                    var qi = QuotaionItems[pd.ExchangeId, pd.ContractId];
                    double bal = 0;
                    if (qi != null)
                    {
                        CountBalanceOnDeal(qi.BalancePrice, pd);
                        bal = pd.Balance - pd.LastBalance;
                        balance += (long)bal;
                    }
                    var tb = Math.Abs(q) * pd.OpenPrice;
                    if (!pd.DepositWay) { d = 0; b = 0; tb = 0; }
                    if (m)
                    {
                        balanceQtt += q;
                        depositBalane += d;
                        poundageBalance += b;
                        tradeBalance += (long)bal;
                        depositAmount += tb;
                    }
                    qtt += q;
                    deposit += d;
                    poundage += b;
                    tradeAmount += tb;
                }
                if (!ds.IsRollBack)
                {
                    deposit = 0 - deposit;
                    depositBalane = 0 - depositBalane;
                    poundage = 0 - poundage;
                    poundageBalance = 0 - poundageBalance;
                    tradeAmount = 0 - tradeAmount;
                    depositAmount = 0 - depositAmount;
                }
                PositionItems.OnDeliveryStateChanged(ds.IsRollBack, ds.IsAhead, ds.ClientId, ds.ExchangeId, ds.ContractId, ds.IsBuyDirection, qtt, balanceQtt, deposit, depositBalane, poundage, poundageBalance, balance, tradeBalance, tradeAmount, depositAmount);

                //计算仓单实际交割
                long cQtt = 0;
                foreach (var cl in ds.CargoLists)
                {
                    cQtt += cl.MatchQtt;
                }
                if (!ds.IsRollBack)
                {
                    cQtt = 0 - cQtt;
                }
                if (cQtt != 0)
                {
                    ReceiptItems.OnDeliveryStateChanged(ds.IsRollBack, ds.IsAhead, ContractItems[ds.ExchangeId, ds.ContractId].GoodsId, cQtt);
                }
                AccountItems.OnDelivery(
                    ExchangeItems[ds.ExchangeId].CurId,
                    ds.IsBuyDirection,
                    ds.DeliveryMoney,
                    ds.AvlibMoney,
                    ds.Poundage,
                    ds.DoMoney,
                    ds.RealDoMoney,
                    ds.BackAndReUse,
                    ds.IllegalMoney,
                    ds.DeliveryBalance,
                    deposit,
                    ds.DepositReal);
            }
            // Raises the balance-price refresh for the first item's contract only. An empty array
            // skips it.
            if (dss.Length > 0)
            {
                QuotaionItems_BalancePriceChanged(this, new DataEventArgs<QuotationInfo>(QuotaionItems[dss[0].ExchangeId, dss[0].ContractId]));
            }
        }

        /// <summary>
        /// Delivery application moves quantity out of the free position (0 - m) and freezes or, on
        /// rollback, releases receipts. Here the rollback sign is the reverse of the delivery
        /// handlers: rollback makes m negative.
        /// </summary>
        private void OnDeliveryAhead(string sessionId, IPacketResult result, NetDelay delay)
        {
            var das = result.Result as JALRITIA.DORVITEC.Trade.Data.DeliveryAhead[];

            foreach (var da in das)
            {
                long qtt = 0;
                long balanceQtt = 0;
                foreach (var p in da.PositionLists)
                {
                    var m = da.IsRollBack ? 0 - p.MatchQtt : p.MatchQtt;
                    PositionDetailItems.OnDeliveryApply(p.DetailSeq, da.IsBuyDirection, da.IsBuyDirection, 0 - m, out bool b);
                    if (b)
                    {
                        balanceQtt += m;
                    }
                    qtt += m;
                }
                PositionItems.OnDeliveryApply(da.ClientId, da.ExchangeId, da.ContractId, da.IsBuyDirection, 0 - qtt, 0 - balanceQtt);

                long q = 0;
                foreach (var dl in da.CargoLists)
                {
                    q += dl.MatchQtt;
                }

                if (q != 0)
                {
                    ReceiptItems.OnFrzDelivery(ContractItems[da.ExchangeId, da.ContractId].GoodsId, da.IsRollBack ? q : 0 - q);
                }
            }
        }

        /// <summary>
        /// Swaps a position between deposit form and receipt form. For each detail the moved
        /// quantity is taken off the original row, and a new row of the opposite DepositWay is
        /// added and revalued. The totals then update the position, the receipts (negative when
        /// moving to deposit form) and the account deposit.
        /// </summary>
        private void OnPositionStyleExchange(string sessionId, IPacketResult result, NetDelay delay)
        {
            var pses = result.Result as JALRITIA.DORVITEC.Trade.Data.PositionStyleExchange[];

            foreach (var pse in pses)
            {
                long qtt = 0;
                long deposit = 0;
                long depositBalance = 0;
                long poundage = 0;
                long poundageBalance = 0;
                long balance = 0;
                long tradeBalance = 0;
                foreach (var pd in pse.PositionDetailLists)
                {
                    var psd = this.PositionDetailItems.OnDepositReceiptExchange(pd.DetailSeq, !pse.IsToDepositPosition, pd.ReceiptQtt, out bool b, out long bd, out long bp);
                    deposit += bd;
                    poundage += bp;
                    var r = psd.OpenPrice * pd.ReceiptQtt;
                    balance += r;
                    if (b)
                    {
                        qtt += pd.ReceiptQtt;
                        depositBalance += bd;
                        poundageBalance += bp;
                        tradeBalance += r;
                    }

                    //对原始项和新增项进行计算
                    var psdr = new PositionDetail(
                        psd.DetailSeq,
                        psd.ClientId,
                        psd.ClearingClientId,
                        psd.ExchangeId,
                        psd.ContractId,
                        psd.BuyDirection,
                        !psd.DepositWay,
                        psd.OpenPrice,
                        psd.PositionPrice,
                        psd.DealQtt,
                        pd.ReceiptQtt,
                        psd.DepositRate,
                        psd.DepositRatio,
                        psd.Type,
                        psd.TodayPosition,
                        psd.DealTime,
                        0,
                        0,
                        0,
                        psd.ExchangeRate);
                    psdr = PositionDetailItems.OnDepositReceiptExchange(psdr);
                    var qi = QuotaionItems[psd.ExchangeId, psd.ContractId];
                    if (qi != null)
                    {
                        CountBalanceOnDeal(qi.BalancePrice, psd);
                        CountBalanceOnDeal(qi.BalancePrice, psdr);
                    }
                }
                PositionItems.OnDepositReceiptExchange(pse.ClientId, pse.ExchangeId, pse.ContractId, !pse.IsToDepositPosition, pse.Qtt, qtt, deposit, depositBalance, poundage, poundageBalance, balance, tradeBalance);
                ReceiptItems.OnDepositReceiptExchange(ContractItems[pse.ExchangeId, pse.ContractId].GoodsId, pse.IsToDepositPosition ? 0 - pse.Qtt : pse.Qtt);
                AccountItems.OnDepositReceiptExchange(ExchangeItems[pse.ExchangeId].CurId, pse.IsToDepositPosition ? 0 - deposit : deposit, pse.DepositReal);
            }
        }

        /// <summary>
        /// A pushed order with a cancel id is handled as a cancel response with code 0. CancelTime
        /// must then have a value, because .Value is read. Any other order is added as one coming
        /// from elsewhere.
        /// </summary>
        private void OnOtherOrder(string sessionId, IPacketResult result, NetDelay delay)
        {
            var ois = result.Result as OrderInfo[];
            foreach (var oi in ois)
            {
                if (oi.CancelOrderId != null)
                {
                    OrderItems.OnCancelResponse(new JALRITIA.DORVITEC.Trade.Data.CancelOrderResponse[] { new JALRITIA.DORVITEC.Trade.Data.CancelOrderResponse(oi.OrderId, oi.CancelOrderId, 0, oi.Remark, oi.DepositRate, oi.DepositRatio, oi.DepositType, oi.PoundageRate, oi.PoundageRatio, oi.OrderIp, oi.CancelTime.Value, oi.CancelIp) });
                }
                else
                {
                    this.AddOrdering(true, oi);
                }
            }
        }

        public event EventHandler<DataEventArgs<int, JALRITIA.DORVITEC.Trade.Data.AdjustAllotInfo[]>> EventAdjustAllotQueryResponse;

        public void AdjustAllotQuery(string exchangeId, string memerId, string curId, string @operator)
        {
            this.Send(Protocol.AdjustAllotQuery_126.Request.Create(exchangeId, memerId, curId, @operator));
        }
        private void OnAdjustAllotQueryResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (this.EventAdjustAllotQueryResponse != null)
            {
                this.EventAdjustAllotQueryResponse(this, new DataEventArgs<int, JALRITIA.DORVITEC.Trade.Data.AdjustAllotInfo[]>(result.ResponseCode, result.Result as JALRITIA.DORVITEC.Trade.Data.AdjustAllotInfo[]));
            }
        }

        public event EventHandler<DataEventArgs<int>> EventAdjustAllotResponse;

        /// <summary>
        /// 资金调整配平
        /// </summary>
        /// <param name="planInfo"></param>
        /// <param name="isSave"></param>
        /// <param name="exchangeId"></param>
        /// <param name="operator"></param>
        public void AdjustAllot(JALRITIA.DORVITEC.Trade.Data.AdjustAllotPlanInfo planInfo, bool isSave, string exchangeId, string @operator)
        {
            this.Send(Protocol.AdjustAllot_127.Request.Create(planInfo, isSave, exchangeId, @operator));
        }

        private void OnAdjustAllotResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (this.EventAdjustAllotResponse != null)
            {
                this.EventAdjustAllotResponse(this, new DataEventArgs<int>(result.ResponseCode));
            }
        }

        public event EventHandler<DataEventArgs<int>> EventAllotPlanSaveResponse;

        public void AllotPlanSave(JALRITIA.DORVITEC.Trade.Data.AdjustAllotPlanInfo planInfo, string exchangeId, string @operator)
        {
            this.Send(Protocol.AllotPlanSave_128.Request.Create(planInfo, exchangeId, @operator));
        }

        private void OnAllotPlanSaveResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (this.EventAllotPlanSaveResponse != null)
            {
                this.EventAllotPlanSaveResponse(this, new DataEventArgs<int>(result.ResponseCode));
            }
        }

        public event EventHandler<DataEventArgs<int>> EventAllotPlanDeleteResponse;

        public void AllotPlanDelete(string memerId, string curId, string exchangeId, string @operator)
        {
            this.Send(Protocol.AllotPlanDelete_129.Request.Create(memerId, curId, exchangeId, @operator));
        }

        private void OnAllotPlanDeleteResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (this.EventAllotPlanDeleteResponse != null)
            {
                this.EventAllotPlanDeleteResponse(this, new DataEventArgs<int>(result.ResponseCode));
            }
        }


        public event EventHandler<DataEventArgs<int, JALRITIA.DORVITEC.Trade.Data.FinancingAllotInfo[]>> EventFinancingAllotQueryResponse;

        public void FinancingAllotQuery(string exchangeId, string memerId, string @operator)
        {
            this.Send(Protocol.FinancingAllotQuery_161.Request.Create(memerId, exchangeId, @operator));
        }

        /// <summary>
        /// A null result is not passed to subscribers, so a failed query with no list raises
        /// nothing.
        /// </summary>
        private void OnFinancingAllotQueryResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (result.Result != null && this.EventFinancingAllotQueryResponse != null)
            {
                this.EventFinancingAllotQueryResponse(this, new DataEventArgs<int, JALRITIA.DORVITEC.Trade.Data.FinancingAllotInfo[]>(result.ResponseCode, result.Result as JALRITIA.DORVITEC.Trade.Data.FinancingAllotInfo[]));
            }
        }

        public event EventHandler<DataEventArgs<int>> EventFinancingAllotResponse;

        public void FinancingAllot(string memberId, long rate, string financingType, string exchangeId, string @operator)
        {
            this.Send(Protocol.FinancingAllot_162.Request.Create(memberId, rate, financingType, exchangeId, @operator));
        }

        private void OnFinancingAllotResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (this.EventFinancingAllotResponse != null)
            {
                this.EventFinancingAllotResponse(this, new DataEventArgs<int>(result.ResponseCode));
            }
        }

        public event EventHandler<DataEventArgs<int, PageResult<BulletinInfo>>> OnBulletinQueryRes;

        /// <summary>
        /// 公告查询: status "1" for the history, "0" for the bulletins in force; start and limit
        /// page the result.
        /// </summary>
        public bool BulletinQuery(string status, string keyWord, int start, int limit, AsyncCallback callback, object state)
        {
            return this.Send(Protocol.BulletinQuery_416.Request.Create(UserId, status, keyWord, start, limit, OperatorId), null, callback, state);
        }

        private void OnBulletinQueryResponse(string sessionId, IPacketResult result, NetDelay delay)
        {
            if (this.OnBulletinQueryRes != null)
            {
                this.OnBulletinQueryRes(this, new DataEventArgs<int, PageResult<BulletinInfo>>(result.ResponseCode, result.Result as PageResult<BulletinInfo>));
            }
        }

        /// <summary>
        /// 公告不再弹出: tells the server not to pop the bulletin up for this user again.
        /// </summary>
        public bool BulletinUnPop(long bulletinId, AsyncCallback callback, object state)
        {
            return this.Send(Protocol.BulletinQuery_416.Request.CreateUnPop(UserId, bulletinId, OperatorId), null, callback, state);
        }

        public event EventHandler<DataEventArgs<string, Message>> DataReceived;

        /// <summary>
        /// Sends with a BeforePack that only records the assigned sequence. The returned sequence
        /// is therefore 0 when the message was not packed before Send returned, for example with no
        /// connected session.
        /// </summary>
        public long Send(Message message)
        {
            long sequence = 0;
            Send(message, (seq, m) =>
            {
                sequence = seq;
                logger.Debug("Bank Data Send: {0}", m.ToString());
                return true;
            }, null, null);
            return sequence;
        }

        #endregion 报文

        /// <summary>
        /// MemberInfo must already be loaded, or this throws.
        /// </summary>
        public void OnClientIdChanged(string clientId)
        {
            this.MemberInfo.ToClientId = clientId;
        }

        LinkedList<long> FundInLog = new LinkedList<long>();
        /// <summary>
        /// 委托银行转账
        /// </summary>
        /// <param name="curId">币种</param>
        /// <param name="isIn">转入或转出</param>
        /// <param name="amt">转账的金额</param>
        public void OnFundInOut(string curId, bool isIn, long amt)
        {
            if (isIn)
            {
                FundInLog.AddLast(amt);
                return;
            }
            //转出申请(需要刷新资金)
            if (amt > 0)
            {
                if (curId == null)
                {
                    // A null currency falls back to "086".
                    curId = "086";//因结算在此申请时还没有加载(addsetting)，此处引起空指针异常，为避免空指针而设置默认值
                }
                this.AccountItems.OnOutsApply(curId, amt);
            }
        }
    }
}
