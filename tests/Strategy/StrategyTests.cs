using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvoVo.Trading.Strategy;
using EvvoVo.Trading.Strategy.Spread;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.DORVITEC.Trade.Data;
using JALRITIA.Net;
using Xunit;
using Message = JALRITIA.Net.Message;
using static JALRITIA.Tests.Trade.DatasTests;

namespace JALRITIA.Tests.Strategy
{
    /// <summary>
    /// EvvoVo.Trading.Strategy's ratio arbitrage: the licence check of the entry, and behind it (a License made here) the
    /// window's strategies and orders, on a trade Datas fed with replies and pushes built here.
    /// </summary>
    public class StrategyTests
    {
        const string Ex = "001", Member = "M1", Client = "001M1", Cur = "086", A = "C1", B = "C2";

        static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static void Pump(Func<bool> until)
        {
            for (var end = DateTime.Now.AddSeconds(5); !until() && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            Assert.True(until());
        }

        static QuotationInfo Quote(long seq, string contract, long bid, long bidQtt, long ask, long askQtt)
        {
            return new QuotationInfo(seq, 93000, DateTime.Now.Ticks, contract, Ex, 1000, 1100, 900, 1000, 1000, 1000, 0, 0, 0, 0, 800, 1200, 1000, contract, 1000, 0,
                new[] { new long[] { bid, bidQtt }, new long[] { bid - 10, 10 } }, new[] { new long[] { ask, askQtt }, new long[] { ask + 10, 10 } });
        }

        /// <summary>A Datas after its init sets, with contracts C1 and C2 (tick 1, up to 100 lots) quoted 1000 / 1010.</summary>
        static Datas Loaded()
        {
            var datas = new Datas("T", "u1", "p", 7, IPAddress.Loopback, 1, Language.zh_CN, "1", IPAddress.Loopback, 1);
            datas.DataIniting += (s, e) => { };
            datas.DataInited += (s, e) => { };
            typeof(Datas).GetProperty("SessionId").SetValue(datas, "s");
            typeof(Datas).GetMethod("Clear", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(datas, null);
            Func<string, Dictionary<string, string>> contract = c => Row("1", Ex, "2", c, "3", c, "5", "G1", "10", "1", "22", "10", "24", "100", "25", "1",
                "30", Cur, "31", "1", "39", "1", "40", "1", "42", "1");
            Feed(datas, Wire("51", 0, 1, Row("1", Cur, "2", "CNY", "7", "1", "8", "1")));
            Feed(datas, Wire("53", 0, 2, Row("1", Member, "13", Client)));
            Feed(datas, Wire("52", 0, 3, Row("1", Ex, "2", "Ex", "3", Cur, "4", "T")));
            Feed(datas, Wire("54", 0, 4, contract(A), contract(B)));
            Feed(datas, Wire("55", 0, 5, Row("1", Member, "2", Cur, "3", "100000000")));
            for (int t = 56; t <= 61; t++) Feed(datas, Wire(t.ToString(), 0, t - 50));
            Feed(datas, Wire("62", 0, 12, Row("1", "1", "2", "dep", "3", "2", "4", "5"), Row("1", "1", "2", "fee", "3", "3", "4", "6")));
            Feed(datas, Wire("63", 0, 13, Row("1", "5", "2", "dep", "3", "1", "4", "1000", "5", "1", "6", "1000", "7", "1", "8", "0")));
            Feed(datas, Wire("64", 0, 14, Row("1", "6", "2", "fee", "3", ((int)ItemId.OpenPoundage).ToString(), "4", "10", "5", "1", "6", "10", "7", "1"),
                Row("1", "6", "2", "fee", "3", ((int)ItemId.ClosePoundage).ToString(), "4", "10", "5", "1", "6", "10", "7", "1")));
            Feed(datas, Wire("66", 0, 15, Row("1", A, "2", Ex, "3", "N", "6", "A"), Row("1", B, "2", Ex, "3", "N", "6", "A")));
            Feed(datas, Wire("67", 0, 16));
            Feed(datas, Wire("68", 0, 17, Row("1", Ex, "2", A, "3", "1"), Row("1", Ex, "2", B, "3", "1")));
            Feed(datas, Wire("69", 0, 18, Row("1", Ex, "2", "20260101")));
            Feed(datas, Wire("70", 0, 19, Row("1", Ex, "2", "G1", "3", "Goods")));
            datas.AddQuotation(Quote(1, A, 1000, 10, 1010, 10));
            datas.AddQuotation(Quote(2, B, 1000, 10, 1010, 10));
            datas.LocalExchange = datas.ExchangeItems[Ex];
            Pump(() => datas.QuotaionItems[Ex, A] != null && datas.QuotaionItems[Ex, B] != null);
            return datas;
        }

        /// <summary>Sends as Datas.Order does (sequence + index, AddOrdering), without a session; keeps what was sent.</summary>
        class Sender : ISender
        {
            public readonly List<OrderInfo> Orders = new List<OrderInfo>();
            public readonly List<string> Cancels = new List<string>();
            readonly Datas datas;
            long seq = 100;
            public Sender(Datas datas) { this.datas = datas; }
            public void SyncServerTime() { }
            public void ChangePassword(string oldPassword, string newPassword, Action<BoxMessage> callback) { }
            public OrderInfo CreateOrderRequest(ContractInfo contract, string clientId, bool buyDirection, OffsetFlag offsetFlag, OrderType orderType, bool depositWay, long orderPrice, long orderQtt)
            {
                return datas.CreateOrderRequest(contract, clientId, buyDirection, offsetFlag, orderType, depositWay, orderPrice, orderQtt);
            }
            public int Order(OrderInfo info, AsyncCallback callback, object state)
            {
                typeof(OrderInfo).GetProperty("Seqeunce").SetValue(info, (++seq) + "0");
                Orders.Add(info);
                return (int)Call(datas, "AddOrdering", false, info);
            }
            public bool CancelOrder(string clientId, AsyncCallback callback, object state, params string[] cancelOrderIds)
            {
                Cancels.AddRange(cancelOrderIds);
                return true;
            }
        }

        class Entry : ArbitrageStrategyEntry
        {
            public string Refusal;
            protected override void ShowRefusal(System.Windows.Forms.Form owner, string text) { Refusal = text; }
        }

        [Theory]
        [InlineData(1, 30)]   // refused by its code
        [InlineData(0, -1)]   // granted, but expired before the server's date
        public void EntryRefusedByTheLicenceReplyOpensNoWindow(int code, int days)
        {
            var datas = Loaded();
            using (var owner = new JALRITIA.DORVITEC.Controls.Form { Text = "T" })
            {
                owner.Show();
                var entry = new Entry();
                entry.Show(owner, datas, datas, new ControlEvents());
                var expired = DateTimeOffset.Now.AddDays(days).ToUnixTimeMilliseconds().ToString();
                Feed(datas, Wire(AuthenticateChecking.MESSAGE_TYPE, code, 9, Row("1", Member, "2", "7", "3", expired)));
                Pump(() => entry.Refusal != null);
                foreach (System.Windows.Forms.Form f in Application.OpenForms)
                    Assert.IsNotType<ArbitrageStrategyFormRate>(f);
            }
        }

        /// <summary>The window behind the check, contracts C1 (active) and C2 picked at a 1:1 ratio.</summary>
        class Window : IDisposable
        {
            public readonly Datas Datas = Loaded();
            public readonly Sender Sender;
            public readonly JALRITIA.DORVITEC.Controls.Form Main = new JALRITIA.DORVITEC.Controls.Form { Text = "T" };
            public readonly ArbitrageStrategyFormRate Form;
            public readonly StrategyControlRate Control;

            public Window()
            {
                Sender = new Sender(Datas);
                Main.Show();
                Form = new ArbitrageStrategyFormRate(Sender, Datas, new ControlEvents(), Main, new License(Member, "7", DateTime.Now.AddDays(30)));
                Form.Show(Main);
                Control = Field<StrategyControlRate>(Form, "strategyControl");
                var contractA = Field<ComboBox>(Control, "contractA");
                var contractB = Field<ComboBox>(Control, "contractB");
                Pump(() => contractA.Items.Count == 2 && contractB.Items.Count == 2);
                contractA.SelectedItem = Datas.ContractItems[Ex, A];
                contractB.SelectedItem = Datas.ContractItems[Ex, B];
                Field<TextBox>(Control, "qttA").Text = "1";
                Call(Control, "qttA_TextChanged", null, EventArgs.Empty);
                Field<TextBox>(Control, "qttB").Text = "1";
                Call(Control, "qttB_TextChanged", null, EventArgs.Empty);
                Assert.True(Field<Button>(Control, "addButton").Enabled);
            }

            public ListView List { get { return Field<ListView>(Control, "listView"); } }

            /// <summary>Fills the strategy fields: buy ratio &lt;= spread, plan lots on each leg.</summary>
            public void Fill(string spread, string plan)
            {
                Field<ComboBox>(Control, "isBuySpread").SelectedItem = StrategyUtils.GetIsBuySpread(true);
                Field<TextBox>(Control, "spread").Text = spread;
                Field<TextBox>(Control, "planQtt").Text = plan;
                Field<TextBox>(Control, "planQttSell").Text = plan;
                Field<TextBox>(Control, "passvn").Text = "0";
            }

            public StrategyInfo Add(string spread, string plan)
            {
                int count = List.Items.Count;
                Fill(spread, plan);
                Call(Control, "addButton_Click", null, EventArgs.Empty);
                Pump(() => List.Items.Count == count + 1);
                return (StrategyInfo)List.Items[count].Tag;
            }

            public void Dispose()
            {
                Form.Close();
                Main.Close();
            }
        }

        [Fact]
        public void AddModifyAndDeleteAStrategy()
        {
            using (var w = new Window())
            {
                var info = w.Add("1.00", "5");
                Assert.Equal(A, info.ActiveContractId);
                Assert.Equal(B, info.PassiveContractId);
                Assert.True(info.IsBuyDirection);
                Assert.Equal(CompareUnit.LESS_EQUAL, info.Compare);
                Assert.Equal(100, info.Spread);
                Assert.Equal(5, info.CanDoQtt);

                w.List.Items[0].Selected = true;
                w.Fill("0.98", "8");
                Call(w.Control, "modifyButton_Click", null, EventArgs.Empty);
                Assert.Equal(98, info.Spread);
                Assert.Equal(8, info.PlanQtt);
                Assert.Equal(8, info.CanDoQtt);
                Pump(() => w.List.Items[0].SubItems["strategy"].Text == info.ToString());

                Call(w.Control, "deleteButton_Click", null, EventArgs.Empty);
                Pump(() => w.List.Items.Count == 0);
            }
        }

        [Fact]
        public void SaveAndLoadAStrategySet()
        {
            using (var w = new Window())
            {
                w.Add("1.25", "4");
                var infos = Field<StrategyInfoCollections>(w.Form, "sinfos");
                infos.Save("test-set");
                w.List.Items[0].Selected = true;
                Call(w.Control, "deleteButton_Click", null, EventArgs.Empty);
                Pump(() => w.List.Items.Count == 0);

                var file = new FileInfo(Path.Combine(StrategyInfoCollections.GetRootDirectoryInfo().FullName, "test-set"));
                var item = new ToolStripMenuItem { Tag = new object[] { file, w.Datas.ContractItems[Ex, A], w.Datas.ContractItems[Ex, B] } };
                Call(w.Control, "LoadStrategyToolStripItemClick", item, EventArgs.Empty);
                Pump(() => w.List.Items.Count == 1);
                var loaded = (StrategyInfo)w.List.Items[0].Tag;
                Assert.Equal(125, loaded.Spread);
                Assert.Equal(4, loaded.PlanQtt);
                Assert.True(loaded.IsBuySpread);
                Assert.Equal(B, loaded.PassiveContractId);
            }
        }

        /// <summary>A minimum lot of 0 is refused (its multiple would divide by zero); 1 adds the strategy.</summary>
        [Fact]
        public void AZeroMinimumLotIsRefused()
        {
            using (var w = new Window())
            {
                w.Fill("1.00", "5");
                Field<TextBox>(w.Control, "minDiffQttTextBox").Text = "0";
                Call(w.Control, "addButton_Click", null, EventArgs.Empty);
                Application.DoEvents();
                Assert.Empty(w.List.Items);

                Field<TextBox>(w.Control, "minDiffQttTextBox").Text = "1";
                Assert.Equal(5, w.Add("1.00", "5").PlanQtt);
            }
        }

        /// <summary>
        /// Swapping a 2:3 pair (Yes in the question box) makes C2 active at 3:2; swapping back
        /// moves the pair's saved time schedule along with it.
        /// </summary>
        [Fact]
        public void SwappingThePairSwapsItsRatioAndItsSchedule()
        {
            Func<string, string> schedule = name => UserConfig.HOME + @"Strategy\Controls\" + name;
            File.Delete(schedule(A + "÷" + B));
            File.Delete(schedule(B + "÷" + A));
            using (var w = new Window())
            using (var yes = new System.Windows.Forms.Timer { Interval = 50 })
            {
                yes.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form f in Application.OpenForms)
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            ((Button[])f.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f))[0].PerformClick();
                            break;
                        }
                };
                yes.Start();
                Field<TextBox>(w.Control, "qttA").Text = "2";
                Call(w.Control, "qttA_TextChanged", null, EventArgs.Empty);
                Field<TextBox>(w.Control, "qttB").Text = "3";
                Call(w.Control, "qttB_TextChanged", null, EventArgs.Empty);

