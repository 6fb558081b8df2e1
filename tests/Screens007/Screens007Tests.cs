using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using JALRITIA.Tests.Screens012;
using PresentationControls;
using Xunit;
using Message = JALRITIA.Net.Message;
using Form = System.Windows.Forms.Form;

namespace JALRITIA.Tests.Screens007
{
    /// <summary>Manage.Enquiry screens opened from their menu.menu lines (201-204) with test-made replies.</summary>
    public class Screens007Tests
    {
        static Message Paged(Message m, string start, string limit, string total, int count)
        {
            Message r = ScreenHost.Reply(m);
            DataRow head = r.NewRow();
            head.SetInt(start, 0).SetInt(limit, 20).SetInt(total, count);
            return r;
        }

        [Fact]
        public void FeeSumQueryShowsTheServersSums()
        {
            using (ScreenHost host = ScreenHost.Open("201"))
            {
                host.Answer = (s, m) =>
                {
                    Message r = Paged(m, "100", "101", "102", 2);
                    DataGroup g = new DataGroup();
                    g.NewRow().SetString("1", "20240105").SetLong("3", 230000);
                    g.NewRow().SetString("1", "20240108").SetLong("3", 45000);
                    r[0].SetGroup("1", g);
                    return r;
                };
                host.Field<Button>("btnSumQuery").PerformClick();
                host.Pump();
                Message sent = host.Sent.Last().Item2;
                Assert.Equal("794", sent.Header.GetString("35"));
                Assert.Equal("0", sent[0].GetString("4"));
                var grid = host.Field<DataGridView>("dgvSum");
                Assert.Equal(new[] { "20240105", "20240108" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal(2, host.Field<TurnPageControl>("tpcSum").TotalSize);

                // 是否汇总 asks for one row a bank: the flag goes out and the date column is hidden.
                host.Field<CheckBox>("cbSumGather").Checked = true;
                host.Field<Button>("btnSumQuery").PerformClick();
                host.Pump();
                Assert.Equal("1", host.Sent.Last().Item2[0].GetString("4"));
                Assert.False(grid.Columns[0].Visible);

                // After 重置 clears the box, a page turn still asks for the query's one row a bank.
                host.Field<Button>("btnSumReset").PerformClick();
                typeof(TurnPageControl).GetMethod("FirstButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host.Field<TurnPageControl>("tpcSum"), new object[] { null, EventArgs.Empty });
                host.Pump();
                Assert.Equal("1", host.Sent.Last().Item2[0].GetString("4"));
            }
        }

        [Fact]
        public void MemberBackQueryShowsRatesAndSaveSendsTheEditedRate()
        {
            using (ScreenHost host = ScreenHost.Open("202"))
            {
                host.Answer = (s, m) =>
                {
                    if (m.Header.GetString("35") == "792") return ScreenHost.Reply(m);
                    Message r = Paged(m, "102", "103", "104", 1);
                    DataGroup g = new DataGroup();
                    g.NewRow().SetString("1", "C00001001").SetLong("2", 50);
                    r[0].SetGroup("105", g);
                    return r;
                };
                host.Field<Button>("btnQuery").PerformClick();
                host.Pump();
                var grid = host.Field<DataGridView>("dataGridView");
                Assert.Equal("C00001001", grid.Rows[0].Cells[0].Value);
                Assert.Equal(RateTransfer.RateToDisplayAsString(50), grid.Rows[0].Cells[2].Value);

                host.Field<Button>("btnSave").PerformClick();
                host.Pump();
                Assert.Contains("会员编码不能为空!", host.Shown);

                host.Field<TextBox>("txtMemberId").Text = "C00001001";
                host.Field<TextBox>("txtBackRate").Text = "1.25";
                host.Field<Button>("btnSave").PerformClick();
                host.Pump();
                Message edit = host.Sent.Select(x => x.Item2).Single(x => x.Header.GetString("35") == "792");
                Assert.Equal(125, edit[0].GetGroup("1")[0].GetLong("2"));
                Assert.Contains("保存成功", host.Shown);
            }
        }

        [Fact]
        public void BrokerDealsOfTheTickedBrokerAndSumNeedsItsType()
        {
            using (ScreenHost host = ScreenHost.Open("203"))
            {
                host.Answer = (s, m) =>
                {
                    Message r = ScreenHost.Reply(m);
                    if (m.Header.GetString("35") == "790")
                    {
                        r.NewRow().SetString("1", "B0001").SetString("2", "经纪会员甲");
                        r.NewRow().SetString("1", "B0002").SetString("2", "经纪会员乙").SetString("3", "B0001");
                    }
                    else if (m.Header.GetString("35") == "782" && m[0].GetString("111") == "B0002")
                        r.NewRow().SetString("1", "C00001002").SetString("5", "AG01").SetString("7", "1").SetLong("10", 10).SetInt("102", 0).SetInt("103", 20).SetInt("104", 1);
                    return r;
                };
                host.Pump();
                var brokers = host.Field<CheckBoxComboBox>("clbBrokers");
                Assert.Equal(2, brokers.Items.Count);
                brokers.CheckBoxItems[1].Checked = true;
                host.Field<Button>("btnQuery").PerformClick();
                host.Pump();
                var grid = host.Field<DataGridView>("dgvBrokerDeal");
                Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                Assert.Equal("C00001002", grid.Rows[0].Cells[0].Value);

                // The summary sits on the second tab; its type box is filled on Load with nothing chosen.
                host.Field<System.Windows.Forms.TabControl>("tabControl1").SelectedIndex = 1;
                var sumType = host.Field<ComboBox>("cbbSumType");
                Assert.Equal(5, sumType.Items.Count);
                host.Field<Button>("btnQueryC").PerformClick();
                host.Pump();
                Assert.Contains("请选择汇总方式", host.Shown);
                Assert.NotEqual("783", host.Sent.Last().Item2.Header.GetString("35"));

                sumType.SelectedIndex = 1;
                host.Field<Button>("btnQueryC").PerformClick();
                host.Pump();
                Assert.Equal("2", host.Sent.Last().Item2[0].GetString("19"));
            }
        }

        [Fact]
        public void MemberReportTreeDownloadAndRebuildAgainstTheWebStandIn()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "JALRITIA.sln"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // MemberControl reads Home + ReportLoadAddress: the shipped file, pointed at this port (a stale copy may be empty).
            string settings = RuntimeValues.Home + "ReportLoadAddress";
            string shipped = File.ReadAllText(Path.Combine(repo, "JALRITIA.DORVITEC.Manage.Enquiry", "settings", "ReportLoadAddress"));
            File.WriteAllText(settings, shipped.Replace(":8090/", ":" + port + "/"));
            string saveTo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(saveTo);
            Process web = Process.Start(new ProcessStartInfo("python3", Path.Combine(repo, "stubs", "WebServer", "webserver.py") + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                for (int i = 0; i < 50; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
                }
                // The report request carries the operator of the login hand-off.
                if (RuntimeValues.OperatorId == null)
                {
                    Directory.CreateDirectory(RuntimeValues.Configuration.GetUserDir("report007", ""));
                    RuntimeValues.SetUserInfo("t", "1", "report007", "p", "127.0.0.1", "0");
                }
                using (ScreenHost host = ScreenHost.Open("204"))
                using (var dialogs = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    // Mono's own dialogs: the folder dialog gets saveTo, the framework's OK/Cancel box its first button.
                    dialogs.Tick += (o, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                        {
                            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                            if (f.GetType().Name == "MessageBoxForm")
                            {
                                host.Shown.Add(f.Text);
                                ((Button[])f.GetType().GetField("buttons", flags).GetValue(f))[0].PerformClick();
                            }
                            else if (f.GetType().Name == "DialogForm" && f.GetType().GetField("owner", flags).GetValue(f) is FolderBrowserDialog d)
                            {
                                d.SelectedPath = saveTo;
                                ((Button)typeof(FolderBrowserDialog).GetField("okButton", flags).GetValue(d)).PerformClick();
                            }
                        }
                    };
                    dialogs.Start();
                    host.Answer = (s, m) => ScreenHost.Reply(m);
                    host.Field<Button>("btnRebuild").PerformClick();
                    host.Pump();
                    Assert.Contains("请选择需要生成报表的日期", host.Shown);
                    Assert.Empty(host.Sent);

                    host.Field<Button>("btnQuery").PerformClick();
                    host.Pump();
                    var tree = host.Field<TreeView>("tvInfo");
                    TreeNode member = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "C00001001");
                    Assert.Equal("folder.png", member.ImageKey);
                    // A double-click on a folder loads its entries: member, year, then the report file.
                    MethodInfo doubleClick = typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (TreeNode folder in new Func<TreeNode>[] { () => member, () => member.Nodes[0] }.Select(f => f()))
                    {
                        tree.SelectedNode = folder;
                        doubleClick.Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(folder, MouseButtons.Left, 2, 0, 0) });
                    }
                    TreeNode file = member.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "C00001001_report.html");
                    file.Checked = true;
                    host.Field<Button>("btnDownload").PerformClick();
                    host.Pump();
                    Assert.Contains("全部下载成功", host.Shown);
                    Assert.Equal(File.ReadAllBytes(Path.Combine(repo, "stubs", "WebServer", "www", "report", "C00001001", "2026", "C00001001_report.html")),
                        File.ReadAllBytes(Path.Combine(saveTo, "C00001001", "2026", "C00001001_report.html")));

                    host.Field<JALRITIA.DORVITEC.Controls.DateTimePicker>("dtpReportRebuild").Value = new DateTime(2026, 12, 13);
                    host.Field<Button>("btnRebuild").PerformClick();
                    host.Pump();
                    Assert.Contains("警告！", host.Shown);
                    Assert.Equal(ServiceMode.Reports, host.Sent.Single().Item1);
                    Assert.Contains("发送报表消息发送成功！", host.Shown);
                }
            }
            finally
            {
                File.WriteAllText(settings, shipped);
                web.Kill();
                web.WaitForExit(5000);
                Directory.Delete(saveTo, true);
            }
        }
    }
}
