using JALRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace JALRITIA.Net
{
    /// <summary>
    /// Client end of one non-blocking TCP connection. It sends the login message first and starts
    /// reading only after that send completes. Outgoing messages are sent one at a time in queue
    /// order. Incoming bytes are split into messages and passed on by header type.
    /// </summary>
    public class SocketStandard
    {
        internal event EventHandler Connecting;//开始连接

        internal event EventHandler Connected;//连接成功

        internal event EventHandler ConnectIniting;//连接成功后，开始让服务器初始化

        internal event EventHandler<DataEventArgs<byte[]>> ConnectInited;//连接成功后，服务器发送了初始化返回包

        internal event EventHandler ConnectFailed;//连接失败

        internal event EventHandler DisConnected;// 主动断开连接

        internal event EventHandler SessionTimeout;

        internal event EventHandler<DataEventArgs<Exception>> Exceptioned;

        internal event EventHandler<DataEventArgs<Message>> DataReceived;

        internal event EventHandler<DataEventArgs<int, int>> PacketParsing;

        public EventHandler<DataEventArgs<String, Object>> BeforeConnect { get; set; }

        private Socket socket;

        private AsyncDealer dealer;

        public Object ActionAttr { get; set; }

        public IPAddress IP { get; private set; }

        public int Port { get; private set; }

        public String RoutingAddress { get; set; }

        public ISequence Sequence { get; set; }

        public Speed ReceiveSpeed { get; private set; }

        #region Async区域

        /// <summary>
        /// Static, so every connection shares one packer for both packing and parsing.
        /// </summary>
        private static readonly Packet packet = new Packet();

        private LinkedList<SendBuffer> sendBuffer = new LinkedList<SendBuffer>();

        internal SocketStandard(IPAddress ip, int port)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { Blocking = false };
            InitMessageType = "1";
            ForceOutMessageType = "7";
            IP = ip;
            Port = port;
            Sequence = new Sequence();
            // A fresh value per instance, since a new GUID is hashed each time.
            Id = Utils.MD5.Code32(Guid.NewGuid().ToString());
            ReceiveSpeed = new Speed();
            dealer = new AsyncDealer(DataReceiveInvoke);
        }

        public String Id { get; private set; }

        internal int IOControl(IOControlCode code, byte[] inValue, byte[] outValue)
        {
            return socket.IOControl(code, inValue, outValue);
        }

        internal int IOControl(int code, byte[] inValue, byte[] outValue)
        {
            return socket.IOControl(code, inValue, outValue);
        }

        public String InitMessageType { get; set; }

        public String ForceOutMessageType { get; set; }

        /// <summary>
        /// 是否AutoConnecting状态
        /// </summary>
        internal Boolean AutoConnecting { get; set; }

        public byte[] CommKey { get; private set; }

        #region 属性

        internal EndPoint LocalEndPoint => socket.LocalEndPoint;

        internal EndPoint RemoteEndPoint => socket.RemoteEndPoint;

        internal OperationalStatus LastOperationalStatus { get; set; }

        #endregion 属性

        #region Connect/Close

        /// <summary>
        /// The dealer must be started before BeginConnect, or the dispatch thread would not be
        /// running to hand incoming messages on to DataReceived.
        /// </summary>
        internal void Connect(string userId, string password)
        {
            dealer.Dispose();
            dealer.Start();
            Connecting?.Invoke(this, new EventArgs());
            // The array order (userId, password, RoutingAddress) is read back by index in
            // OnConnect as login fields "1", "2" and "3".
            socket.BeginConnect(IP, Port, OnConnect, new string[] { userId, password, RoutingAddress });
        }

        private void OnConnect(IAsyncResult ar)
        {
            // Close may run while the connect is still pending; this check stops the login from
            // being sent on a connection already given up.
            if (Closed)
            {
                Close0();
                return;
            }
            if (socket.Connected)
            {
                Connected(this, new EventArgs());//向外传递事件
                string[] states = ar.AsyncState as string[];
                Message message = Packet.CreateRequestMessage(InitMessageType, null, null, null, null, null);
                message.NewRow().SetString("1", states[0]).SetString("2", states[1]).SetString("3", states[2]);
                // Receiving starts only in InitSend, after the login bytes are fully sent, so the
                // first read follows the login request.
                Send(message, InitSend, null);
            }
            else
            {
                ConnectFailed(this, new EventArgs());
            }
        }

        private void InitSend(IAsyncResult ar)
        {
            if (Closed)
            {
                Close0();
                return;
            }
            ConnectIniting(this, new EventArgs());
            BeginReceive(null, 0);
        }

        public Boolean Closed { get; private set; }

        /// <summary>
        /// Exceptions from closing are swallowed so the dealer is still disposed.
        /// </summary>
        private void Close0()
        {
            try
            {
                if (socket.Connected)
                {
                    socket.Close();
                    socket = null;
                }
            }
            catch (Exception) { }//这里可能出现未被适当释放的 NetworkStream
            dealer.Dispose();
        }

        public void Close()
        {
            // Set before Close0 so pending connect, send and receive callbacks see it and stop.
            Closed = true;
            Close0();
            DisConnected?.Invoke(this, new EventArgs());
        }

        #endregion Connect/Close

        #region SendReceive

        public Boolean Sending { get; private set; }

        /// <summary>
        /// Returns the sequence number written into header "34". The lambda accepts every message,
        /// so it is always sent.
        /// </summary>
        public long Send(Message message, AsyncCallback callback, object state)
        {
            long seq = 0;
            Send(message, (long s, Message m) => { seq = s; return true; }, callback, state);
            return seq;
        }

        public Boolean Send(Message message, BeforePack beforePacket, AsyncCallback callback, object state)
        {
            // The number is taken and stamped before beforePacket runs, so a rejected message
            // still consumes one.
            long seq = Sequence.Next;
            message.Header.SetLong("34", seq);
            bool send = true;
            if (beforePacket != null)
            {
                send = beforePacket(seq, message);
            }
            if (send)
            {
                SendBuffer buffer = new SendBuffer(packet.Pack(message), callback, state, message);
                BeginSend(buffer);
            }
            return send;
        }

        private void BeginSend(SendBuffer buffer)
        {
            // Only one socket send is in flight at a time. While Sending is true, new buffers wait
            // in the queue.
            lock (sendBuffer)
            {
                if (Sending)
                {
                    sendBuffer.AddLast(buffer);
                }
                else
                {
                    BeginSend0(buffer);
                }
            }
        }

        private void BeginSend0(SendBuffer buffer)
        {
            Sending = true;
            try
            {
                socket.BeginSend(buffer.ByteBuffer.Buffer(), buffer.ByteBuffer.Position, buffer.ByteBuffer.Limit - buffer.ByteBuffer.Position, SocketFlags.None, BeginSend1, buffer);
            }
            catch (Exception e)
            {
                Exceptioned(this, new DataEventArgs<Exception>(e));
            }
        }

        private void BeginSend1(IAsyncResult ar)
        {
            SendBuffer buffer = ar.AsyncState as SendBuffer;
            int len;
            try
            {
                len = socket.EndSend(ar);
            }
            catch (Exception e)
            {
                Exceptioned(this, new DataEventArgs<Exception>(e));
                return;
            }
            ByteBuffer byteBuffer = buffer.ByteBuffer;
            // EndSend may write fewer bytes than asked. For example, with 100 bytes pending and 60
            // sent, Position moves by 60 and the remaining 40 are sent. The caller's callback runs
            // only once the whole buffer is out.
            if (len == (byteBuffer.Limit - byteBuffer.Position))
            {
                buffer.AsyncCallback?.Invoke(new AsyncResult(ar, buffer.State, buffer.Message));
                lock (sendBuffer)
                {
                    // Queued buffers go out first in, first out. Sending is cleared only when the
                    // queue is empty, under the same lock used for adding.
                    if (sendBuffer.Count > 0)
                    {
                        buffer = sendBuffer.First.Value;
                        sendBuffer.RemoveFirst();
                        BeginSend0(buffer);
                    }
                    else
                    {
                        Sending = false;
                    }
                }
            }
            else
            {
                buffer.ByteBufferSend(len);
                BeginSend0(buffer);
            }
        }

        private void BeginReceive(ReceiveBuffer buffer, int offset)
        {
            // The unread tail from offset is copied to the front, with 4096 free bytes after it.
            // Example: 1000 bytes kept gives a 5096-byte array, and reading resumes at byte 1000.
            buffer = new ReceiveBuffer(4096, buffer, offset);
            try
            {
                // The null check covers Close0, which may have cleared the socket.
                socket?.BeginReceive(buffer.buffer, buffer.length, buffer.buffer.Length - buffer.length, SocketFlags.None, OnReceive, buffer);
            }
            catch (Exception e)
            {
                Exceptioned(this, new DataEventArgs<Exception>(e));
            }
        }

        private void OnReceive(IAsyncResult ar)
        {
            if (Closed) return;
            ReceiveBuffer buffer = ar.AsyncState as ReceiveBuffer;
            try
            {
                int len = socket.EndReceive(ar);
                // Zero bytes means the peer closed the connection, so this side closes and raises
                // DisConnected.
                if (len == 0)
                {
                    Close();
                    return;
                }
                buffer.length += len;
                // Ticks are 100 ns, so /10000/1000 gives seconds. Example: 8192 bytes in 0.5 s
                // gives 16384 bytes/s. startTime is set when the buffer is created, so time spent
                // waiting for data counts too.
                double time = (1.0 * DateTime.Now.Ticks - buffer.startTime) / 10000 / 1000;
                if (time > 0)
                {
                    ReceiveSpeed.Value = Convert.ToInt64(Math.Round(len / time));
                }
            }
            catch (Exception e)
            {
                Exceptioned(this, new DataEventArgs<Exception>(e));
                return;
            }
            Parse(buffer, buffer.length);
        }

        private void Parse(ReceiveBuffer buffer, int length)
        {
            ByteBuffer byteBuffer = ByteBuffer.Wrap(buffer.buffer, buffer.length);
            int total = 0;
            int remained = 0;
            Message message = Message.PrefixMessage(byteBuffer, packet, ref total, ref remained);
            PacketParsing?.Invoke(this, new DataEventArgs<int, int>(total, remained));
            // No complete header yet: every byte is kept (offset 0) and more is read into a larger
            // buffer.
            if (message == null)
            {
                BeginReceive(buffer, 0);
                return;
            }
            int bodyLength = message.Header.GetInt("9");
            // Computed in long so a huge body length cannot wrap around. No further receive is
            // started after this error, so reading on this connection stops.
            long end = (long)bodyLength + byteBuffer.Position + packet.TAIL_BYTE_SIZE;
            if (bodyLength < 0 || end < byteBuffer.Position || end > buffer.length)
            {
                Exceptioned?.Invoke(this, new DataEventArgs<Exception>(new MessageFormatException("Invalid message body length: " + bodyLength)));
                return;
            }
            int read = (int)end;
            OnDataReceive(message.ParseHeader());
            // Bytes left after this message are moved into a new buffer and parsed again. Example:
            // 300 bytes received, message ending at 120, leaves 180 bytes for the next pass.
            if ((buffer.length - read) > 0)
            {
                ReceiveBuffer nextBuffer = new ReceiveBuffer(buffer.length - read, buffer, read);
                Parse(nextBuffer, nextBuffer.buffer.Length);
            }
            else
            {
                BeginReceive(null, 0);
            }
        }

        private void OnDataReceive(Message message)
        {
            try
            {
                // Login replies and forced logouts are handled on the receive thread. Everything
                // else goes to the dealer thread, so slow listeners do not hold up receiving.
                var type = message.Header.GetString("35");
                if (type.Equals(InitMessageType))
                {
                    OnConnected(message);
                }
                else if (type.Equals(ForceOutMessageType))
                {
                    OnSessionTimeout(message);
                }
                else
                {
                    dealer.deal(message);
                }
            }
            catch (Exception e)
            {
                Exceptioned.BeginInvoke(this, new DataEventArgs<Exception>(e), null, null);
            }
        }

        private void DataReceiveInvoke(Message message)
        {
            DataReceived?.Invoke(this, new DataEventArgs<Message>(message));
        }

        private void OnConnected(Message message)
        {
            // Only a reply of the login type counts as login finished; a request of that type is
            // ignored.
            if (!Packet.IsRequest(message))
            {
                message.ParseBody();
                ConnectInited(this, new DataEventArgs<byte[]>(CommKey));
            }
        }

        private void OnSessionTimeout(Message message)
        {
            SessionTimeout(this, new EventArgs());
        }

        /// <summary>
        /// Packed bytes of one message. Position marks how much has already been sent.
        /// </summary>
        private class SendBuffer
        {
            public ByteBuffer ByteBuffer { get; private set; }

            public AsyncCallback AsyncCallback { get; private set; }

            public Object State { get; private set; }

            public Message Message { get; private set; }

            public SendBuffer(ByteBuffer buffer, AsyncCallback callback, object state, Message message)
            {
                this.ByteBuffer = buffer;
                this.AsyncCallback = callback;
                this.State = state;
                this.Message = message;
            }

            public void ByteBufferSend(int len)
            {
                this.ByteBuffer.Position += len;
            }
        }

        /// <summary>
        /// Carries the caller's state and the sent message in place of the socket's own state.
        /// </summary>
        public class AsyncResult : IAsyncResult
        {
            public AsyncResult(IAsyncResult result, object state, Message message)
            {
                AsyncState = state;
                AsyncWaitHandle = result.AsyncWaitHandle;
                CompletedSynchronously = result.CompletedSynchronously;
                IsCompleted = result.IsCompleted;
                Message = message;
            }

            public Message Message { get; private set; }

            public object AsyncState { get; private set; }

            public WaitHandle AsyncWaitHandle { get; private set; }

            public bool CompletedSynchronously { get; private set; }

            public bool IsCompleted { get; private set; }
        }

        /// <summary>
        /// length is the number of filled bytes in buffer, not its size.
        /// </summary>
        private class ReceiveBuffer
        {
            public byte[] buffer;
            public int length;
            public long startTime;

            public ReceiveBuffer(int receiveBufferSize, ReceiveBuffer buffer, int offset)
            {
                startTime = DateTime.Now.Ticks;
                if (buffer == null)
                {
                    this.buffer = new byte[receiveBufferSize];
                }
                else
                {
                    this.length = buffer.length - offset;
                    receiveBufferSize += this.length;
                    this.buffer = new byte[receiveBufferSize];
                    Array.Copy(buffer.buffer, offset, this.buffer, 0, length);
                }
            }
        }

        /// <summary>
        /// Double-buffered queue. deal appends under the lock, and the thread swaps the lists and
        /// runs listeners outside the lock, in arrival order.
        /// </summary>
        private class AsyncDealer
        {
            private LinkedList<Message> writer;
            private LinkedList<Message> reader;

            private readonly Thread thread;

            private readonly ManualResetEvent mre;
            private readonly Action<Message> invokeAction;

            public bool IsDisposed { get; private set; }

            public AsyncDealer(Action<Message> invokeAction)
            {
                this.invokeAction = invokeAction;
                writer = new LinkedList<Message>();
                reader = new LinkedList<Message>();
                mre = new ManualResetEvent(false);
                thread = new Thread(DoInvoke) { IsBackground = true };
            }

            public void Start()
            {
                IsDisposed = false;
                thread.Start();
            }

            public void Dispose()
            {
                IsDisposed = true;
                mre.Set();
            }

            public void deal(Message message)
            {
                lock (this)
                {
                    writer.AddLast(message);
                    mre.Set();
                }
            }

            private void DoInvoke()
            {
                // Dispose sets the flag and signals. The loop ends after the batch it is running.
                while (!IsDisposed)
                {
                    mre.WaitOne();
                    LinkedList<Message> tmp;
                    lock (this)
                    {
                        tmp = writer;
                        writer = reader;
                        reader = tmp;
                        // The reset happens inside the same lock as the swap, so a message added
                        // later signals again and is not missed.
                        mre.Reset();
                    }
                    foreach (Message message in reader)
                    {
                        invokeAction(message);
                    }
                    // Cleared so this list is empty when it becomes the writer again.
                    reader.Clear();
                }
            }
        }

        #endregion SendReceive

        #endregion Async区域

        public bool AutoConnect { get; set; }
    }
}
