using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade.Quotation;
using JALRITIA.Net;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Quotation
{
    /// <summary>
    /// Loopback quotation server through JALRITIA.Net's own Packet/Message: answers init 1000 and login
    /// 1001 (recorded), then pushes one 1006 quote per login.
    /// </summary>
    sealed class LoopbackQuotationServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<TcpClient> clients = new List<TcpClient>();
        public readonly BlockingCollection<DataRow> Logins = new BlockingCollection<DataRow>();
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
        public long Price = 10250;

        public LoopbackQuotationServer()
        {
            listener.Start();
            new Thread(() => { try { while (true) { var c = listener.AcceptTcpClient(); lock (clients) clients.Add(c); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } } catch { } }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient c)
        {
            var s = c.GetStream(); var p = new Packet(); var pending = new List<byte>(); var buf = new byte[4096];
            try
            {
                for (int n; (n = s.Read(buf, 0, buf.Length)) > 0;)
                {
                    pending.AddRange(buf.Take(n));
                    while (true)
                    {
                        int bl = 0, len = 0;
                        var bb = ByteBuffer.Wrap(pending.ToArray(), pending.Count);
                        var req = Message.PrefixMessage(bb, p, ref bl, ref len);
                        if (req == null) break;
                        pending.RemoveRange(0, bb.Position + bl + 7);
                        req.ParseHeader(); req.ParseBody();
                        var type = req.Header.GetString("35");
                        Send(s, p, Packet.CreateResponseMessage(req, 0));
                        if (type == "1001") { Logins.Add(req[0]); Send(s, p, Quote(int.Parse(req[0].GetString("1")))); }
                    }
                }
            }
            catch { }
        }

        Message Quote(int level)
        {
            var m = Packet.CreateRequestMessage("1006");
            var row = m.NewRow();
            row.SetString("3", "c1").SetString("4", "EX").SetString("20", "Copper").SetLong("8", Price).SetLong("21", 10000)
               .SetLong("14", 3).SetLong("11", 30).SetLong("13", 120).SetLong("22", 100);
            for (int i = 1; i <= level; i++)
            {
                row.SetLong("11" + i.ToString("00000"), Price - i).SetLong("12" + i.ToString("00000"), i)
                   .SetLong("21" + i.ToString("00000"), Price + i).SetLong("22" + i.ToString("00000"), 10 + i);
            }
            return m;
        }

        static void Send(NetworkStream s, Packet p, Message m) { var o = p.Pack(m); s.Write(o.Buffer(), o.Position, o.Limit - o.Position); }

        public void DropClients() { lock (clients) { clients.ForEach(c => c.Close()); clients.Clear(); } }

        public void Dispose() { listener.Stop(); DropClients(); }
    }

    public class QuotationClientTests
    {
        static QuotationInfo Next(BlockingCollection<QuotationInfo> q) { Assert.True(q.TryTake(out var i, 10000), "no quote"); return i; }

        [Fact]
        public void LoginThenPushedQuoteArrivesAndIsReplayedToNewSubscriber()
        {
            using (var server = new LoopbackQuotationServer())
            {
                var client = new QuotationClient(IPAddress.Loopback, server.Port, 5) { UserId = "u1" };
                var quotes = new BlockingCollection<QuotationInfo>();
                var states = new ConcurrentQueue<QuotationState>();
                client.StateChanged += (s, e) => states.Enqueue(e.Data);
                client.QuotationChanged += (s, e) => quotes.Add(e.Data);
                client.Connect();
                try
                {
                    Assert.True(server.Logins.TryTake(out var login, 10000), "no login");
                    Assert.Equal(5, login.GetInt("1"));
                    Assert.Equal("u1", login.GetString("101"));

                    var q = Next(quotes);
                    Assert.Equal(new object[] { "EX", "c1", 10250L, 3L }, new object[] { q.ExchangeId, q.ContractId, q.New, q.Qtt });
                    Assert.Equal(5, q.Buy.Length);
                    Assert.Equal(new[] { 10249L, 1L }, q.Buy[0]);
                    Assert.Equal(new[] { 10255L, 15L }, q.Sell[4]);
                    Assert.Same(q, client["EX", "c1"]);
                    Assert.Contains(QuotationState.ConnectInited, states);

                    // A subscriber joining later gets the cached quote at once.
                    var replay = new List<QuotationInfo>();
                    client.QuotationChanged += (s, e) => replay.Add(e.Data);
                    Assert.Same(q, Assert.Single(replay));
                }
                finally { client.Close(); }
            }
        }

        [Fact]
        public void LostConnectionCountsDownThenReconnectsAndLogsInAgain()
        {
            using (var server = new LoopbackQuotationServer())
            {
                var client = new QuotationClient(IPAddress.Loopback, server.Port, 1) { UserId = "u1" };
                var ticks = new ConcurrentQueue<int>();
                client.TimeToReConnect += (s, e) => ticks.Enqueue(e.Data);
                client.Connect();
                try
                {
                    Assert.True(server.Logins.TryTake(out _, 10000), "no login");
                    server.DropClients();
                    Assert.True(server.Logins.TryTake(out var again, 15000), "no second login");
                    Assert.Equal("u1", again.GetString("101"));
                    Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, ticks.ToArray());
                }
                finally { client.Close(); }
            }
        }

        /// <summary>A client whose countdown nobody follows (as the manage home page's) reconnects all the same.</summary>
        [Fact]
        public void LostConnectionReconnectsWithoutACountdownSubscriber()
        {
            using (var server = new LoopbackQuotationServer())
            {
                var client = new QuotationClient(IPAddress.Loopback, server.Port, 1) { UserId = "u1" };
                client.Connect();
                try
                {
                    Assert.True(server.Logins.TryTake(out _, 10000), "no login");
                    server.DropClients();
                    Assert.True(server.Logins.TryTake(out _, 15000), "no second login");
                }
                finally { client.Close(); }
            }
        }
    }

    public class QuotationControlTests
    {
        static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Until(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.True(done(), "timed out");
        }

        [Fact]
        public void PushedQuoteShowsInListAndDetailAndWatchListAddsAndDeletes()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data/quotations/choose"));
            using (var server = new LoopbackQuotationServer())
            using (var form = new System.Windows.Forms.Form())
            {
                var key = "EX\0c1";
                var control = new QuotationControl(IPAddress.Loopback, server.Port, new Dictionary<string, bool> { { key, false } }) { Dock = DockStyle.Fill };
                control.Client.UserId = "u1";
                form.Controls.Add(control);
                form.Show();
                DORVITECControl.FireActive(form, form, null, null);
                control.Client.Connect();
                try
                {
                    var list = Field<Quotations>(control, "quotations");
                    var watch = Field<Quotations>(control, "userChooseQuotations");
                    var detail = Field<ContractQuotation>(control, "contractQuotation");
                    Until(() => list.Items.ContainsKey(key) && Field<DrawingLabel>(detail, "contractName").Text == "Copper(c1)");
                    var row = list.Items[key];
                    Assert.Equal(new[] { "c1", "Copper", "102.50", "2.50", 0.025.ToString("P"), "102.49", "1" },
                        row.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(7).Select(x => x.Text).ToArray());
                    Assert.Equal("102.50", Field<System.Windows.Forms.Label>(detail, "newPrice").Text);

                    // Watch list: add from the quote list, then delete from the watch list.
                    row.Selected = true;
                    list.ContextMenuStrip.Show(list, new System.Drawing.Point(5, 5));
                    Assert.True(list.ContextMenuStrip.Visible);   // the right-click menu opens over the selected row
                    list.ContextMenuStrip.Close();
                    Field<ToolStripMenuItem>(list, "addUserChooseItem").PerformClick();
                    Assert.True(watch.Items.ContainsKey(key));
                    var choose = Field<object>(control, "userChoose");
                    Func<bool> chosen = () => (bool)choose.GetType().GetMethod("Contains").Invoke(choose, new object[] { "EX", "c1" });
                    Assert.True(chosen());

                    Field<System.Windows.Forms.TabControl>(control, "tabControl").SelectedIndex = 1;
                    watch.Items[key].Selected = true;
                    Field<ToolStripMenuItem>(watch, "deleteUserChooseItem").PerformClick();
                    Assert.False(watch.Items.ContainsKey(key));
                    Assert.False(chosen());
                }
                finally { control.Client.Close(); }
            }
        }

        static QuotationInfo Book(int buys, int sells) => new QuotationInfo
        {
            ExchangeId = "EX", ContractId = "c1", ContractName = "Copper", New = 10250, BasePrice = 10000, UpLimit = 11000, DownLimit = 9000,
            Buy = Enumerable.Range(1, buys).Select(i => new[] { 10250L - i, (long)i }).ToArray(),
            Sell = Enumerable.Range(1, sells).Select(i => new[] { 10250L + i, (long)i }).ToArray()
        };

        static void Draw(ContractQuotation detail, QuotationInfo q) =>
            typeof(ContractQuotation).GetMethod("OnQuotationChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(detail, new object[] { q, null });

        /// <summary>A 5/5 book that turns 4/6 (same total) gets a grid of 4 buy and 6 sell rows.</summary>
        [Fact]
        public void DetailRebuildsDepthWhenBuyAndSellLevelsShiftAtTheSameTotal()
        {
            using (var detail = new ContractQuotation())
            {
                Draw(detail, Book(5, 5));
                Draw(detail, Book(4, 6));
                Assert.Equal(4, Field<List<System.Windows.Forms.Label[]>>(detail, "buy").Count);
                var sell = Field<List<System.Windows.Forms.Label[]>>(detail, "sell");
                Assert.Equal(6, sell.Count);
                Assert.Equal("102.56", sell[5][1].Text);
            }
        }

        [Fact]
        public void LimitPriceClicksReportTheirOwnLimitType()
        {
            using (var detail = new ContractQuotation())
            {
                Draw(detail, Book(5, 5));
                var clicks = new List<(int, long)>();
                detail.ItemClicked += (s, e) => clicks.Add((e.TypeCode, e.Value));
                foreach (var name in new[] { "highLimitPrice", "lowLimitPrice" })
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(detail, name), new object[] { EventArgs.Empty });
                Assert.Equal(new[] { ((int)RowType.UP | (int)MaskBit.PRICEMask, 11000L), ((int)RowType.DOWN | (int)MaskBit.PRICEMask, 9000L) }, clicks);
            }
        }
    }
}
