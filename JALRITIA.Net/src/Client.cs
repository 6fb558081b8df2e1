/*
 * Keeps a set of SocketStandard connections keyed by their Id and re-raises each socket's events
 * as Client events tagged with that Id. Connect builds a socket, replays the stored IOControl
 * settings onto it, wires its events, raises the before-connect callbacks and starts the
 * connection. A socket enters the dictionary only when it raises Connected and leaves it on
 * DisConnected or when all sockets are closed. Sockets that fail or drop with AutoConnect on are
 * rebuilt through Connect with their saved settings, unless Close has set Closed. A network
 * address change that shows the adapter of a socket's local address going Down closes every
 * socket.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace JALRITIA.Net
{
    //客户端开始创建连接是根据 AddressFamily.InterNetworkV6 相关信息
    //初始化实例的，但是没有判断网络适配器的连接状态 NetworkInterfaceType
    //所以，只能监视 NetworkChange.NetworkAddressChanged 事件来判断网络
    //是否可用。没有找到有效方法。
    public class Client
    {
        /// <summary>
        /// Holds a control code and its input bytes so that Connect can replay them onto later
        /// sockets; the output buffer is not kept, and replays pass null.
        /// </summary>
        class IOControlData
        {
            public IOControlCode Code { get; set; }
            public byte[] InValue { get; set; }
        }

        public event EventHandler<DataEventArgs<string>> BeforeConnect;
        public event EventHandler<DataEventArgs<string>> Connecting;
        public event EventHandler<DataEventArgs<string>> Connected;
        public event EventHandler<DataEventArgs<string>> ConnectFailed;
        public event EventHandler<DataEventArgs<string>> ConnectIniting;
        public event EventHandler<DataEventArgs<string, byte[]>> ConnectInited;
        public event EventHandler<DataEventArgs<string>> DisConnected;
        public event EventHandler<DataEventArgs<string, Exception>> Exceptioned;
        public event EventHandler<DataEventArgs<string, Message>> DataReceived;
        public event EventHandler<DataEventArgs<string, int, int>> PacketParsing;
        public event EventHandler<DataEventArgs<string>> SessionTimeout;

        /// <summary>
        /// Holds only sockets that have raised Connected and have not since been removed; every
        /// access locks on the dictionary itself.
        /// </summary>
        private Dictionary<string, SocketStandard> sockets;
        private object netChangeLocker = new object();
        /// <summary>
        /// Keeps one entry per control code, so a later call with the same code replaces the
        /// earlier value.
        /// </summary>
        private Dictionary<IOControlCode, IOControlData> ioControls;
        /// <summary>
        /// Starts unset and is never reset, so after Close any wait in OnConnectFailed returns at
        /// once instead of lasting up to 5 seconds.
        /// </summary>
        private ManualResetEvent autoConnectMre = new ManualResetEvent(false);

        public Client()
        {
            sockets = new Dictionary<string, SocketStandard>();
            ioControls = new Dictionary<IOControlCode, IOControlData>();

            NetworkChange.NetworkAddressChanged += new NetworkAddressChangedEventHandler(NetworkChange_NetworkAddressChanged);
        }

        /// <summary>
        /// Packs three 32-bit uints into a 12-byte buffer at offsets 0, 4 and 8: the on flag (1 or
        /// 0), then startDelay, then interval. For example, keep true, 10000 and 1000 give the
        /// values 1, 10000 and 1000 in machine byte order. The buffer goes through IOControl, so it
        /// reaches current sockets and is stored for future ones.
        /// </summary>
        public void SetKeeyAlive(bool keep, uint startDelay, uint interval)
        {
            uint end = 0;
            byte[] inValue = new byte[Marshal.SizeOf(end) * 3];
            BitConverter.GetBytes((uint)(keep ? 1 : 0)).CopyTo(inValue, 0);
            BitConverter.GetBytes(startDelay).CopyTo(inValue, Marshal.SizeOf(end));
            BitConverter.GetBytes(interval).CopyTo(inValue, Marshal.SizeOf(end) * 2);

            IOControl(IOControlCode.KeepAliveValues, inValue, null);
        }

        /// <summary>
        /// Applies the setting to each socket now in the dictionary, then records the code and
        /// inValue so that Connect replays them on new and reconnected sockets; outValue is used
        /// only for the current sockets.
        /// </summary>
        public void IOControl(IOControlCode code, byte[] inValue, byte[] outValue)
        {
            lock (sockets)
            {
                foreach (var s in sockets.Values)
                {
                    s.IOControl(code, inValue, outValue);
                }
            }

            ioControls[code] = new IOControlData
            {
                Code = code,
                InValue = inValue
            };
        }

        /// <summary>
        /// Takes a snapshot of the sockets under the lock, then looks for the first socket whose
        /// local address matches a unicast address of some adapter. On that first match it returns,
        /// so the other sockets are not checked. Errors raised while checking an address, such as
        /// the IPEndPoint cast failing, are swallowed, and that address is skipped.
        /// </summary>
        void NetworkChange_NetworkAddressChanged(object sender, EventArgs e)
        {
            lock (netChangeLocker)
            {
                List<SocketStandard> list;
                lock (sockets)
                {
                    list = new List<SocketStandard>(sockets.Values);
                }

                foreach (var socket in list)
                {
                    NetworkInterface[] nets = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (var net in nets)
                    {
                        var uis = net.GetIPProperties().UnicastAddresses;
                        foreach (var ui in uis)
                        {
                            try
                            {
                                if (((IPEndPoint)socket.LocalEndPoint).Address.Equals(ui.Address))
                                {
                                    // The status is recorded only when it changes; Up and the
                                    // other statuses are just stored.
                                    if (socket.LastOperationalStatus != net.OperationalStatus)
                                    {
                                        socket.LastOperationalStatus = net.OperationalStatus;
                                        switch (socket.LastOperationalStatus)
                                        {
                                            case OperationalStatus.Up:
                                                break;

                                            // Close0 closes every socket of this Client, not just
                                            // the matching one, and leaves Closed false, so the
                                            // AutoConnect checks elsewhere are not blocked by it.
                                            case OperationalStatus.Down:
                                                // 断开
                                                Close0();
                                                break;

                                            default:
                                                break;
                                        }

                                    }

                                    // Ends the whole handler after the first socket with a
                                    // matching address, whether or not its status changed.
                                    return;
                                }


                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ConnectId and ConnectKey are read each time Connect runs, so changing them affects later
        /// connects and reconnects.
        /// </summary>
        public string ConnectId { get; set; }
        public string ConnectKey { get; set; }

        /// <summary>
        /// Does not add the socket to the dictionary; OnConnected does that. AutoConnect is copied
        /// from the Client when the socket is built, and null message types leave the socket's own
        /// values in place.
        /// </summary>
        public void Connect(IPAddress ip, int port, string routingAddress, string initMessageType, string forceOutMessageType, EventHandler<DataEventArgs<string, object>> beforeConnect, object att)
        {
            SocketStandard socket = new SocketStandard(ip, port)
            {
                RoutingAddress = routingAddress,
                AutoConnect = AutoConnect,
                BeforeConnect = beforeConnect,
                ActionAttr = att
            };

            if (initMessageType != null)
            {
                socket.InitMessageType = initMessageType;
            }

            if (forceOutMessageType != null)
            {
                socket.ForceOutMessageType = forceOutMessageType;
            }

            // Replays every stored setting before connecting, so keep-alive values set earlier
            // also apply to new and reconnected sockets.
            foreach (var data in ioControls.Values)
            {
                socket.IOControl(data.Code, data.InValue, null);
            }

            socket.Connecting += delegate(object s, EventArgs e)
            {
                if (Connecting != null)
                {
                    Connecting(this, new DataEventArgs<string>((s as SocketStandard).Id));
                }
            };

            // These named handlers keep the dictionary in step and drive automatic reconnection;
            // the anonymous ones only relay events.
            socket.Connected += OnConnected;

            socket.ConnectFailed += OnConnectFailed;

            socket.ConnectIniting += delegate(object s, EventArgs e)
            {
                if (ConnectIniting != null)
                {
                    ConnectIniting(this, new DataEventArgs<string>((s as SocketStandard).Id));
                }
            };

            socket.ConnectInited += delegate(object s, DataEventArgs<byte[]> e)
            {
                if (ConnectInited != null)
                {
                    ConnectInited(this, new DataEventArgs<string, byte[]>((s as SocketStandard).Id, e.Data));
                }
            };

            socket.DisConnected += OnDisConnected;

            // After relaying the error, the socket is closed only if its Id is in the dictionary,
            // so a socket that never raised Connected is not closed here.
            socket.Exceptioned += delegate(object s, DataEventArgs<Exception> e)
            {
                string id = (s as SocketStandard).Id;

                if (Exceptioned != null)
                {
                    Exceptioned(this, new DataEventArgs<string, Exception>(id, e.Data));
                }

                SocketStandard service = this[id];

                if (service != null)
                {
                    service.Close();
                }
            };

            socket.DataReceived += delegate(object s, DataEventArgs<Message> e)
            {
                if (DataReceived != null)
                {
                    DataReceived(this, new DataEventArgs<string, Message>((s as SocketStandard).Id, e.Data));
                }
            };

            socket.PacketParsing += delegate(object s, DataEventArgs<int, int> e)
            {
                if (PacketParsing != null)
                {
                    PacketParsing(this, new DataEventArgs<string, int, int>((s as SocketStandard).Id, e.Data1, e.Data2));
                }
            };

            // Handled the same way as an error: relay the event, then close the socket if it is
            // registered.
            socket.SessionTimeout += delegate(object s, EventArgs e)
            {
                string id = (s as SocketStandard).Id;

                if (SessionTimeout != null)
                {
                    SessionTimeout(this, new DataEventArgs<string>(id));
                }

                SocketStandard service = this[id];

                if (service != null)
                {
                    service.Close();
                }
            };

            // Runs the Client-wide event first, then the per-call delegate with the socket as
            // sender and att. Because ReConnect passes the saved delegate, it runs again on every
            // reconnect.
            if (BeforeConnect != null)
            {
                BeforeConnect(this, new DataEventArgs<string>(socket.Id));
            }

            if (beforeConnect != null)
            {
                beforeConnect(socket, new DataEventArgs<string, object>(socket.Id, att));
            }

            socket.Connect(ConnectId, ConnectKey);
        }

        public void Connect(IPAddress ip, int port, string routingAddress, EventHandler<DataEventArgs<string, object>> beforeConnect, object att)
        {
            Connect(ip, port, routingAddress, null, null, beforeConnect, att);
        }

        /// <summary>
        /// Chains to the five-argument overload with a null callback and null att, which then
        /// passes null message types.
        /// </summary>
        public void Connect(IPAddress ip, int port, string routingAddress)
        {
            Connect(ip, port, routingAddress, null, null);
        }

        public void Connect(IPAddress ip, int port)
        {
            Connect(ip, port, null);
        }

        /// <summary>
        /// Returns null for an unknown Id.
        /// </summary>
        public SocketStandard this[string id]
        {
            get
            {
                SocketStandard socket;

                lock (sockets)
                {
                    sockets.TryGetValue(id, out socket);
                }

                return socket;
            }
        }

        /// <summary>
        /// Read once per new socket in Connect, so changing it does not affect sockets already
        /// built; reconnects pick up the current value.
        /// </summary>
        public bool AutoConnect { get; set; }

        /// <summary>
        /// Set only by Close and never cleared here, so after Close there are no automatic
        /// reconnects; Connect itself does not check it.
        /// </summary>
        public bool Closed { get; private set; }

        /// <summary>
        /// Copies the sockets under the lock, closes each one outside it and ignores any exception,
        /// then clears the dictionary, even where a close failed.
        /// </summary>
        private void Close0()
        {
            // 断开不应该引发连接事件，会导致循环调用
            SocketStandard[] socketArray;

            lock (sockets)
            {
                socketArray = new SocketStandard[sockets.Count];
                sockets.Values.CopyTo(socketArray, 0);
            }

            foreach (var socket in socketArray)
            {
                try
                {
                    socket.Close();
                }
                catch (Exception)
                {
                }
            }

            lock (sockets)
            {
                sockets.Clear();
            }
        }

        /// <summary>
        /// Sets Closed before waking the waiting retries, so each one sees Closed on its recheck
        /// and skips reconnecting; the sockets are closed after that.
        /// </summary>
        public void Close()
        {
            Closed = true;
            autoConnectMre.Set();

            Close0();
        }

        /// <summary>
        /// Adds the socket, or replaces an entry with the same Id, before raising Connected, so
        /// handlers can already find it through the indexer.
        /// </summary>
        void OnConnected(object sender, EventArgs e)
        {
            SocketStandard socket = sender as SocketStandard;

            lock (sockets)
            {
                sockets[socket.Id] = socket;
            }

            if (Connected != null)
            {
                Connected(this, new DataEventArgs<string>(socket.Id));
            }
        }

        /// <summary>
        /// When automatic reconnection applies, blocks the thread that raised the event for up to
        /// 5000 ms as a back-off, ending early if Close runs, and rechecks Closed before rebuilding
        /// the socket.
        /// </summary>
        void OnConnectFailed(object sender, EventArgs e)
        {
            SocketStandard socket = sender as SocketStandard;

            if (ConnectFailed != null)
            {
                ConnectFailed(this, new DataEventArgs<string>(socket.Id));
            }

            if (!Closed && socket.AutoConnect)
            {
                autoConnectMre.WaitOne(5000, false);
                if (!Closed)
                {
                    ReConnect(socket);
                }
            }
        }

        /// <summary>
        /// Removes the socket and raises DisConnected, then reconnects at once, with no delay.
        /// AutoConnecting is set on the disconnected socket, so a repeated DisConnected from it
        /// starts no second reconnect.
        /// </summary>
        void OnDisConnected(object sender, EventArgs e)
        {
            SocketStandard socket = sender as SocketStandard;

            lock (sockets)
            {
                sockets.Remove(socket.Id);
            }

            if (DisConnected != null)
            {
                DisConnected(this, new DataEventArgs<string>(socket.Id));
            }

            if (!Closed && socket.AutoConnect && !socket.AutoConnecting)// 如果正在连接，再次判断前不允许自动重连
            {
                // 标识开始自动重连了
                socket.AutoConnecting = true;
                ReConnect(socket);
            }
        }

        /// <summary>
        /// Builds a new socket through Connect from the old socket's saved address, routing,
        /// message types, callback and att.
        /// </summary>
        private void ReConnect(SocketStandard socket)
        {
            Connect(socket.IP, socket.Port, socket.RoutingAddress, socket.InitMessageType, socket.ForceOutMessageType, socket.BeforeConnect, socket.ActionAttr);
        }
    }
}
