using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JALRITIA.Net;
using Xunit;

namespace JALRITIA.Tests.Base
{
    /// <summary>JALRITIA.Net's Client against a loopback listener that frames with its own Packet.</summary>
    public class WireProtocolTests
    {
        static Message ReadFrame(NetworkStream s, List<byte> pending)
        {
            var packet = new Packet();
            var buf = new byte[4096];
            while (true)
            {
                byte[] arr = pending.ToArray();
                var bb = ByteBuffer.Wrap(arr, arr.Length);
                int bodyLength = 0, length = 0;
                Message m = arr.Length == 0 ? null : Message.PrefixMessage(bb, packet, ref bodyLength, ref length);
                if (m != null)
                {
                    pending.RemoveRange(0, bb.Position + bodyLength + 7);
                    m.ParseHeader().ParseBody();
                    return m;
                }
                int n = s.Read(buf, 0, buf.Length);
                if (n <= 0) return null;
                for (int i = 0; i < n; i++) pending.Add(buf[i]);
            }
        }

        static byte[] Bytes(Message m)
        {
            ByteBuffer o = new Packet().Pack(m);
            byte[] b = new byte[o.Limit - o.Position];
            Array.Copy(o.Buffer(), o.Position, b, 0, b.Length);
            return b;
        }

        [Fact]
        public void InitRequestReplyPushAndForceOut()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var client = new Client();
            var inited = new ManualResetEventSlim();
            var timeout = new ManualResetEventSlim();
            var received = new BlockingCollection<Message>();
            string id = null;
            client.ConnectInited += (s, e) => { id = e.Data1; inited.Set(); };
            client.DataReceived += (s, e) => { e.Data2.ParseBody(); received.Add(e.Data2); };
            client.SessionTimeout += (s, e) => timeout.Set();
            try
            {
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                using (TcpClient peer = listener.AcceptTcpClient())
                {
                    NetworkStream ns = peer.GetStream();
                    var pending = new List<byte>();

                    // Init handshake: type 1, sequence 1, answered by a response of the same type.
                    Message init = ReadFrame(ns, pending);
                    Assert.Equal("1", init.Header.GetString("35"));
                    Assert.Equal("1", init.Header.GetString("34"));
                    Assert.True(Packet.IsRequest(init));
                    byte[] b = Bytes(Packet.CreateResponseMessage(init, 0));
                    ns.Write(b, 0, b.Length);
                    Assert.True(inited.Wait(5000));

                    // A request and its reply; the reply arrives split across reads, a push right behind it.
                    Message req = Packet.CreateRequestMessage("2", operatorId: "op1");
                    req.NewRow().SetString("1", "user").SetString("2", "pw");
                    client[id].Send(req, null, null);
                    Message got = ReadFrame(ns, pending);
                    Assert.Equal("2", got.Header.GetString("35"));
                    Assert.Equal("op1", got.Header.GetString("51"));
                    Assert.Equal("pw", got[0].GetString("2"));

                    Message rep = Packet.CreateResponseMessage(got, 0);
                    rep.NewRow().SetString("1", "TICKET");
                    Message push = Packet.CreateRequestMessage("910");
                    push.NewRow().SetString("1", "notice");
                    byte[] r = Bytes(rep), p = Bytes(push);
                    ns.Write(r, 0, 20);
                    ns.Flush();
                    Thread.Sleep(200);
                    var rest = new byte[r.Length - 20 + p.Length];
                    Array.Copy(r, 20, rest, 0, r.Length - 20);
                    Array.Copy(p, 0, rest, r.Length - 20, p.Length);
                    ns.Write(rest, 0, rest.Length);

                    Message reply, pushed;
                    Assert.True(received.TryTake(out reply, 5000));
                    Assert.Equal("2", reply.Header.GetString("35"));
                    Assert.Equal(got.Header.GetString("34"), reply.Header.GetString("34"));
                    Assert.Equal(0, reply.Header.GetInt("749"));
                    Assert.Equal("TICKET", reply[0].GetString("1"));
                    Assert.True(received.TryTake(out pushed, 5000));
                    Assert.True(Packet.IsRequest(pushed));
                    Assert.Equal("notice", pushed[0].GetString("1"));

                    // Type 7 is the forced log-out: SessionTimeout, and the client closes the socket.
                    b = Bytes(Packet.CreateRequestMessage("7"));
                    ns.Write(b, 0, b.Length);
                    Assert.True(timeout.Wait(5000));
                    Assert.Equal(0, ns.Read(new byte[16], 0, 16));
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void SequenceBeginsAtItsStartAndWrapsBackToIt()
        {
            Type type = typeof(Packet).Assembly.GetType("JALRITIA.Net.Sequence");
            ISequence seq = (ISequence)Activator.CreateInstance(type);
            type.GetProperty("Start").SetValue(seq, 100L);
            type.GetProperty("Per").SetValue(seq, 10L);
            type.GetProperty("MAX").SetValue(seq, 120L);
            Assert.Equal(new long[] { 100, 110, 120, 100 }, new[] { seq.Next, seq.Next, seq.Next, seq.Next });
        }
    }
}
