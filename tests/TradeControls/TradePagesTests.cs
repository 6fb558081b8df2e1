using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Tests.Trade;
using Xunit;
using static JALRITIA.Tests.Trade.DatasTests;

namespace JALRITIA.Tests.TradeControls
{
    /// <summary>
    /// Pages of the trade controls shown in a form and activated through TradeControl.FireActive with a trade Datas loaded
    /// by the replies and pushes of DatasTests; the test's Recorder stands as the ISender.
    /// </summary>
    public class TradePagesTests : IDisposable
    {
        class Recorder : ISender
        {
            public Datas Datas;
            public List<OrderInfo> Orders = new List<OrderInfo>();
            public List<string> Cancels = new List<string>();
            public void SyncServerTime() { }
            public OrderInfo CreateOrderRequest(ContractInfo contract, string clientId, bool buyDirection, OffsetFlag offsetFlag, OrderType orderType, bool depositWay, long orderPrice, long orderQtt)
            {
                return Datas.CreateOrderRequest(contract, clientId, buyDirection, offsetFlag, orderType, depositWay, orderPrice, orderQtt);
            }
            public int Order(OrderInfo info, AsyncCallback callback, object state) { Orders.Add(info); return 0; }
            public bool CancelOrder(string clientId, AsyncCallback callback, object state, params string[] ids) { Cancels.Add(clientId + ":" + string.Join(",", ids)); return true; }
            public void ChangePassword(string oldPassword, string newPassword, Action<BoxMessage> callback) { }
        }

        Datas datas;
        Recorder sender;
        Form form;
        ControlEvents events;

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
        }

        T Show<T>(T page) where T : TradeControl
        {
            datas = new DatasTests().Loaded();
            datas.LocalExchange = datas.ExchangeItems[Ex];
            UserSetData.Save(datas.UserId, new UserSet() { IsCheckOnOrder = false, IsCheckOnCancel = false });
            sender = new Recorder() { Datas = datas };
            form = new Form();
            page.Dock = DockStyle.Fill;
            form.Controls.Add(page);
            form.Show();
            TradeControl.FireActive(page, null, sender, datas, events = new ControlEvents());
            Pump(() => page.Enabled);
            return page;
        }

