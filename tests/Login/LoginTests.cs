using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Login;
using JALRITIA.Net;
using JALRITIA.Utils;
using Xunit;
using Message = JALRITIA.Net.Message;

namespace JALRITIA.Tests.Login
{
    /// <summary>Login.exe against a small login server on the port its shipped &lt;locale&gt;/Login files name.</summary>
    public class LoginTests
    {
        const int WrongPassword = 11386;
        static readonly string Home = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

        /// <summary>Init (1), captcha (3), login (2: admin / 123456 / the last captcha), quotation address (12).</summary>
        class Server : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            readonly Dictionary<string, string> saved = new Dictionary<string, string>();
            public volatile string Captcha;
            public int CaptchaCount;
            public int Port;

            /// <summary>Listens on a free port and points the settings files at it (given ones too) until disposed.</summary>
            public Server(params string[] settings)
            {
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                foreach (string locale in new[] { "zh-CN", "zh-TW", "en-US" })
                    Write(locale + "/Login", "127.0.0.1:" + Port + " Test\n");
                for (int i = 0; i < settings.Length; i += 2)
                    Write(settings[i], settings[i + 1].Replace("PORT", Port.ToString()));
                new Thread(() =>
                {
                    try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            void Serve(TcpClient c)
            {
                Packet packet = new Packet();
                NetworkStream s = c.GetStream();
                byte[] buf = new byte[65536];
                int n = 0, r, bl = 0, len = 0;
                try
                {
                    while ((r = s.Read(buf, n, buf.Length - n)) > 0)
                    {
                        n += r;
                        ByteBuffer bb;
                        Message m;
                        while (n > 0 && (m = Message.PrefixMessage(bb = ByteBuffer.Wrap(buf, n), packet, ref bl, ref len)) != null)
                        {
                            int end = bb.Position + bl + 7;
                            m.ParseHeader();
                            m.ParseBody();
                            Array.Copy(buf, end, buf, 0, n - end);
                            n -= end;
                            ByteBuffer o = packet.Pack(Reply(m));
                            s.Write(o.Buffer(), 0, o.Limit);
                        }
                    }
                }
                catch (Exception) { }
            }

            Message Reply(Message m)
            {
                string type = m.Header.GetString("35");
                Message r = Packet.CreateResponseMessage(m, 0);
                if (type == "3")
                {
                    Captcha = "K" + Interlocked.Increment(ref CaptchaCount);
                    using (Bitmap b = new Bitmap(40, 20))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        b.Save(ms, ImageFormat.Png);
                        r.NewRow().SetString("1", Encoding.UTF8.GetString(Coder64.Encode(ms.ToArray())));
                    }
                }
                else if (type == "2")
                {
                    DataRow q = m[0];
                    if (q.GetString("1") != "admin" || q.GetString("2") != "123456" || q.GetString("3") != Captcha)
                        return Packet.CreateResponseMessage(m, WrongPassword);
                    r.Header.SetString("49", "C00001000");
                    r.NewRow().SetString("1", "TICKET").SetString("2", "7").SetString("3", "127.0.0.1").SetString("4", "17200")
                        .SetString("5", "20240102").SetString("6", "20240101");
                }
                else if (type == "12")
                {
                    r.NewRow().SetString("1", "127.0.0.1").SetString("2", "17300");
                }
                return r;
            }

            void Write(string file, string text)
            {
                saved[file] = File.Exists(Home + file) ? File.ReadAllText(Home + file) : null;
                File.WriteAllText(Home + file, text);
            }

            public void Dispose()
            {
                listener.Stop();
                foreach (var f in saved)
                    if (f.Value == null) File.Delete(Home + f.Key); else File.WriteAllText(Home + f.Key, f.Value);
            }
        }

        static void Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        static void LogIn(Form form, string user, string password, string captcha)
        {
            Find(form, "userComboBox").Text = user;
            Find(form, "passwordTextBox").Text = password;
            Find(form, "verCodeTextBox").Text = captcha;
            ((Button)Find(form, "loginButton")).PerformClick();
        }

        /// <summary>Closes each message box that opens over the login window and keeps its text.</summary>
        static System.Windows.Forms.Timer BoxCloser(List<string> texts)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is LoginWindow) && f.Visible).ToArray())
                {
                    texts.Add(string.Concat(f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void WrongPasswordShowsErrorAndStays_RightLoginSetsFields()
        {
            List<string> boxes = new List<string>();
            System.Windows.Forms.Timer closer = BoxCloser(boxes);
            try
            {
                using (Server server = new Server("LoginParse", "127.0.0.1:PORT 127.0.0.1:17200=127.0.0.1:17999\n"))
                using (LoginWindow form = new LoginWindow(null))
                {
                    form.Show();
                    PictureBox captcha = (PictureBox)Find(form, "verCodePictureBox");
                    Pump(() => captcha.Image != null);
                    Assert.Single(((ComboBox)Find(form, "serverComboBox")).Items.Cast<object>());
                    Assert.Equal(3, ((ComboBox)Find(form, "languageComboBox")).Items.Count);

                    LogIn(form, "admin", "wrong", server.Captcha);
                    Pump(() => boxes.Count == 1 && server.CaptchaCount == 2);
                    Assert.Contains(JALRITIA.DORVITEC.Resources.GetResultCode(WrongPassword), boxes[0]);
                    Assert.False(form.Success);
                    Assert.True(form.Visible);

                    LogIn(form, "admin", "123456", server.Captcha);
                    Pump(() => form.Success);
                    Assert.Equal(new object[] { "TICKET", 7L, "admin", "123456", "C00001000", "20240102", "20240101" },
                        new object[] { form.Ticket, form.OperatorId, form.LoginUserId, form.Password, form.MemberId, form.OpenDay, form.LastOpenDay });
                    Assert.Equal(new object[] { "127.0.0.1", 17200, "127.0.0.1", 17999, "127.0.0.1", 17300 },
                        new object[] { form.GatewayIp, form.GatewayPort, form.ConnectIP, form.ConnectPort, form.QuotationIP, form.QuotationPort });
                }
            }
            finally
            {
                closer.Stop();
            }
        }

        [Fact]
        public void ProgramHandsOffSixteenFieldsAndUpdatesRecentUsers()
        {
            // The client gets only the owner "Login" on its command line; the hand-off with the password comes on its input.
            string handoff = Path.Combine(Path.GetTempPath(), "login-handoff-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(Home + "handoff.sh", "#!/bin/sh\necho \"$@\" > " + handoff + ".args\nhead -n 1 > " + handoff + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Home + "handoff.sh").WaitForExit();
            File.WriteAllLines(Home + "login.users", new[] { "old1", "old2" });
            List<string> boxes = new List<string>();
            System.Windows.Forms.Timer closer = BoxCloser(boxes);
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
            try
            {
                using (Server server = new Server("Login", "SUCCESS_RUN=handoff.sh\n"))
                {
                    driver.Tick += (s, e) =>
                    {
                        LoginWindow form = Application.OpenForms.OfType<LoginWindow>().FirstOrDefault();
                        if (form == null || ((PictureBox)Find(form, "verCodePictureBox")).Image == null || !driver.Enabled)
                            return;
                        driver.Stop();
                        Find(form, "userComboBox").Text = "old2";
                        ((Button)Find(form, "deleteUserButton")).PerformClick();
                        LogIn(form, "admin", "123456", server.Captcha);
                    };
                    driver.Start();
                    typeof(LoginWindow).Assembly.GetType("JALRITIA.DORVITEC.Login.Program")
                        .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "owner" } });
                }
                Pump(() => File.Exists(handoff) && File.ReadAllText(handoff).Length > 0);
                Assert.Equal("Login", File.ReadAllText(handoff + ".args").Trim());
                string[] fields = Coder64.Decode(File.ReadAllText(handoff).Trim()).Split('\0');
                Assert.Equal(16, fields.Length);
                Assert.Equal(new[] { "TICKET", "7", "admin", "127.0.0.1", "17200", "127.0.0.1", "17300" }, fields.Take(7));
                Assert.Equal(new[] { "123456", "127.0.0.1", "17200" }, fields.Skip(8).Take(3));
                Assert.Equal(new[] { "C00001000", "20240102", "20240101" }, fields.Skip(12).Take(3));
                Assert.Equal(new[] { "admin", "old1" }, File.ReadAllLines(Home + "login.users"));
                Assert.Empty(boxes);
            }
            finally
            {
                driver.Stop();
                closer.Stop();
                File.Delete(Home + "login.users");
                File.Delete(Home + "handoff.sh");
                File.Delete(handoff);
                File.Delete(handoff + ".args");
            }
        }
    }
}
