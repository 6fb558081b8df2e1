using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Data.Trade;
using JALRITIA.DORVITEC.Manage.Data.Trade.Strategy;
using JALRITIA.DORVITEC.Manage.Trade;
using JALRITIA.DORVITEC.Manage.Trade.Strategy;
using JALRITIA.Net;
using Xunit;
using Message = JALRITIA.Net.Message;
using Form = System.Windows.Forms.Form;

namespace JALRITIA.Tests.Screens005
{
    /// <summary>
    /// The screens of Manage.Trade opened as the menu opens them (Activator.CreateInstance, then
    /// DORVITECControl.FireActive with a Sender and Manage.Data's Datas) against the stand-in exchange server.
    /// </summary>
    public class Screens005Tests : IClassFixture<Screens005Tests.StandIn>
    {
        /// <summary>The stand-in exchange server, started from its build output, and DataInit loaded from it.</summary>
        public class StandIn : IDisposable
        {
            readonly Process process;
            public readonly StandInSender Sender;
            public readonly Datas Datas = Datas.Create();
            public static int Offset;

            public StandIn()
            {
                ManageData.ManageDataTests.RuntimeSettings();
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                // A copy of its build output listening some hundred ports above the shipped ones, beside any other running stand-in.
                string home = Path.Combine(Path.GetTempPath(), "standin005-" + Guid.NewGuid().ToString("N"));
                string bin = Path.Combine(dir, "stubs", "ExchangeServer", "bin", "Debug");
                Offset = Manage.ManagementClientTests.FreeOffset(Path.Combine(bin, "ports.txt"));
                foreach (string file in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(home, file.Substring(bin.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
                File.WriteAllLines(Path.Combine(home, "ports.txt"), File.ReadAllLines(Path.Combine(bin, "ports.txt"))
                    .Select(l => System.Text.RegularExpressions.Regex.Replace(l, @"^(\w+) (\d+)$", m => m.Groups[1].Value + " " + (int.Parse(m.Groups[2].Value) + Offset))));
                ProcessStartInfo info = new ProcessStartInfo("mono", "ExchangeServer.exe")
                {
                    WorkingDirectory = home,
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
                process = Process.Start(info);
                process.BeginOutputReadLine();
                Sender = new StandInSender(Datas);
                DataInit.Sender = Sender;
                DataInit.Datas = Datas;
                try
                {
                    DataInit.Init();
                    Pump(() => !DataInit.Initing && DataInit.GoodsNodes.Count > 0, null);
                }
                catch
                {
                    process.Kill();
                    throw;
                }
            }

            public void Dispose()
            {
                Sender.Close();
                process.Kill();
                process.WaitForExit();
            }
        }

        /// <summary>One connection a service (port 17100 + the service's hex digit); replies go into Datas.</summary>
        public class StandInSender : Sender
        {
            readonly Dictionary<ServiceMode, KeyValuePair<Client, string>> links = new Dictionary<ServiceMode, KeyValuePair<Client, string>>();
            readonly Datas datas;
            readonly Control ui = new Control();

            /// <summary>Replies are handed to Datas on the test's thread, after the sending handler has kept its sequence.</summary>
            public StandInSender(Datas datas) { this.datas = datas; ui.CreateControl(); }

            public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null)
            {
                KeyValuePair<Client, string> link;
                lock (links)
                    if (!links.TryGetValue(service, out link))
                    {
                        Client client = new Client();
                        string session = null;
                        client.ConnectInited += (s, e) => session = e.Data1;
                        client.DataReceived += (s, e) => { e.Data2.ParseBody(); ui.BeginInvoke(new Action(() => datas.AddMessage(e.Data2))); };
                        int id = (int)service;
                        client.Connect(IPAddress.Loopback, StandIn.Offset + 17100 + (id <= 10 ? id : Convert.ToInt32(((char)id).ToString(), 16)));
                        DateTime end = DateTime.Now.AddSeconds(30);
                        while (session == null && DateTime.Now < end) Thread.Sleep(50);
                        links[service] = link = new KeyValuePair<Client, string>(client, session);
                    }
                return link.Key[link.Value].Send(message, callback, obj);
            }

            public long Send(Message message, AsyncCallback callback = null, object obj = null) => Send(ServiceMode.TradeManagerServer, message, callback, obj);

            public void Close()
            {
                foreach (var l in links.Values) l.Key.Close();
            }
        }

        readonly StandIn standIn;
        readonly List<string> boxes = new List<string>();

        public Screens005Tests(StandIn standIn) { this.standIn = standIn; }

        /// <summary>The menu's way: the type from the DLL, a parameterless instance in a page, FireActive.</summary>
        T Open<T>(out Form host) where T : Control
        {
            T screen = (T)Activator.CreateInstance(typeof(T));
            host = new Form { Width = 1100, Height = 760 };
            screen.Dock = DockStyle.Fill;
            host.Controls.Add(screen);
            host.Show();
            DORVITECControl.FireActive(screen, host, standIn.Sender, standIn.Datas);
            return screen;
        }

        /// <summary>Runs the test with a timer that closes each message box and keeps its texts.</summary>
        void WithBoxes(Action body)
        {
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                {
                    boxes.Add(AllText(f));
                    f.Close();
                }
            };
            closer.Start();
            try { body(); }
            finally { closer.Stop(); }
        }

        static string AllText(Control c) => c.Text + string.Concat(c.Controls.Cast<Control>().Select(AllText));

        void Pump(Func<bool> done) => Pump(done, boxes);

        static void Pump(Func<bool> done, List<string> shown = null)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done(), shown == null ? null : string.Join(" | ", shown));
        }

        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Click(object o, string button) => F<Button>(o, button).PerformClick();

