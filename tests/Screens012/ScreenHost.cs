using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;
using Form = System.Windows.Forms.Form;

namespace JALRITIA.Tests.Screens012
{
    /// <summary>
    /// A manage screen opened as the client's menu opens it (its menu.menu line, Activator.CreateInstance,
    /// FireActive with a Sender and Manage.Data's Datas). The test answers each request it sends; message boxes
    /// the screen shows are recorded and closed with their first button.
    /// </summary>
    internal sealed class ScreenHost : Sender, IDisposable
    {
        public readonly Datas Datas = Datas.Create();
        public readonly List<Tuple<ServiceMode, Message>> Sent = new List<Tuple<ServiceMode, Message>>();
        public readonly List<string> Shown = new List<string>();
        /// <summary>Reply to a request: its rows and code; null leaves it unanswered.</summary>
        public Func<ServiceMode, Message, Message> Answer;
        public readonly Form Form = new Form { Width = 1000, Height = 700 };
        public DORVITECControl Screen;
        readonly Queue<Tuple<long, Message>> pending = new Queue<Tuple<long, Message>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        long seq;

        public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null)
        {
            Sent.Add(Tuple.Create(service, message));
            pending.Enqueue(Tuple.Create(++seq, message));
            return seq;
        }

        public long Send(Message message, AsyncCallback callback = null, object obj = null) => Send(0, message, callback, obj);

        /// <summary>A reply of the request's type with the given code.</summary>
        public static Message Reply(Message request, int code = 0)
        {
            Message m = Packet.CreateRequestMessage(request.Header.GetString("35"));
            m.Header.SetInt("749", code);
            return m;
        }

        /// <summary>Test-made start-up data (exchanges, currencies) through DataInit, the rest empty.</summary>
        public static void InitData()
        {
            RuntimeValues.ActiveMarketId = "001";
            if (DataInit.Currencies != null && DataInit.Currencies.Length > 0) return;
            var host = new ScreenHost();
            DataInit.Sender = host;
            DataInit.Datas = host.Datas;
            host.Answer = (s, m) =>
            {
                Message r = Reply(m);
                string type = m.Header.GetString("35");
                if (type == "505") r.NewRow().SetString("1", "001").SetString("2", "测试交易市场").SetString("3", "1").SetString("4", "086").SetString("5", "1");
                if (type == "152") r.NewRow().SetString("1", "086").SetString("2", "人民币").SetString("3", "元").SetString("4", "¥");
                return r;
            };
            DataInit.Init();
            host.Pump();
            host.Dispose();
        }

        /// <summary>Creates the screen of the menu.menu line with this menu id, as the client's menu does.</summary>
        public static ScreenHost Open(string menuId)
        {
            InitData();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string repo = dir;
            while (!File.Exists(Path.Combine(repo, "JALRITIA.sln"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            string line = File.ReadAllLines(Path.Combine(repo, "JALRITIA.DORVITEC.Manage", "settings", "menu.menu"))
                .First(l => l.Split(',').Length > 7 && l.Split(',')[1] == menuId);
            string[] dllType = line.Split(',')[7].Split('#');
            Type type = Assembly.LoadFrom(Path.Combine(dir, dllType[0])).GetType(dllType[1]);
            var host = new ScreenHost();
            host.Screen = (DORVITECControl)Activator.CreateInstance(type);
            host.Screen.Dock = DockStyle.Fill;
            host.Form.Controls.Add(host.Screen);
            host.Form.Show();
            DORVITECControl.FireActive(host.Screen, host.Form, host, host.Datas);
            return host;
        }

        ScreenHost()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // A file dialog is left to the test that expects it.
                    if (f == Form || !f.Visible || f.GetType().DeclaringType == typeof(CommonDialog)) continue;
                    Control text = Find<Control>(f, c => c is Label && c.Text.Length > 0);
                    Button ok = Find<Button>(f, c => c is Button && c.Text.Length > 0);
                    if (text != null && ok != null)
                    {
                        Shown.Add(text.Text.Trim());
                        ok.PerformClick();
                    }
                }
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, Func<Control, bool> test) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && test(c)) return (T)c;
                T found = Find<T>(c, test);
                if (found != null) return found;
            }
            return null;
        }

        public T Field<T>(string name) => (T)Screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Screen);

        /// <summary>Answers what was sent and runs the UI until nothing is left to do.</summary>
        public void Pump()
        {
            for (int i = 0; i < 30; i++)
            {
                while (pending.Count > 0)
                {
                    var p = pending.Dequeue();
                    Message r = Answer(0, p.Item2);
                    if (r == null) continue;
                    r.Header.SetLong("34", p.Item1);
                    Datas.AddMessage(r);
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            if (Screen != null) DORVITECControl.FireInactive(Screen, Form);
            Form.Dispose();
        }
    }
}
