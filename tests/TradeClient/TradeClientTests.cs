using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace JALRITIA.Tests.TradeClient
{
    /// <summary>
    /// The stand-in exchange server (a copy on free ports) and one trade client started through
    /// Program.Start with the hand-off fields of a real log-in at the auth server.
    /// </summary>
    public sealed class TradeClientFixture : IDisposable
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
        readonly Process server;
        readonly string dir = Path.Combine(Path.GetTempPath(), "t021-es-" + Guid.NewGuid().ToString("N"));
        public int Auth, Trade, Quotation;
        public TradeMainForm Form;
        public string[] HandOff;

        public TradeClientFixture()
        {
            string bin = Path.Combine(Root, "stubs", "ExchangeServer", "bin", "Debug");
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(bin)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(bin))
            {
                Directory.CreateDirectory(Path.Combine(dir, Path.GetFileName(d)));
                foreach (string f in Directory.GetFiles(d)) File.Copy(f, Path.Combine(dir, Path.GetFileName(d), Path.GetFileName(f)));
            }
            // Port 0: the stand-in listens on free ports it takes itself and prints them (a port found free here
            // and let go could be taken by another listener before the stand-in binds it).
            File.WriteAllText(Path.Combine(dir, "ports.txt"), "login 0\nauth 0\ntrade 0\nquotation 0\nset quoteMs 500\n");
            server = Process.Start(new ProcessStartInfo("mono", "ExchangeServer.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
            server.OutputDataReceived += (s, e) =>
            {
                var m = System.Text.RegularExpressions.Regex.Match(e.Data ?? "", "^(auth|trade|quotation) listening on 127.0.0.1:(\\d+)");
                if (m.Success && m.Groups[1].Value == "auth") Auth = int.Parse(m.Groups[2].Value);
                if (m.Success && m.Groups[1].Value == "trade") Trade = int.Parse(m.Groups[2].Value);
                if (m.Success && m.Groups[1].Value == "quotation") Quotation = int.Parse(m.Groups[2].Value);
            };
            server.BeginOutputReadLine();
            TradeClientTests.Until(() => Auth != 0 && Trade != 0 && Quotation != 0);
            Form = Start("trader1");
        }

        /// <summary>A stand-in for Login.exe: a script that notes the arguments it was started with.</summary>
        public string LoginMark { get { return Path.Combine(dir, "login.started"); } }

        /// <summary>Logs in at the auth server and starts a client with Login's 16 hand-off fields (the
        /// authentication address is the gateway's, as Login hands it off with an empty LoginParse).</summary>
        TradeMainForm Start(string user)
        {
            string ticket = null, opId = null;
            var done = new ManualResetEvent(false);
            // JALRITIA.DORVITEC.Trade's own log-in at the auth server (the one Datas uses to re-login).
            Action<IPacketResult<LoginResponse>> response = r =>
            {
                if (r.IsSuccess) { ticket = r.Result.Ticket; opId = r.Result.OperatorId.ToString(); }
                done.Set();
            };
            typeof(Datas).Assembly.GetType("JALRITIA.DORVITEC.Trade.ClientForAuthenticate").GetMethod("Login").Invoke(null,
                new object[] { IPAddress.Loopback, Auth, user, "123456", "zh-CN", "1", (Action<BoxMessage>)(m => { }), response });
            Assert.True(done.WaitOne(20000) && ticket != null, "log-in at the auth server");
            string[] a = { ticket, opId, user, "127.0.0.1", Trade.ToString(), "127.0.0.1", Quotation.ToString(), "zh-CN", "123456",
                "127.0.0.1", Trade.ToString(), Path.Combine(dir, "login.sh"), "C00001001", DateTime.Today.ToString("yyyyMMdd"), "", "0" };
            HandOff = a;
            File.WriteAllText(a[11], "#!/bin/sh\necho \"$@\" > '" + LoginMark + "'\n");
            Process.Start("chmod", "+x " + a[11]).WaitForExit();
            TradeMainForm form = null;
            var ui = new Thread(() => { form = JALRITIA.DORVITEC.Trade.Program.Start(a); JALRITIA.DORVITEC.Trade.Program.Run(form, a[11]); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Start is over when the progress dialog has closed after both the data and the quotes.
            TradeClientTests.Until(() => form != null && form.IsHandleCreated && form.Datas.LocalExchange != null
                && !(bool)form.Invoke((Func<bool>)(() => Application.OpenForms.OfType<InitForm>().Any())), 60);
            return form;
        }

        public void Command(string line) { server.StandardInput.WriteLine(line); server.StandardInput.Flush(); }

        public void Dispose()
        {
            try { server.Kill(); server.WaitForExit(5000); } catch { }
            try { if (!Form.IsDisposed) Form.BeginInvoke((Action)Form.Close); } catch { }
            try { Directory.Delete(dir, true); } catch { }
        }
    }

    /// <summary>Log out closes the client, so it runs last.</summary>
    public class LogOutLast : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase
        {
            return cases.OrderBy(c => c.TestMethod.Method.Name.StartsWith("LogOut"));
        }
    }

    [TestCaseOrderer("JALRITIA.Tests.TradeClient.LogOutLast", "JALRITIA.Tests")]
    public class TradeClientTests : IClassFixture<TradeClientFixture>
    {
        readonly TradeClientFixture fx;
        public TradeClientTests(TradeClientFixture fx) { this.fx = fx; }

        public static void Until(Func<bool> condition, int seconds = 30)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(100);
            }
        }

        T OnUi<T>(Func<T> f) { return (T)fx.Form.Invoke(f); }

        string ClientId()
        {
            string id = null;
            fx.Form.Datas.LocalChanged += (s, e) => id = id ?? e.Data.ClientId;
            return id;
        }

        OrderInfo Order(long price, bool buy = true, OffsetFlag offset = OffsetFlag.Open, long qtt = 1)
        {
            Datas d = fx.Form.Datas;
            OrderInfo o = d.CreateOrderRequest(d.ContractItems["001", "AG01"], ClientId(), buy, offset, OrderType.Default, true, price, qtt);
            Assert.Equal(0, d.Order(o, null, null));
            return o;
        }

        /// <summary>Fills at the limit price: the order is answered and its deal pushes are in (the order's left qtt is 0).</summary>
        void Filled(long price, bool buy = true, OffsetFlag offset = OffsetFlag.Open, long qtt = 1)
        {
            Datas d = fx.Form.Datas;
            OrderInfo o = Order(price, buy, offset, qtt);
            Until(() => o.OrderId != null && d.OrderItems[o.OrderId] != null && d.OrderItems[o.OrderId].LeftQtt == 0);
        }

        long DetailQtt(Datas d)
        {
            long qtt = 0;
            d.PositionDetailItems.Look(null, ds => qtt = ds.Where(x => x.ContractId == "AG01" && x.BuyDirection).Sum(x => x.PositionQtt));
            return qtt;
        }

        /// <summary>Two opens make two details; a close of 3 closes both (one deal each) and frees their margin.</summary>
        [Fact]
        public void Close_ShrinksThePositionAndItsDetails_AndFreesTheMargin()
        {
            Datas d = fx.Form.Datas;
            Filled(5500, qtt: 2);
            Filled(5500);
            var p = d.PositionItems[ClientId(), "001", "AG01"];
            long qtt = p.BuyTotalQtt, margin = d.AccountItems["CNY"].PositionOccpReal;
            var closes = new List<DealInfo>();
            d.DealItems.Dealed += (s, e) => { lock (closes) if (e.Data.OffsetFlag == OffsetFlag.Close) closes.Add(e.Data); };
            Filled(4500, false, OffsetFlag.Close, 3);
            Assert.Equal(qtt - 3, p.BuyTotalQtt);
            Assert.Equal(p.BuyTotalQtt, DetailQtt(d));
            Assert.True(d.AccountItems["CNY"].PositionOccpReal < margin);
            lock (closes) Assert.True(closes.Count >= 2 && closes.All(x => x.OperateType == OperateType.PactClose));
        }

        /// <summary>A new log-in after fills, a close and a resting order loads the positions and funds the session has.</summary>
        [Fact]
        public void ReLogin_AfterAFill_LoadsThePositionsAndFundsOfTheSession()
        {
            Datas d = fx.Form.Datas;
            Filled(5500, qtt: 2);
            Filled(4500, false, OffsetFlag.Close);
            OrderInfo resting = Order(4600);
            Until(() => resting.OrderId != null);
            string[] a = fx.HandOff;
            var again = new Datas(a[0], a[2], a[8], long.Parse(a[1]), IPAddress.Parse(a[3]), int.Parse(a[4]), Language.zh_CN, "1", IPAddress.Parse(a[9]), int.Parse(a[10]));
            var errors = new List<Exception>();
            bool inited = false;
            again.DataIniting += (s, e) => { };
            again.DataInited += (s, e) => inited = true;
            again.BoxMessaged += m => { };
            again.TimeToReConnect += (s, e) => { };
            again.Exception += (s, e) => { lock (errors) errors.Add(e.Data); };
            d.QuotaionItems.Look(qs => { foreach (var q in qs) again.AddQuotation(q); });
            again.Connect();
            try
            {
                Until(() => inited || errors.Count > 0);
                lock (errors) Assert.Empty(errors);
                Position p = d.PositionItems[ClientId(), "001", "AG01"], q = again.PositionItems[ClientId(), "001", "AG01"];
                Assert.Equal(new[] { p.BuyTotalQtt, p.BuyDeposit, p.BuyTotalCost }, new[] { q.BuyTotalQtt, q.BuyDeposit, q.BuyTotalCost });
                AccountInfo x = d.AccountItems["CNY"], y = again.AccountItems["CNY"];
                Assert.Equal(new[] { x.AvlbFund - x.RealtimeBalance, x.FrzOrder, x.PositionOccpReal, x.TradePoundage, x.CnyBalance },
                    new[] { y.AvlbFund - y.RealtimeBalance, y.FrzOrder, y.PositionOccpReal, y.TradePoundage, y.CnyBalance });
            }
            finally { again.Close(); }
        }

        /// <summary>A short above the balance price (the last close, 50.00) is in profit: 静态权益 leaves the floating profit out, 动态权益 adds it once.</summary>
        [Fact]
        public void Equity_OfAPositionInProfit_CountsTheFloatingProfitOnce()
        {
            Datas d = fx.Form.Datas;
            Filled(5500);   // the last price goes to the upper limit; then every long is closed below it
            Filled(5400, false, OffsetFlag.Close, d.PositionItems[ClientId(), "001", "AG01"].BuyTotalQtt);
            AccountInfo a = d.AccountItems["CNY"];
            long equity = a.TotalFundStatic, fees = a.TradePoundage;
            Filled(5350, false, OffsetFlag.Open, 2);
            Until(() => a.AbsoluteBalance > 0);
            Assert.Equal(equity - (a.TradePoundage - fees), a.TotalFundStatic);
            Assert.Equal(a.TotalFundStatic + a.AbsoluteBalance, a.TotalFundDynamic);
        }

        /// <summary>A deal and a cancel of the user's orders become unread local notices that 通知查询 lists; the type, contract and
        /// read filters narrow the list; a selection and 全部已读 mark them read, which the list read again from the file keeps.</summary>
        [Fact]
        public void DealAndCancelNotices_AreListedFilteredAndMarkedRead()
        {
            File.Delete(Path.Combine(JALRITIA.DORVITEC.Trade.Data.UserConfig.HOME, "data", "trader1", "Bulletins", DateTime.Today.ToString("yyyyMMdd")));
            Datas d = fx.Form.Datas;
            Filled(5500);
            OrderInfo o = d.CreateOrderRequest(d.ContractItems["001", "AG02"], ClientId(), true, OffsetFlag.Open, OrderType.Default, true, 4600, 3);
            Assert.Equal(0, d.Order(o, null, null));
            Until(() => o.OrderId != null);
            Assert.True(d.CancelOrder(o.ClientId, null, null, o.OrderId));
            Until(() => o.State == OrderState.Canceled);
            var page = OnUi(() => FindAll<BulletinPage>(fx.Form).First());
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            Func<string, Control> field = n => (Control)typeof(BulletinPage).GetField(n, flags).GetValue(page);
            var list = (ListView)field("bulletins");
            Func<string, int, string[]> pick = (combo, i) =>
            {
                fx.Form.Invoke((Action)(() => ((ComboBox)field(combo)).SelectedIndex = i));
                Until(() => OnUi(() => page.Enabled));
                return OnUi(() => list.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text + " " + x.SubItems[4].Text).ToArray());
            };
            fx.Form.Invoke((Action)(() =>
            {
                ((System.Windows.Forms.TabControl)page.Parent.Parent).SelectedTab = (TabPage)page.Parent;
                ((System.Windows.Forms.TabControl)field("tabControl")).SelectedTab = (TabPage)list.Parent;
            }));
            Assert.Equal(new[] { "成交回报 AG01 未读", "撤单 AG02 未读" }, pick("readType", 0));
            Assert.Equal(new[] { "撤单 AG02 未读" }, pick("bulletinType", 2));
            pick("bulletinType", 0);
            pick("exchangeId", 1);
            Assert.Equal(new[] { "成交回报 AG01 未读" }, pick("contractId", 1));
            pick("contractId", 0);
            fx.Form.Invoke((Action)(() => list.Items[1].Selected = true));
            Assert.Equal(new[] { "成交回报 AG01 未读" }, pick("readType", 1));
            fx.Form.Invoke((Action)(() => typeof(Control).GetMethod("OnClick", flags).Invoke(field("readAll"), new object[] { EventArgs.Empty })));
            Until(() => pick("readType", 0).Length == 2 && pick("readType", 2).Length == 2);
            Assert.Empty(pick("readType", 1));
        }

        [Fact]
        public void ContractInfoPage_ListsTheContractsWithTheirDays()
        {
            var page = OnUi(() => FindAll<ContractInfoPage>(fx.Form).First());
            fx.Form.Invoke((Action)(() => ((System.Windows.Forms.TabControl)page.Parent.Parent).SelectedTab = (TabPage)page.Parent));
            var list = OnUi(() => (ListView)typeof(ContractInfoPage).GetField("contracts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page));
            Until(() => OnUi(() => list.Items.Count == 2));
            Assert.Equal("2026-01-05 09:00", OnUi(() => list.Items[0].SubItems["BeginDay"].Text));
        }

        /// <summary>The board's row-height buttons change its height; the trade part below gives way.</summary>
        [Fact]
        public void BoardHeightButtons_ChangeTheBoardHeight()
        {
            var board = OnUi(() => FindAll<JALRITIA.DORVITEC.Trade.Quotation.QuotationControl>(fx.Form).First());
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            Func<string, Control> button = n => (Control)board.GetType().GetField(n, flags).GetValue(board);
            int height = OnUi(() => board.Height), below = OnUi(() => FindAll<FastOrderControl>(fx.Form).First().Parent.Parent.Top);
            fx.Form.Invoke((Action)(() => typeof(Control).GetMethod("OnClick", flags).Invoke(button("heightBigButton"), new object[] { EventArgs.Empty })));
            Assert.Equal(height + 2, OnUi(() => board.Height));
            Assert.Equal(below + 2, OnUi(() => FindAll<FastOrderControl>(fx.Form).First().Parent.Parent.Top));
            fx.Form.Invoke((Action)(() => typeof(Control).GetMethod("OnClick", flags).Invoke(button("heightSmallButton"), new object[] { EventArgs.Empty })));
            Assert.Equal(height, OnUi(() => board.Height));
        }

        /// <summary>The order entry's result box shows its text at the start layout, after a row-height button and after the splitter was dragged.</summary>
        [Fact]
        public void OrderEntryResultBox_ShowsItsText_AfterTheBoardHeightButtonsAndTheSplitter()
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var entry = OnUi(() => FindAll<FastOrderControl>(fx.Form).First());
            var board = OnUi(() => FindAll<JALRITIA.DORVITEC.Trade.Quotation.QuotationControl>(fx.Form).First());
            Func<object, string, Control> field = (o, n) => (Control)o.GetType().GetField(n, flags).GetValue(o);
            Control mark = field(entry, "mark"), qtt = field(entry, "orderQtt"), buy = field(entry, "buyButton");
            var contracts = (ComboBox)field(entry, "contractId");
            Action shows = () => fx.Form.Invoke((Action)(() =>
            {
                mark.Text = "";
                qtt.Text = "";
                typeof(Control).GetMethod("OnClick", flags).Invoke(buy, new object[] { EventArgs.Empty });
                Assert.Contains("申报数量超出范围", mark.Text);
                Assert.True(mark.Visible && mark.ClientSize.Height >= TextRenderer.MeasureText(mark.Text, mark.Font).Height, "result box " + mark.Height + " px high");
                Thread.Sleep(60);   // the entry drops a click within 50 ms of the last one
            }));
            fx.Form.Invoke((Action)(() => contracts.SelectedItem = contracts.Items.OfType<ContractInfo>().First(c => c.ContractId == "AG01")));
            shows();
            fx.Form.Invoke((Action)(() => typeof(Control).GetMethod("OnClick", flags).Invoke(field(board, "heightBigButton"), new object[] { EventArgs.Empty })));
            shows();
            var splitter = OnUi(() => fx.Form.Controls.OfType<Splitter>().Single());
            int height = OnUi(() => board.Height);
            fx.Form.Invoke((Action)(() => splitter.SplitPosition = height - 40));
            Assert.Equal(height - 40, OnUi(() => board.Height));
            shows();
            fx.Form.Invoke((Action)(() => splitter.SplitPosition = height));
            shows();
        }

        [Fact]
        public void Start_LoadsTheInitSetsHostsThePagesAndTheQuotationBoard()
        {
            Datas d = fx.Form.Datas;
            Assert.Equal("001", d.LocalExchange.ExchangeId);
            Assert.NotNull(d.ContractItems["001", "AG01"]);
            Assert.True(OnUi(() => FindAll<JALRITIA.DORVITEC.Trade.Quotation.QuotationControl>(fx.Form).Any()));
            Assert.True(OnUi(() => FindAll<OrdersPage>(fx.Form).Any() && FindAll<FastOrderControl>(fx.Form).Any()));
        }

        static IEnumerable<T> FindAll<T>(Control c) where T : Control
        {
            foreach (Control x in c.Controls)
            {
                if (x is T) yield return (T)x;
                foreach (T y in FindAll<T>(x)) yield return y;
            }
        }

        [Fact]
        public void Order_ShowsAsOrderThenDealAndPosition_AndFundsChange()
        {
            Datas d = fx.Form.Datas;
            var seen = new List<string>();
            d.OrderItems.Ordered += (s, e) => { lock (seen) seen.Add("order"); };
            d.DealItems.Dealed += (s, e) => { lock (seen) seen.Add("deal"); };
            d.PositionItems.Changed += (s, e) => { lock (seen) seen.Add("position"); };
            d.AccountItems.AccountChanged += (s, e) => { lock (seen) seen.Add("funds"); };
            lock (seen) seen.Clear();
            Order(5500);   // at the upper limit: crosses the last price and fills at once
            Until(() => { lock (seen) return seen.Contains("deal") && seen.Contains("position") && seen.Contains("funds"); });
            lock (seen) Assert.True(seen.IndexOf("order") >= 0 && seen.IndexOf("order") < seen.IndexOf("deal"));
        }

        [Fact]
        public void Cancel_OfAnOpenOrder()
        {
            Datas d = fx.Form.Datas;
            OrderInfo canceled = null;
            d.OrderItems.Canceled += (s, e) => canceled = e.Data;
            OrderInfo open = null;
            EventHandler<JALRITIA.DORVITEC.Trade.DataEventArgs<OrderInfo>> h = (s, e) => { if (e.Data.OrderPrice == 4500) open = e.Data; };
            d.OrderItems.Ordered += h;
            Order(4500);   // at the lower limit: rests
            Until(() => open != null && open.OrderId != null);
            Assert.True(d.CancelOrder(open.ClientId, null, null, open.OrderId));
            Until(() => canceled != null && canceled.OrderId == open.OrderId);
        }

        [Fact]
        public void PushedBulletin_ShowsItsDesktopMessageAtItsPlace_ThePopUpStyleItsForm_AndTheSearchFindsIt()
        {
            fx.Command("bulletin 交割通知 t021");
            Until(() => OnUi(() => Application.OpenForms.OfType<DesktopMessageForm>().Any()));
            var area = Screen.PrimaryScreen.WorkingArea;
            Assert.True(OnUi(() => Application.OpenForms.OfType<DesktopMessageForm>().All(f => f.Right == area.Width && f.Bottom <= area.Height)));
            fx.Command("bulletin pop 停牌通知 t021");
            Until(() => OnUi(() => Application.OpenForms.OfType<BulletinForm>().Any()));
            PageResult<JALRITIA.DORVITEC.Trade.Data.BulletinInfo> page = null;
            fx.Form.Datas.OnBulletinQueryRes += (s, e) => page = e.Data2;
            fx.Form.Datas.BulletinQuery("0", "交割", 0, 10, null, null);
            Until(() => page != null);
            Assert.Equal(new[] { "交割通知 t021" }, page.Select(b => b.Context));
        }

        BoxMessage ChangePassword(string old, string now)
        {
            BoxMessage? result = null;
            fx.Form.Datas.ChangePassword(old, now, m => { if (m == BoxMessage.ChangePasswordSuccess || m == BoxMessage.ChangePasswordFail) result = m; });
            Until(() => result != null);
            return result.Value;
        }

        [Fact]
        public void ChangePassword_OnTheAuthConnection_RefusesAWrongOldPassword_TheRightOneChangesIt()
        {
            Assert.Equal(BoxMessage.ChangePasswordFail, ChangePassword("wrong", "654321"));
            Assert.Equal(BoxMessage.ChangePasswordSuccess, ChangePassword("123456", "654321"));
            Assert.Equal(BoxMessage.ChangePasswordFail, ChangePassword("123456", "123456"));
            Assert.Equal(BoxMessage.ChangePasswordSuccess, ChangePassword("654321", "123456"));
        }

        [Fact]
        public void LogOut_ClosesTheClientAndStartsLogin()
        {
            // The top bar's log-out button calls LogOut.
            fx.Form.Invoke((Action)(() => typeof(TradeMainForm).GetMethod("LogOut", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(fx.Form, null)));
            Until(() => File.Exists(fx.LoginMark));
            Assert.True(fx.Form.IsDisposed);
            Assert.Equal("Trade", File.ReadAllText(fx.LoginMark).Trim());
        }
    }
}