        static string[] Column(DataGridView grid, int cell) => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[cell].Value as string).ToArray();

        [Fact]
        public void ContractControl_QueryAddEditDelete_AndEmptyIdRefused()
        {
            Form host;
            ContractControl screen = Open<ContractControl>(out host);
            WithBoxes(() =>
            {
                DataGridView grid = F<DataGridView>(screen, "dgvContracts");
                Pump(() => F<ComboBox>(screen, "cbbTradingStrategy").Items.Count == 2 && F<ComboBox>(screen, "cbbClearingPrice").Items.Count == 3);
                Click(screen, "btnQuery");
                Pump(() => grid.Rows.Count == 2);
                Assert.Equal(new[] { "AG01", "AG02" }, Column(grid, 2));

                Click(screen, "btnClear");
                Click(screen, "btnAdd");
                Pump(() => boxes.Count == 1);
                Assert.Contains("请填写合约编号", boxes[0]);

                // A copy of AG01 under a new id: every field shown, then the id, the first deposit date and a delivery date.
                screen.ShowContractInfo(F<Dictionary<string, Contract>>(screen, "contractDict")["AG01"]);
                DataGridView deposits = F<DataGridView>(screen, "dgvDepositChange");
                Pump(() => deposits.Rows.Count == 1);
                TextBox id = F<TextBox>(screen, "txtContractID");
                id.Enabled = true;
                id.Text = "AG03";
                F<TextBox>(screen, "txtContractName").Text = "白银三号";
                // The date is entered as the user does: the cell's calendar opened, a day picked, the edit ended.
                deposits.CurrentCell = deposits.Rows[0].Cells[1];
                Assert.True(deposits.BeginEdit(true));
                ((System.Windows.Forms.DateTimePicker)deposits.EditingControl).Value = new DateTime(2024, 1, 1);
                Assert.True(deposits.EndEdit());
                DataGridView deliveries = F<DataGridView>(screen, "dgvDeliveryTimeChange");
                deliveries.Rows.Add("1", new DateTime(2031, 1, 2));
                Click(screen, "btnAdd");
                Pump(() => boxes.Count == 2);
                Assert.Contains("合约添加成功", boxes[1]);
                grid.Rows.Clear();
                Click(screen, "btnQuery");
                Pump(() => grid.Rows.Count == 3);

                screen.ShowContractInfo(F<Dictionary<string, Contract>>(screen, "contractDict")["AG03"]);
                Assert.Equal(new DateTime(2031, 1, 2), deliveries.Rows[0].Cells[1].Value);
                F<TextBox>(screen, "txtContractName").Text = "白银三号乙";
                Click(screen, "btnEdit");
                // The reply requeries with the form's conditions (the edited contract's id) before clearing it.
                Pump(() => boxes.Count == 3 && grid.Rows.Count == 1);
                Assert.Contains("修改成功", boxes[2]);
                Assert.Equal(new[] { "白银三号乙" }, Column(grid, 3));

                screen.ShowContractInfo(F<Dictionary<string, Contract>>(screen, "contractDict")["AG03"]);
                Click(screen, "btnDelete");
                Pump(() => boxes.Count == 5 && grid.Rows.Count == 2);
                Assert.Contains("删除合约成功", boxes[4]);
                Assert.DoesNotContain("AG03", Column(grid, 2));
            });
            DORVITECControl.FireInactive(screen, host);
            host.Close();
        }

