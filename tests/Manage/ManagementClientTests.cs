using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Manage;
using JALRITIA.Net;
using JALRITIA.Utils;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Manage
{
    /// <summary>
    /// M1, M3: the management client started by its Main with Login's hand-off, against the stand-in
    /// exchange server. Each run gets its own application domain, as each start is its own process.
    /// </summary>
    public class ManagementClientTests
    {
        [Fact]
        public void StartConnectsLogsInLoadsAndEnablesTheWindow()
        {
            Run("start");
        }

        [Fact]
        public void PushedBulletinReachesTheHomePage()
        {
            Run("bulletin");
        }

        [Fact]
        public void MenuNodeOpensItsScreenInATab()
        {
            Run("menu");
        }

        [Fact]
        public void LogOutAsksThenEndsTheProgramAndStartsLoginAgain()
        {
            Run("logout");
        }

        [Fact]
        public void KickedOutBlocksTheWindowAndClosingTheProgressEndsTheProgram()
        {
            Run("kick");
        }

        /// <summary>
        /// The program folder and the stand-in are copied with their ports moved by an offset, so a
        /// stand-in already running on the shipped ports does not get in the way.
        /// </summary>
        static void Run(string job)
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(repo, "stubs")))
            {
                repo = Path.GetDirectoryName(repo.TrimEnd('/', '\\'));
            }
            int offset = FreeOffset(Path.Combine(repo, "stubs", "ExchangeServer", "bin", "Debug", "ports.txt"));
            string home = Path.Combine(Path.GetTempPath(), "manage-" + offset) + "/";
            Copy(AppDomain.CurrentDomain.BaseDirectory, home, offset);
            Copy(Path.Combine(repo, "stubs", "ExchangeServer", "bin", "Debug"), home + "server/", offset);
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            setup.ApplicationBase = home;
            AppDomain domain = AppDomain.CreateDomain("manage-" + job, null, setup);
            try
            {
                domain.SetData("job", job);
                domain.SetData("offset", offset);
                domain.DoCallBack(RunInDomain);
                Assert.Null(domain.GetData("failure"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(home, true);
            }
        }

        static readonly Random random = new Random();

        /// <summary>An offset some hundreds above the shipped ports (and below the ephemeral ones) at which none of the
        /// stand-in's ports is taken: a hand run, another test run's stand-in or a leftover one may listen at an offset.</summary>
        internal static int FreeOffset(string portsFile)
        {
            int[] ports = Regex.Matches(File.ReadAllText(portsFile), @"(?m)^\w+ (\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            while (true)
            {
                int offset = 1000 + random.Next(1, 145) * 100;
                try
                {
                    foreach (int port in ports)
                    {
                        var l = new TcpListener(IPAddress.Loopback, port + offset);
                        l.Start();
                        l.Stop();
                    }
                    return offset;
                }
                catch (SocketException)
                {
                }
            }
        }

        /// <summary>Copies the files, the settings with every 17xxx port moved by the offset.</summary>
        static void Copy(string from, string to, int offset)
        {
            Directory.CreateDirectory(to);
            foreach (string dir in Directory.GetDirectories(from))
            {
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)), offset);
            }
            foreach (string file in Directory.GetFiles(from))
            {
                string target = Path.Combine(to, Path.GetFileName(file));
                string name = Path.GetFileName(file);
                if (name == "Conn" || name == "QuotationConn" || name == "ports.txt")
                {
                    File.WriteAllText(target, Regex.Replace(File.ReadAllText(file), "\\b17(\\d{3})\\b", m => (17000 + offset + int.Parse(m.Groups[1].Value)).ToString()));
                }
                else
                {
                    File.Copy(file, target);
                }
            }
        }

        static void RunInDomain()
        {
            try
            {
                RunJob();
            }
            catch (Exception e)
            {
                // Assertion exceptions do not cross domains; their text does.
                AppDomain.CurrentDomain.SetData("failure", e.ToString());
            }
        }

        static void RunJob()
        {
            string job = (string)AppDomain.CurrentDomain.GetData("job");
            int offset = (int)AppDomain.CurrentDomain.GetData("offset");
            using (Server server = new Server(17001 + offset))
            {
                string ticket = server.Login("admin", "123456");
                string handOff = Coder64.Encode(string.Join("\0", ticket, "1", "admin", "127.0.0.1", "", "127.0.0.1", "", "zh-CN",
                    "123456", "127.0.0.1", (17001 + offset).ToString(), AppDomain.CurrentDomain.BaseDirectory + "Login.exe", "C00001000", "", "", "0"));
                // Login starts the client with its owner argument and writes the hand-off to its input.
                Console.SetIn(new StringReader(handOff + "\n"));
                Thread main = new Thread(() => typeof(ManagementClient).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "Login" } }));
                main.SetApartmentState(ApartmentState.STA);
                main.Start();
                ManagementClient form = null;
                Until(() => (form = Application.OpenForms.OfType<ManagementClient>().FirstOrDefault()) != null && form.IsHandleCreated);
                // The window is disabled while the progress form (owned, shown in OnShown) is up.
                Until(() => (bool)form.Invoke(new Func<bool>(() => form.OwnedForms.Length > 0 && form.Enabled)));
                switch (job)
                {
                    case "start":
                        Assert.Contains("v1.0.0", (string)form.Invoke(new Func<string>(() => form.Text)));
                        break;
                    case "bulletin":
                        server.Command("bulletin 今日交割结算提前");
                        server.Command("bulletin 明日休市");
                        FirstPageControl home = (FirstPageControl)form.Invoke(new Func<FirstPageControl>(() => Find<FirstPageControl>(form)));
                        Until(() => (bool)form.Invoke(new Func<bool>(() => home.Bulletins.Count(b => b.Content == "今日交割结算提前" || b.Content == "明日休市") == 2)));
                        break;
                    case "menu":
                        TabControl tabs = (TabControl)form.Invoke(new Func<Control>(() => form.Controls.Find("mainTabControl", true)[0]));
                        form.Invoke(new Action(() =>
                        {
                            TreeView tree = (TreeView)form.Controls.Find("menuTreeView", true)[0];
                            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Name == "101");
                        }));
                        Assert.Equal("JALRITIA.DORVITEC.Manage.Trade.ContractControl", (string)form.Invoke(new Func<string>(() => tabs.SelectedTab.Name == "101" ? tabs.SelectedTab.Controls[0].GetType().FullName : null)));
                        break;
                    case "kick":
                        server.Command("kick admin");
                        Until(() => (bool)form.Invoke(new Func<bool>(() => !form.Enabled)));
                        Form progress = (Form)form.Invoke(new Func<Form>(() => form.OwnedForms.First(f => f.Visible)));
                        Assert.Contains("当前登入账号被踢出", (string)form.Invoke(new Func<string>(() => AllText(progress))));
                        form.Invoke(new Action(progress.Close));
                        Assert.True(main.Join(20000), "the program did not end");
                        return;
                    case "logout":
                        // 注销 in the title bar's system menu asks first; 是 ends the program, which then starts its Login.
                        form.BeginInvoke(new Action(() => form.Controls.OfType<JALRITIA.DORVITEC.Controls.WindowTopBar>().First().SystemMenu.OfType<ToolStripItem>().First(i => i.Text == "注销").PerformClick()));
                        Form ask = null;
                        Until(() => (ask = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && AllText(f).Contains("是否注销"))) != null);
                        ask.Invoke(new Action(() => All(ask).OfType<Button>().First(b => b.Text == "是(&Y)").PerformClick()));
                        Assert.True(main.Join(20000), "the program did not end");
                        string login = AppDomain.CurrentDomain.BaseDirectory + "Login.exe";
                        Process started = null;
                        Until(() => (started = Process.GetProcesses().FirstOrDefault(p => CommandLine(p).Contains(login))) != null);
                        Assert.Contains("ManagementClient", CommandLine(started));
                        started.Kill();
                        return;
                }
                form.BeginInvoke(new Action(form.Close));
                Assert.True(main.Join(20000), "the program did not end");
                if (job == "bulletin")
                {
                    // Closing saves today's bulletins; the next start reads each back as "time#title#content".
                    MethodInfo read = typeof(JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues).GetMethod("GetBulletins", BindingFlags.NonPublic | BindingFlags.Static);
                    List<string> saved = (List<string>)read.Invoke(null, new object[] { AppDomain.CurrentDomain.BaseDirectory + "users/admin/Bulletin_" + DateTime.Now.ToString("yyyyMMdd") });
                    Assert.Equal(2, saved.Count(b => b.Split('#').Length == 3 && (b.EndsWith("#今日交割结算提前") || b.EndsWith("#明日休市"))));
                }
            }
        }

        static T Find<T>(Control control) where T : Control
        {
            foreach (Control child in control.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static string CommandLine(Process process)
        {
            try
            {
                return File.ReadAllText("/proc/" + process.Id + "/cmdline").Replace('\0', ' ');
            }
            catch (IOException)
            {
                return "";
            }
        }

        static string AllText(Control control)
        {
            return control.Text + string.Concat(control.Controls.Cast<Control>().Select(AllText));
        }

        static void Until(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!Safe(condition))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(200);
            }
        }

        /// <summary>A window's handle may be created anew under Mono; a check made meanwhile is made again.</summary>
        static bool Safe(Func<bool> condition)
        {
            try
            {
                return condition();
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>The stand-in exchange server, started from its build output.</summary>
        class Server : IDisposable
        {
            readonly Process process;
            readonly int loginPort;
            string captcha;

            public Server(int loginPort)
            {
                this.loginPort = loginPort;
                ProcessStartInfo info = new ProcessStartInfo("mono", "ExchangeServer.exe")
                {
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory + "server",
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                };
                info.EnvironmentVariables["MONO_IOMAP"] = "all";
                process = Process.Start(info);
                process.OutputDataReceived += (s, e) =>
                {
                    Match m = Regex.Match(e.Data ?? "", "^captcha (\\w+)");
                    if (m.Success) captcha = m.Groups[1].Value;
                };
                process.BeginOutputReadLine();
                Until(() =>
                {
                    try { new TcpClient("127.0.0.1", loginPort).Close(); return true; }
                    catch (SocketException) { return false; }
                });
            }

            public void Command(string line)
            {
                process.StandardInput.WriteLine(line);
            }

            /// <summary>Captcha (3) then login (2) at the login server, as Login.exe does; returns the ticket.</summary>
            public string Login(string user, string password)
            {
                Client client = new Client();
                string session = null;
                Message reply = null;
                client.ConnectInited += (s, e) => session = e.Data1;
                client.DataReceived += (s, e) => { e.Data2.ParseBody(); reply = e.Data2; };
                client.Connect(IPAddress.Loopback, loginPort);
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
                process.StandardInput.WriteLine("quit");
                if (!process.WaitForExit(5000))
                {
                    process.Kill();
                }
            }
        }
    }
}
