using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BankFund;
using MoneyTextBox = JALRITIA.DORVITEC.Controls.MoneyTextBox;
using JALRITIA.DORVITEC.Trade;
using JALRITIA.DORVITEC.Trade.Controls;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;
using Xunit;

namespace JALRITIA.Tests.Bank
{
    /// <summary>
    /// BankFund's ClientShow.Show with the trade Datas (JALRITIA.DORVITEC.Trade), logged in at the stand-in exchange server, as the
    /// account page's bank button calls it. Members of the stand-in: C00001001 own account (NSFund),
    /// C00001002 CITIC (second-level password), C00001003 ABC (not signed on). The account page's fund adjust/allot
    /// window (AdjustAllotPage of the trade controls) against the same server.
    /// </summary>
    public class BankFundTests : IClassFixture<BankFundTests.Server>, IDisposable
    {
        readonly Server server;

        public BankFundTests(Server server)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            this.server = server;
        }

        Datas Login(string user)
        {
            int inited = 0;
            var d = new Datas(server.Login(user, "123456"), user, "123456", 0, IPAddress.Loopback, server.Trade, Language.zh_CN, "1", IPAddress.Loopback, server.Trade);
            d.DataIniting += (s, e) => inited = e.Data1;
            d.DataInited += (s, e) => { };

            d.BoxMessaged += b => { };
            d.Exception += (s, e) => { };
            d.Connect();
            Until(() => inited >= 19 && d.MemberInfo != null && d.AccountItems["CNY"] != null);
            d.LocalExchange = d.ExchangeItems.Exchanges[0];      // as the trade main form picks it
            return d;
        }

        /// <summary>The param of AccountControl.bankButton_Click in the trade controls.</summary>
        static ClientShow.OperateParam Param(Datas d)
        {
            return new ClientShow.OperateParam
            {
                MarketId = d.LocalExchange.ExchangeId, IsClearing = d.MemberInfo.BankId != 0, ClientId = d.MemberInfo.ToClientId,
                ClientName = d.MemberInfo.ToAccountName, MerchantId = d.MemberInfo.CenterAccount, MerchantName = d.MemberInfo.CenterAccountName,
                PassWord = d.MemberInfo.HasPassword ? string.Empty : "editPassword", OperatorId = d.OperatorId.ToString(),
                ContractMobile = d.MemberInfo.ContractMobile, MemberType = d.MemberInfo.MemberType,
                BankType = (ClientShow.BankClassEnum)d.MemberInfo.BankId
            };
        }