        [Fact]
        public void ContractControlForBroker_QueryShowsContracts_AndAContractWithItsDepositTiers()
        {
            Form host;
            ContractControlForBroker screen = Open<ContractControlForBroker>(out host);
            DataGridView grid = F<DataGridView>(screen, "dgvContracts");
            Pump(() => F<ComboBox>(screen, "cbbTradingStrategy").Items.Count == 2);
            Click(screen, "btnQuery");
            Pump(() => grid.Rows.Count == 2);
            Assert.Equal(new[] { "白银一号", "白银二号" }, Column(grid, 3));

            screen.ShowContractInfo(F<Dictionary<string, Contract>>(screen, "contractDict")["AG02"]);
            Pump(() => !F<bool>(screen, "isShowcontract"));
            ComboBox strategies = F<ComboBox>(screen, "cbbTradingStrategy");
            strategies.SelectedItem = strategies.Items.Cast<TradingStrategy>().Single(t => t.ID == 2);
            DataGridView deposits = F<DataGridView>(screen, "dgvDepositChange");
            Pump(() => deposits.Rows.Count == 2);
            Assert.Equal("AG02", F<TextBox>(screen, "txtContractID").Text);
            Assert.Equal("千克", F<TextBox>(screen, "txtUnit").Text);
            Assert.Equal("保证金递增策略", F<ComboBox>(screen, "cbbTradingStrategy").Text);
            Assert.Equal("2", deposits.Rows[1].Cells[0].Value);
            host.Close();
        }

        [Fact]
        public void GoodsControlForBroker_TreeShowsGoods_AndTheSelectedGoodsFields()
        {
            Form host;
            GoodsControlForBroker screen = Open<GoodsControlForBroker>(out host);
            TreeView tree = F<TreeView>(screen, "tvGoods");
            Pump(() => tree.Nodes.Count == 1);
            Assert.Equal(new[] { "金属(01)", "农产品(02)" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            tree.SelectedNode = tree.Nodes.Find("0101", true).Single();
            Pump(() => F<TextBox>(screen, "txtName").Text == "白银");
            Assert.Equal("0101", F<TextBox>(screen, "txtID").Text);
            Assert.Equal("01", F<TextBox>(screen, "txtPatentID").Text);
            host.Close();
        }

        [Fact]
        public void TradingPermissionControl_ListAddEditDelete_AndEmptyNameRefused()
        {
            Form host;
            TradingPermissionControl screen = Open<TradingPermissionControl>(out host);
            ListView list = F<ListView>(screen, "lvPermission");
            Func<string[]> names = () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            WithBoxes(() =>
            {
                Pump(() => list.Items.Count == 2);
                Assert.Contains("全部权限", names());

                Click(screen, "btnAdd");
                Pump(() => boxes.Count == 1);
                Assert.Contains("请填写权限策略名", boxes[0]);

                F<TextBox>(screen, "txtPermission").Text = "只开仓";
                F<TextBox>(screen, "txtLimit").Text = "500";
                F<CheckBox>(screen, "cbbBuyOpenD").Checked = true;
                Click(screen, "btnAdd");
                Pump(() => boxes.Count == 2 && list.Items.Count == 3);
                Assert.Contains("只开仓", names());

                list.Items.Cast<ListViewItem>().First(i => i.Text == "只开仓").Selected = true;
                Pump(() => F<TextBox>(screen, "txtPermission").Text == "只开仓");
                F<TextBox>(screen, "txtPermission").Text = "只开仓乙";
                Click(screen, "btnSave");
                Pump(() => boxes.Count == 3 && names().Contains("只开仓乙"));

                list.Items.Cast<ListViewItem>().First(i => i.Text == "只开仓乙").Selected = true;
                Pump(() => F<TextBox>(screen, "txtPermission").Text == "只开仓乙");
                Click(screen, "btnDelete");
                Pump(() => list.Items.Count == 2);
                Assert.DoesNotContain("只开仓乙", names());

                // The delete leaves the form in add mode: the next name is added as a new strategy.
                F<TextBox>(screen, "txtPermission").Text = "只平仓";
                F<TextBox>(screen, "txtLimit").Text = "500";
                Click(screen, "btnAdd");
                Pump(() => list.Items.Count == 3 && names().Contains("只平仓"));
                list.Items.Cast<ListViewItem>().First(i => i.Text == "只平仓").Selected = true;
                Pump(() => F<TextBox>(screen, "txtPermission").Text == "只平仓");
                Click(screen, "btnDelete");
                Pump(() => list.Items.Count == 2);
            });
            host.Close();
        }
    }
}