        static void Pump(Func<bool> done)
        {
            for (var end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            Application.DoEvents();
            Assert.True(done());
        }

        static T Get<T>(Control page, string name)
        {
            return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        static string[] Cells(ListView list, int row)
        {
            return list.Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>Buy 2 at 1000 (the reply gives order O1, after beforeReply), then the deal push fills it.</summary>
        void OrderAndDeal(bool deal = true, Action beforeReply = null)
        {
            var order = datas.CreateOrderRequest(datas.ContractItems[Ex, Contract], Client, true, OffsetFlag.Open, OrderType.Default, true, 1000, 2);
            typeof(OrderInfo).GetProperty("Seqeunce").SetValue(order, "500");
            Call(datas, "AddOrdering", false, order);
            beforeReply?.Invoke();
            Feed(datas, Wire("80", 0, 50, Row("11", "O1", "93", "0", "15", "1000", "16", "1", "17", "0", "18", "10", "19", "1", "23", "0")));
            if (deal)
                Feed(datas, Wire("953", null, 0, Row("1", "D1", "2", Ex, "3", Contract, "4", Client, "5", Client, "6", "1", "7", "1", "8", "0", "9", "1",
                    "10", "1000", "11", "2", "12", "200", "14", "2", "18", "S1", "19", "0", "20", "O1", "22", "1000", "23", "1", "24", "0", "25", "1", "36", "1", "37", "200")));
        }

        [Fact]
        public void FastOrderRefusesAnEmptyQuantityThenSendsTheOrderOfItsFields()
        {
            var page = Show(new FastOrderControl());
            var contractId = Get<ComboBox>(page, "contractId");
            Pump(() => contractId.Items.Count > 1);
            var price = Get<ComboBox>(page, "orderPrice");
            price.SelectedIndex = -1;
            price.Text = "12.5";
            contractId.SelectedItem = datas.ContractItems[Ex, Contract];
            var buy = Get<Button>(page, "buyButton");
            Pump(() => buy.GetType().GetProperty("Value").GetValue(buy) != null);
            buy.PerformClick();
            Assert.Contains("申报数量超出范围", Get<Control>(page, "mark").Text);
            Assert.Empty(sender.Orders);

            Get<Control>(page, "orderQtt").Text = "3";
            typeof(FastOrderControl).GetField("lastOrderTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, 0L);
            buy.PerformClick();
            var o = Assert.Single(sender.Orders);
            Assert.Equal(Contract, o.ContractId);
            Assert.True(o.BuyDirection);
            Assert.Equal(OffsetFlag.Open, o.OffsetFlag);
            Assert.Equal(StringUtils.DisplayToStorage(12.5), o.OrderPrice);
            Assert.Equal(3, o.OrderQtt);
        }

        /// <summary>A preset picked from the price list keeps its label and mode; a change of the user's contract filter
        /// that keeps the selected contract keeps it selected.</summary>
        [Fact]
        public void FastOrderKeepsThePickedPresetAndTheContractTheFilterKeeps()
        {
            var page = Show(new FastOrderControl());
            var contractId = Get<ComboBox>(page, "contractId");
            Pump(() => contractId.Items.Count > 1);
            var price = Get<ComboBox>(page, "orderPrice");
            price.SelectedIndex = 2;
            Assert.Equal("涨停价", price.Text);
            Assert.NotNull(Get<object>(page, "price"));

            contractId.SelectedItem = datas.ContractItems[Ex, Contract];
            typeof(FastOrderControl).GetMethod("OnUserContractChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { null, new JALRITIA.DORVITEC.Trade.DataEventArgs<string[]>(new[] { Contract }) });
            Pump(() => contractId.SelectedItem == datas.ContractItems[Ex, Contract]);
        }

        /// <summary>With no quotation of the contract yet, the price box takes focus, checks and steps the typed price.</summary>
        [Fact]
        public void FastOrderStepsATypedPriceWithoutAQuotation()
        {
            var page = Show(new FastOrderControl());
            var contractId = Get<ComboBox>(page, "contractId");
            Pump(() => contractId.Items.Count > 1);
            typeof(UserData).GetProperty("QuotaionItems").SetValue(datas, new QuotationInfoCollections());
            var price = Get<ComboBox>(page, "orderPrice");
            price.SelectedIndex = -1;
            price.Text = "12.5";
            contractId.SelectedItem = datas.ContractItems[Ex, Contract];
            Call(page, "OrderPrice_GotFocus", page, EventArgs.Empty);
            Call(page, "OrderPrice_LostFocus", page, EventArgs.Empty);
            Call(page, "OnPriceUpDown", true);
            Assert.True(double.Parse(price.Text) > 12.5);

            // With all the decimals typed, a digit still goes into the integer part.
            price.Text = "12." + new string('5', (int)price.GetType().GetProperty("Decimals").GetValue(price));
            price.SelectionStart = 1;
            var key = new KeyPressEventArgs('3');
            Call(price, "OnKeyPress", key);
            Assert.False(key.Handled);
        }

        [Fact]
        public void OrdersPageShowsThePushedDeal()
        {
            var page = Show(new OrdersPage());
            OrderAndDeal();
            var orders = Get<ListView>(page, "orders");
            Pump(() => orders.Items.Count == 1 && Cells(orders, 0).Contains("完全成交"));
            Assert.Contains("O1", Cells(orders, 0));
        }

        /// <summary>The list reloaded while the order waits for its reply counts it; the reply does not count it again.</summary>
        [Fact]
        public void OrdersPageCountsAnOrderReloadedBeforeItsReplyOnce()
        {
            var page = Show(new OrdersPage());
            var orders = Get<ListView>(page, "orders");
            OrderAndDeal(false, () =>
            {
                Call(page, "Init");
                Pump(() => orders.Items.Count == 1 && Get<long>(page, "_totalOrderQtt") == 2);
            });
            Pump(() => Cells(orders, 0).Contains("O1"));
            Assert.Equal(new long[] { 2, 2 }, new[] { Get<long>(page, "_totalOrderQtt"), Get<long>(page, "_totalLeftQtt") });
        }

        [Fact]
        public void DealsPageShowsThePushedDeal()
        {
            var page = Show(new DealsPage());
            OrderAndDeal();
            var deals = Get<ListView>(page, "deals");
            Pump(() => deals.Items.Count == 1);
            Assert.Contains("D1", Cells(deals, 0));
        }

        [Fact]
        public void CancelPageSendsTheCancelOfTheSelectedOrder()
        {
            var page = Show(new CancelPage());
            OrderAndDeal(false);
            var orders = Get<ListView>(page, "orders");
            Pump(() => orders.Items.Count == 1);
            orders.Items[0].Checked = true;
            Get<Button>(page, "cancelButton").PerformClick();
            Assert.Equal(new[] { Client + ":O1" }, sender.Cancels);
        }

        [Fact]
        public void PositionPageTotalsTheDeal()
        {
            var page = Show(new PositionPage());
            OrderAndDeal();
            var positions = Get<ListView>(page, "positions");
            Pump(() => positions.Items.Count > 0 && Get<long>(page, "buyTotalQtt") == 2);
            Assert.Equal(200, Get<long>(page, "buyDeposit"));
        }

        /// <summary>A deal of another client stays off this client's page; with linkage on, a click on a sell quantity
        /// cell raises that side's event and a click on a balance cell none.</summary>
        [Fact]
        public void PositionPageKeepsToItsClientAndLinksTheSellQuantityCells()
        {
            var page = Show(new PositionPage());
            Feed(datas, Wire("955", null, 0, Row("1", "D9", "2", Ex, "3", Contract, "4", "001M9", "5", "001M9", "6", "1", "7", "1", "8", "0", "9", "1",
                "10", "1000", "11", "5", "12", "500", "14", "5", "18", "S9", "19", "0", "20", "O9", "22", "1000", "23", "1", "24", "0", "25", "1", "36", "1", "37", "500")));
            OrderAndDeal();
            var positions = Get<ListView>(page, "positions");
            Pump(() => positions.Items.Count == 2 && Get<long>(page, "buyTotalQtt") == 2);
            Assert.Equal(Client, Cells(positions, 0)[1]);

            string got = "";
            events.PositionRowClicked += (s, e) => got += " " + e.IsBuyDirection + e.IsDepositWay + e.PriceOrQtt;
            foreach (int cell in new[] { 8, 9, 14 })
            {
                got += " " + cell + ":";
                var b = positions.Items[0].SubItems[cell].Bounds;
                Call(page, "positions_MouseClick", positions, new MouseEventArgs(MouseButtons.Left, 1, b.X + 2, b.Y + 2, 0));
            }
            Assert.Equal(" 8: 9: FalseTrueFalse 14: FalseFalseFalse", got);
        }

        /// <summary>The funds of Datas on the account page, and the deal's change of them.</summary>
        [Fact]
        public void AccountControlShowsTheFundsOfDatas()
        {
            var page = Show(new AccountControl());
            var avlb = Get<Control>(page.Controls.Cast<Control>().Single(c => c.GetType().Name == "AccountPage"), "avlbFund");
            Pump(() => avlb.Text == StringUtils.AsMoney(1000000));
            OrderAndDeal();
            Pump(() => avlb.Text == StringUtils.AsMoney(1000000 - 200 - 2));
        }

        [Fact]
        public void BulletinPageListsTheSavedNotices()
        {
            var info = new JALRITIA.DORVITEC.Trade.Controls.BulletinInfo(JALRITIA.DORVITEC.Trade.Controls.BulletinType.Deal, Ex, Contract, "T1", "deal text", DateTime.Now, false);
            BulletinData.Modify("u1", info);
            var page = Show(new BulletinPage());
            var list = Get<ListView>(page, "bulletins");
            Pump(() => list.Items.ContainsKey(info.Id));
        }

        class Bills : IBillConfig
        {
            public string Url { get; set; }
            public string this[string key] { get { return key; } }
            public string UrlParams { get { return ""; } }
            public string DownloadUrl { get { return Url.Replace("query", "download"); } }
            public string DOwnloadParams { get { return ""; } }
        }

        /// <summary>The web stand-in (a copy with one bill of member M1) lists the bill of the chosen date, the page
        /// downloads and shows it; a date without a bill lists none.</summary>
        [Fact]
        public void BillPageListsDownloadsAndShowsTheBillOfTheDate()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "JALRITIA.sln"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            string web = Path.Combine(Path.GetTempPath(), "bill" + Guid.NewGuid().ToString("N")), day = Path.Combine(web, "www", "bill", Member, "2026", "01", "05");
            Directory.CreateDirectory(day);
            File.WriteAllText(Path.Combine(day, Member + "_20260105_bill.html"), "<html>bill</html>");
            File.Copy(Path.Combine(repo, "stubs", "WebServer", "webserver.py"), Path.Combine(web, "webserver.py"));
            var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            free.Start();
            int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            BillPage.BillConfig = new Bills { Url = "http://127.0.0.1:" + port + "/bill/query" };
            Process server = Process.Start(new ProcessStartInfo("python3", Path.Combine(web, "webserver.py") + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                Pump(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } });
                var page = Show(new BillPage());
                string local = UserConfig.HOME + "data/u1/Reports/202601/05/bill.html";
                File.Delete(local);
                var reports = Get<ComboBox>(page, "reports");
                Get<DateTimePicker>(page, "date").Value = new DateTime(2026, 1, 5);
                Get<Button>(page, "searchButton").PerformClick();
                Pump(() => reports.Items.Count == 1 && reports.Items[0].ToString() == "bill.html");
                reports.SelectedIndex = 0;
                Pump(() => File.Exists(local));
                Assert.Equal("<html>bill</html>", File.ReadAllText(local));
                Get<DateTimePicker>(page, "date").Value = new DateTime(2026, 1, 6);
                Get<Button>(page, "searchButton").PerformClick();
                Pump(() => reports.Items.Count == 1 && reports.Items[0] as string == "没有报表");
            }
            finally
            {
                server.Kill();
                Directory.Delete(web, true);
            }
        }

        /// <summary>A play ends (Played) after the sound's length, with or without an audio device, so the sound plays again.</summary>
        [Fact]
        public void EventSoundEndsAfterItsLengthAndPlaysAgain()
        {
            string wav = "data/snd" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".wav";
            Directory.CreateDirectory(UserConfig.HOME + "data");
            using (var w = new BinaryWriter(File.Create(UserConfig.HOME + wav)))
            {
                w.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + 1600); w.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write(System.Text.Encoding.ASCII.GetBytes("data")); w.Write(1600); w.Write(new byte[1600]);   // 0.2 s
            }
            var sound = new Sound(wav, false);
            int played = 0;
            sound.Played += (s, e) => played++;
            Assert.True(sound.Play());
            Assert.False(sound.Play());
            Pump(() => played == 1);
            Assert.True(sound.Play());
            Pump(() => played == 2);
        }

        /// <summary>A chosen sound and its switch are saved; a fresh load of the user's file shows them.</summary>
        [Fact]
        public void SoundSetPageSavesAndReloads()
        {
            var uid = "snd" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var wav = "data/" + uid + "/fail.wav";
            var d = new Datas("T", uid, "p", 7, System.Net.IPAddress.Loopback, 1, Language.zh_CN, "1", System.Net.IPAddress.Loopback, 1);
            var page = new SoundSetPage();
            TradeControl.FireActive(page, null, d, d, new ControlEvents());
            System.IO.File.WriteAllBytes(UserConfig.HOME + wav, new byte[44]);
            Get<TextBox>(page, "orderFail").Text = UserConfig.HOME + wav;
            Get<CheckBox>(page, "isOrderFail").Checked = true;
            ((Dictionary<string, SoundData>)typeof(SoundData).GetField("dic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Remove(uid);
            var again = new SoundSetPage();
            TradeControl.FireActive(again, null, d, d, new ControlEvents());
            Assert.True(Get<CheckBox>(again, "isOrderFail").Checked);
            Assert.Equal(UserConfig.HOME + wav, Get<TextBox>(again, "orderFail").Text);
        }
    }
}