        static T Open<T>() where T : Form
        {
            T form = null;
            Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault()) != null);
            return form;
        }

        static T Find<T>(Control root, string name = null) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T && (name == null || c.Name == name)) return (T)c;
                T inner = Find<T>(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        static string Do(BaseControl panel, string button, double amount = 0, string password = null)
        {
            Find<MoneyTextBox>(panel).Value = amount;
            if (password != null) Find<TextBox>(panel, "passwordTextBox").Text = password;
            Label label = Find<Label>(panel, "messageLabel");
            Find<Button>(panel, button).PerformClick();
            Until(() => !label.Text.StartsWith("正在处理"));
            return label.Text;
        }

        long Available(Datas d)
        {
            return d.AccountItems["CNY"].AvlbFund;
        }

        [Fact]
        public void OwnAccountFundInAndOutChangeTheBalance()
        {
            Datas d = Login("trader1");
            Assert.True(ClientShow.Show(null, d, Param(d)));
            FundMangement form = Open<FundMangement>();
            BaseControl panel = Find<NSFund>(form);
            Until(() => Find<ComboBox>(panel, "currencyComboBox").Items.Count > 0);
            long before = Available(d);

            Assert.Contains("成功", Do(panel, "FundIn", 100));
            Until(() => Available(d) == before + 10000);           // review push 540
            Find<TextBox>(panel, "remarkTextBox").Text = "备注一";
            Assert.Equal("出金成功", Do(panel, "FundOut", 30));
            Assert.Equal(before + 7000, Available(d));            // OnFundInOut: held on the way out

            // the fund log lists the fund out as open; cancelling it gives the money back
            Find<TabControl>(form).SelectedIndex = 1;
            ComboBox type = Find<ComboBox>(form, "typeComboBox");
            type.SelectedIndex = 1;
            ListView log = Find<ListView>(form, "logListView");
            Find<Button>(form, "queryButton").PerformClick();
            Until(() => log.Items.Count > 0 && Find<Label>(form, "logLabel").Text.StartsWith("共"));
            ListViewItem row = log.Items.Cast<ListViewItem>().Last();
            Assert.Equal(new[] { "30.00", "出金", "未处理", "备注一" }, new[] { row.SubItems[3].Text, row.SubItems[4].Text, row.SubItems[5].Text, row.SubItems[6].Text });
            row.Checked = true;
            Find<Button>(form, "cancelButton").PerformClick();
            Until(() => Available(d) == before + 10000);
            Until(() => log.Items.Cast<ListViewItem>().Last().SubItems[5].Text == "撤销");
            form.Close();
            d.Close();
        }

        /// <summary>A fund in and a fund out are in the funds a new log-in loads: 可用资金, 当日入金, 待出资金 and 当日出金 as before it.</summary>
        [Fact]
        public void TransfersStayInTheFundsAfterANewLogIn()
        {
            Datas d = Login("trader1");
            ClientShow.Show(null, d, Param(d));
            FundMangement form = Open<FundMangement>();
            BaseControl panel = Find<NSFund>(form);
            Until(() => Find<ComboBox>(panel, "currencyComboBox").Items.Count > 0);
            long ins = d.AccountItems["CNY"].Ins;
            Assert.Contains("成功", Do(panel, "FundIn", 12.34));
            Until(() => d.AccountItems["CNY"].Ins == ins + 1234);
            Assert.Equal("出金成功", Do(panel, "FundOut", 5));
            AccountInfo a = d.AccountItems["CNY"];
            long[] before = { a.AvlbFund, a.Ins, a.FundOnWay, a.Outs };
            form.Close();
            d.Close();

            d = Login("trader1");
            a = d.AccountItems["CNY"];
            Assert.Equal(before, new[] { a.AvlbFund, a.Ins, a.FundOnWay, a.Outs });
            d.Close();
        }

        [Fact]
        public void EmptyOrNegativeAmountIsRefusedWithoutARequest()
        {
            Datas d = Login("trader1");
            ClientShow.Show(null, d, Param(d));
            FundMangement form = Open<FundMangement>();
            BaseControl panel = Find<NSFund>(form);
            long before = Available(d);
            Assert.Equal("请输入正确的金额", Do(panel, "FundIn", 0));
            Thread.Sleep(500);
            Assert.Equal(before, Available(d));
            form.Close();
            d.Close();
        }

        [Fact]
        public void PasswordBankRefusesAWrongPasswordThenSignsOnAndMovesMoney()
        {
            Datas d = Login("trader2");
            Assert.True(ClientShow.Show(null, d, Param(d)));
            VerifyPassWord verify = Open<VerifyPassWord>();
            Label verifyLabel = Find<Label>(verify, "messageLabel");
            Find<TextBox>(verify, "passwordTextBox").Text = "000000";
            Find<Button>(verify, "okButton").PerformClick();
            Until(() => verifyLabel.Text == "二级密码错误");
            Assert.False(verify.IsDisposed);
            Find<TextBox>(verify, "passwordTextBox").Text = "111111";
            Find<Button>(verify, "okButton").PerformClick();

            FundMangement form = Open<FundMangement>();
            BaseControl panel = Find<CITIC>(form);
            Assert.StartsWith("签约失败", Do(panel, "SignOn", 0, "000000"));
            Assert.StartsWith("入金失败：未签约", Do(panel, "FundIn", 10));
            Assert.StartsWith("签约成功", Do(panel, "SignOn", 0, "111111"));
            long before = Available(d);
            Assert.StartsWith("入金成功", Do(panel, "FundIn", 10));
            Until(() => Available(d) == before + 1000);
            Assert.Equal("查询余额成功：银行余额 499,990.00", Do(panel, "Query", 0, "111111"));
            form.Close();
            d.Close();
        }

        /// <summary>ABC: the client id signing on gives goes to Datas and into the panel's next requests, which the stand-in checks.</summary>
        [Fact]
        public void SignOnGivesTheClientIdToDatasAndTheRequests()
        {
            Datas d = Login("trader3");
            Assert.True(string.IsNullOrEmpty(d.MemberInfo.ToClientId));
            Assert.True(ClientShow.Show(null, d, Param(d)));
            FundMangement form = Open<FundMangement>();
            BaseControl panel = Find<ABC>(form);
            Assert.StartsWith("签约成功", Do(panel, "SignOn"));
            Assert.Equal("C00001003", d.MemberInfo.ToClientId);
            Assert.StartsWith("入金成功", Do(panel, "FundIn", 10));
            form.Close();
            d.Close();
        }

        static T Get<T>(Control page, string name)
        {
            return (T)page.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        /// <summary>Member C00001003 has 8,000.00 of bills to allot and no plan: an allot of 150 % is refused; one of 25 % with its plan
        /// remembered moves 2,000.00 into the funds; deleting the plan and saving a total one change the next query.</summary>
        [Fact]
        public void AdjustAllotMovesTheRateIntoTheFundsAndKeepsThePlan()
        {
            Datas d = Login("trader3");
            long before = Available(d);
            var said = new System.Collections.Generic.List<string>();
            var closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "提示" || f.Text == "错误").ToList())
                {
                    said.Add(Find<Label>(box).Text.Trim());
                    box.Close();
                }
            };
            closer.Start();
            var form = new Form();
            var page = new AdjustAllotPage { Dock = DockStyle.Fill };
            form.Controls.Add(page);
            form.Show();
            TradeControl.FireActive(page, null, d, d, new ControlEvents());
            DataGridView details = Get<DataGridView>(page, "details");
            Until(() => details.Rows.Count == 1 && Get<Label>(page, "amountTotal").Text == "调整总额: " + 800000L.AsMoney());

            details.Rows[0].Cells["Rate"].Value = 150;
            Get<Button>(page, "allot").PerformClick();
            Until(() => said.Any(x => x.StartsWith("调整分配失败")));
            details.Rows[0].Cells["Rate"].Value = 25;
            Get<CheckBox>(page, "isRemember").Checked = true;
            Get<Button>(page, "allot").PerformClick();
            Until(() => Available(d) == before + 200000 && d.AccountItems["CNY"].AdjustFund == 200000);      // push 532
            Until(() => said.Contains("调整分配成功") && details.Rows.Count == 1 && (string)details.Rows[0].Cells["AmountLeft"].Value == 600000L.AsMoney());
            Assert.Equal("25", Convert.ToString(details.Rows[0].Cells["Rate"].Value));
            Assert.True(Get<CheckBox>(page, "isRemember").Checked);

            Get<Button>(page, "deletePlan").PerformClick();
            Until(() => said.Contains("删除方案成功") && !Get<CheckBox>(page, "isRemember").Checked && Convert.ToString(details.Rows[0].Cells["Rate"].Value) == "0");
            Get<CheckBox>(page, "isTotal").Checked = true;
            Get<NumericUpDown>(page, "rateTotal").Value = 40;
            Get<Button>(page, "savePlan").PerformClick();
            Until(() => said.Contains("保存方案成功"));
            Get<CheckBox>(page, "isTotal").Checked = false;
            Get<Button>(page, "query").PerformClick();
            Until(() => Get<CheckBox>(page, "isTotal").Checked && Get<NumericUpDown>(page, "rateTotal").Value == 40);
            closer.Stop();
            form.Close();
            d.Close();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
        }

        static void Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>The stand-in exchange server, one for the test run: a copy of its build output on free ports it takes itself.</summary>
        public class Server : IDisposable
        {
            readonly Process process;
            string captcha;
            public int LoginPort, Trade;

            public Server()
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                string from = Path.Combine(dir, "stubs", "ExchangeServer", "bin", "Debug"), to = Path.Combine(Path.GetTempPath(), "bank-standin-" + Process.GetCurrentProcess().Id);
                foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(to, file.Substring(from.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
                // Port 0: the stand-in listens on free ports it takes itself and prints them (a port found free here
                // and let go could be taken by another listener before the stand-in binds it).
                File.WriteAllText(Path.Combine(to, "ports.txt"), Regex.Replace(File.ReadAllText(Path.Combine(from, "ports.txt")), @"(?m)^(\w+) \d+", "$1 0"));
                var info = new ProcessStartInfo("mono", "ExchangeServer.exe")
                {
                    WorkingDirectory = to,
                    UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
                };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                process = Process.Start(info);
                process.OutputDataReceived += (s, e) =>
                {
                    Match m = Regex.Match(e.Data ?? "", "^captcha (\\w+)");
                    if (m.Success) captcha = m.Groups[1].Value;
                    m = Regex.Match(e.Data ?? "", "^(login|trade) listening on 127.0.0.1:(\\d+)");
                    if (m.Success && m.Groups[1].Value == "login") LoginPort = int.Parse(m.Groups[2].Value);
                    if (m.Success && m.Groups[1].Value == "trade") Trade = int.Parse(m.Groups[2].Value);
                };
                process.BeginOutputReadLine();
                Until(() => LoginPort != 0 && Trade != 0);
            }

            /// <summary>Captcha (3) then login (2) at the login server, as Login.exe does; returns the ticket.</summary>
            public string Login(string user, string password)
            {
                var client = new JALRITIA.Net.Client();
                string session = null;
                Message reply = null;
                captcha = null;
                client.ConnectInited += (s, e) => session = e.Data1;
                client.DataReceived += (s, e) => { e.Data2.ParseBody(); reply = e.Data2; };
                client.Connect(IPAddress.Loopback, LoginPort);
                Until(() => session != null);
                client[session].Send(Packet.CreateRequestMessage("3"), null, null);
                Until(() => reply != null && captcha != null);
                reply = null;
                Message login = Packet.CreateRequestMessage("2");
                login.NewRow().SetString("1", user).SetString("2", password).SetString("3", captcha);
                client[session].Send(login, null, null);
                Until(() => reply != null);
                client.Close();
                return reply[0].GetString("1");
            }

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }
}
