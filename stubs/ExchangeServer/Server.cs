// Stand-in for the exchange's servers: the TCP listeners and the sessions (framing with JALRITIA.Net's Packet).
// Not the project's code; a test host that listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JALRITIA.Net;

namespace ExchangeServer
{
    /// <summary>One client connection: reads frames, hands each request to the router, writes replies and pushes.</summary>
    class Session
    {
        public static readonly List<Session> All = new List<Session>();
        public string Role;
        public int Port;
        public User User;            // set by login or ticket check
        public string Captcha;       // last captcha code sent on this connection
        public bool QuotationOn;     // quotation login done: receives 1006 pushes
        readonly TcpClient tcp;
        readonly NetworkStream stream;
        readonly Packet packet = new Packet();

        public Session(TcpClient tcp, string role, int port)
        {
            this.tcp = tcp; Role = role; Port = port;
            stream = tcp.GetStream();
        }

        public void Run()
        {
            lock (All) All.Add(this);
            Console.WriteLine("[{0}:{1}] connected {2}", Role, Port, tcp.Client.RemoteEndPoint);
            try
            {
                byte[] buf = new byte[64 * 1024];
                int n = 0, r;
                while ((r = stream.Read(buf, n, buf.Length - n)) > 0)
                {
                    n += r;
                    while (n > 0)
                    {
                        ByteBuffer bb = ByteBuffer.Wrap(buf, n);
                        int bodyLength = 0, length = 0;
                        Message m = Message.PrefixMessage(bb, packet, ref bodyLength, ref length);
                        if (m == null)
                        {
                            if (n == buf.Length) Array.Resize(ref buf, buf.Length * 2);
                            break;
                        }
                        int end = bb.Position + bodyLength + 7;
                        m.ParseHeader();
                        m.ParseBody();
                        Array.Copy(buf, end, buf, 0, n - end);
                        n -= end;
                        if (Packet.IsRequest(m)) Handle(m);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[{0}:{1}] {2}", Role, Port, e.Message);
            }
            lock (All) All.Remove(this);
            Online.Closed(this, "1");
            tcp.Close();
            Console.WriteLine("[{0}:{1}] closed", Role, Port);
        }

        void Handle(Message m)
        {
            string type = m.Header.GetString(Packet.MESSAGE_TYPE);
            Console.WriteLine("[{0}:{1}] <- {2}", Role, Port, m);
            try
            {
                Message reply = Router.Handle(this, m);
                if (reply != null) Send(reply);
            }
            catch (Exception e)
            {
                Console.WriteLine("[{0}:{1}] type {2} failed: {3}", Role, Port, type, e);
                Send(Packet.CreateResponseMessage(m, -1));
            }
        }

        public string Ip { get { return ((IPEndPoint)tcp.Client.RemoteEndPoint).Address.ToString(); } }

        public void Close() { tcp.Close(); }

        public void Send(Message m)
        {
            try
            {
                lock (this)
                {
                    ByteBuffer o = packet.Pack(m);
                    stream.Write(o.Buffer(), 0, o.Limit);
                }
                if (m.Header.GetString(Packet.MESSAGE_TYPE) != "1006") Console.WriteLine("[{0}:{1}] -> {2}", Role, Port, m);
            }
            catch (Exception e)
            {
                Console.WriteLine("[{0}:{1}] send failed: {2}", Role, Port, e.Message);
            }
        }

        public static List<Session> Where(Predicate<Session> p)
        {
            lock (All) return All.FindAll(p);
        }
    }

    static class Listener
    {
        /// <summary>Listens for one role; port 0 takes a free port. Returns the port it listens on.</summary>
        public static int Start(string role, int port)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port;
            Console.WriteLine("{0} listening on 127.0.0.1:{1}", role, port);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c = l.AcceptTcpClient();
                    c.NoDelay = true;
                    new Thread(new Session(c, role, port).Run) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return port;
        }
    }
}