                Call(w.Control, "OnActivePassiveExchangeClick", null, EventArgs.Empty);
                Assert.Equal(B, Field<string>(w.Control, "activeContractId"));
                Assert.Equal(3, Field<int>(w.Control, "activeQty"));
                Assert.Equal(2, Field<int>(w.Control, "passiveQty"));

                var times = Field<ServerTimeCollections>(Field<ServerTimeLabel>(w.Form, "serverTimeLabel"), "times");
                times.Add("23:59:59", null, null, null, true, false);
                times.Save();
                Call(w.Control, "OnActivePassiveExchangeClick", null, EventArgs.Empty);
                Assert.Equal(A, Field<string>(w.Control, "activeContractId"));
                Assert.Equal(2, Field<int>(w.Control, "activeQty"));
                Assert.True(File.Exists(schedule(A + "÷" + B)));
                Assert.True(times.ContainsKey("23:59:59"));
            }
        }

        /// <summary>A time entered twice fires once, with its last setting, and can be deleted after it fired.</summary>
        [Fact]
        public void AScheduleTimeFiresOnceAndCanBeDeletedAfterwards()
        {
            var times = new ServerTimeCollections { Name = "test-times" };
            times.Add("23:59:59", null, null, null, true, false);
            times.Add("23:59:59", null, null, null, false, true);
            Assert.True(Assert.Single(times.CheckTime("23:59:59")).IsClearDeal);
            times.Delete("23:59:59");
            Assert.False(times.ContainsKey("23:59:59"));
        }

        /// <summary>
        /// Buy ratio 1010/1000 = 1.01 against a target of &lt;= 1.00: nothing. The active ask falls to
        /// 1000 x 3: buy 3 C1 at 1000, cancel it once acknowledged, and its fill of 2 is sold on C2
        /// at C2's bid.
        /// </summary>
        [Fact]
        public void SpreadCrossingTheTargetOrdersTheActiveLegAndHedgesItsFill()
        {
            using (var w = new Window())
            {
                w.Add("1.00", "5");
                w.List.Items[0].Checked = true;
                Call(w.Control, "startButton_Click", null, EventArgs.Empty);
                w.Datas.AddQuotation(Quote(3, B, 1000, 10, 1010, 10));
                Pump(() => w.Datas.QuotaionItems[Ex, B].Sequence == 3);
                Assert.Empty(w.Sender.Orders);

                w.Datas.AddQuotation(Quote(4, A, 990, 10, 1000, 3));
                Pump(() => w.Sender.Orders.Count == 1);
                var active = Assert.Single(w.Sender.Orders);
                Assert.Equal(A, active.ContractId);
                Assert.True(active.BuyDirection);
                Assert.Equal(1000, active.OrderPrice);
                Assert.Equal(3, active.OrderQtt);

                var seq = long.Parse(active.Seqeunce.Substring(0, active.Seqeunce.Length - 1));
                Feed(w.Datas, Wire("80", 0, seq, Row("11", "O1", "93", "0", "15", "1000", "16", "1", "17", "0", "18", "10", "19", "1", "23", "0")));
                Pump(() => w.Sender.Cancels.Count == 1);
                Assert.Equal("O1", w.Sender.Cancels[0]);

                Feed(w.Datas, Wire("953", null, 0, Row("1", "D1", "2", Ex, "3", A, "4", Client, "5", Client, "6", "1", "7", "1", "8", "0", "9", "1",
                    "10", "1000", "11", "2", "12", "200", "14", "2", "18", "S1", "19", "0", "20", "O1", "22", "1000", "23", "1", "24", "0", "25", "1", "36", "1", "37", "200")));
                Pump(() => w.Sender.Orders.Count == 2);
                var hedge = w.Sender.Orders[1];
                Assert.Equal(B, hedge.ContractId);
                Assert.False(hedge.BuyDirection);
                Assert.Equal(1000, hedge.OrderPrice);
                Assert.Equal(2, hedge.OrderQtt);
            }
        }
    }
}
