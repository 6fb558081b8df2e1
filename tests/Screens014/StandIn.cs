using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;
using Form = System.Windows.Forms.Form;

namespace JALRITIA.Tests.Screens014
{
    /// <summary>
    /// The stand-in exchange server (stubs/ExchangeServer, as built) run from a copy on free ports, a
    /// manage connection to it that feeds every reply into Datas, and a host form for one screen.
    /// </summary>
    sealed class StandIn : Sender, IDisposable
    {
        readonly Process server;
        readonly Client client = new Client();
        readonly string dir;
        string session;
        public readonly Datas Datas = Datas.Create();
        public readonly List<string> Sent = new List<string>();

        public StandIn()
        {
            JALRITIA.Tests.ManageData.ManageDataTests.RuntimeSettings();
            string built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "ExchangeServer", "bin", "Debug"));
            dir = Path.Combine(Path.GetTempPath(), "standin014-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "tables"));
            foreach (string f in Directory.GetFiles(built)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            foreach (string f in Directory.GetFiles(Path.Combine(built, "tables"))) File.Copy(f, Path.Combine(dir, "tables", Path.GetFileName(f)));
            // Port 0: the stand-in listens on free ports it takes itself and prints them (a port found free here
            // and let go could be taken by another listener before the stand-in binds it).
            int port = 0;
            File.WriteAllLines(Path.Combine(dir, "ports.txt"), new[] { "manage 0", "quotation 0" });
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "ExchangeServer.exe") + "\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = dir });
            server.OutputDataReceived += (s, e) =>
            {
                var m = System.Text.RegularExpressions.Regex.Match(e.Data ?? "", "^manage listening on 127.0.0.1:(\\d+)");
                if (m.Success) port = int.Parse(m.Groups[1].Value);
            };
            server.BeginOutputReadLine();
            var inited = new ManualResetEventSlim();
            client.ConnectInited += (s, e) => { session = e.Data1; inited.Set(); };
            client.DataReceived += (s, e) => { e.Data2.ParseBody(); Datas.AddMessage(e.Data2); };
            for (int i = 0; i < 50 && !inited.IsSet; i++)
            {
                try { client.Connect(IPAddress.Loopback, port); } catch (Exception) { }
                inited.Wait(200);
            }
            if (!inited.IsSet) throw new InvalidOperationException("stand-in did not answer");
        }

        public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null)
        {
            lock (Sent) Sent.Add(message.Header.GetString("35"));
            return client[session].Send(message, callback, obj);
        }

        public long Send(Message message, AsyncCallback callback = null, object obj = null) => Send(0, message, callback, obj);

        /// <summary>The start-up loads of the management client (regions, banks, markets, ...) from the stand-in.</summary>
        public void InitData()
        {
            DataInit.Sender = this;
            DataInit.Datas = Datas;
            DataInit.Init();
            Ui.Wait(() => !DataInit.Initing);
        }

        /// <summary>Opens a screen the way the menu does: type from the DLL, parameterless constructor, FireActive.</summary>
        public DORVITECControl Open(Form host, string typeName)
        {
            Type type = typeof(JALRITIA.DORVITEC.Manage.Member.GoodsMemberControl).Assembly.GetType(typeName);
            var control = (DORVITECControl)Activator.CreateInstance(type);
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
            host.Show();
            DORVITECControl.FireActive(control, host, this, Datas);
            return control;
        }

        public void Dispose()
        {
            client.Close();
            try { server.Kill(); } catch (InvalidOperationException) { }
            server.WaitForExit(5000);
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }
    }

    /// <summary>A service that is down: like the management client's sender without a connection, it sends nothing and gives 0.</summary>
    sealed class Offline : Sender
    {
        public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null) => 0;

        public long Send(Message message, AsyncCallback callback = null, object obj = null) => 0;
    }

    static class Ui
    {
        /// <summary>Pumps the UI until the condition holds.</summary>
        public static bool Wait(Func<bool> condition, int ms = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>Runs an action that may show message boxes; each box is recorded and closed with the given button.</summary>
        public static void Answering(List<string> boxes, string button, Action action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var b = Find<Button>(form, x => x.Text == button || x.Text == "确定");
                    if (b == null) continue;
                    boxes.Add(string.Join("|", All<Label>(form).Select(l => l.Text)));
                    b.PerformClick();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        public static T Field<T>(object o, string name) where T : class =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o) as T;

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control => All<T>(parent).FirstOrDefault(match);

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T x in All<T>(c)) yield return x;
            }
        }
    }
}
