using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Net;
using Message = JALRITIA.Net.Message;
using Form = System.Windows.Forms.Form;

namespace JALRITIA.Tests.Screens015
{
    /// <summary>
    /// Test-made exchange for the risk screens: each request gets its sequence, and once Send has
    /// returned (the screen then holds the sequence) the answer of its type goes into Datas.
    /// </summary>
    sealed class Desk : Sender
    {
        public readonly Datas Datas = Datas.Create();
        public readonly Dictionary<string, Func<Message, Message>> Answer = new Dictionary<string, Func<Message, Message>>();
        public readonly List<Message> Sent = new List<Message>();
        readonly Queue<Message> pending = new Queue<Message>();
        long seq;

        /// <summary>Settings and a signed-in user (its settings file asks to confirm risk actions).</summary>
        public Desk()
        {
            JALRITIA.Tests.ManageData.ManageDataTests.RuntimeSettings();
            string settings = string.Format("{0}/settings", RuntimeValues.Configuration.GetUserDir("risk015", ""));
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(settings));
            if (!System.IO.File.Exists(settings)) System.IO.File.WriteAllText(settings, "");
            RuntimeValues.SetUserInfo("t", "1", "risk015", "p", "127.0.0.1", "0");
        }

        public long Send(ServiceMode service, Message message, AsyncCallback callback = null, object obj = null)
        {
            message.Header.SetLong("34", ++seq);
            Sent.Add(message);
            pending.Enqueue(message);
            return seq;
        }

        public long Send(Message message, AsyncCallback callback = null, object obj = null) => Send(0, message, callback, obj);

        public IEnumerable<string> Types => Sent.Select(m => m.Header.GetString("35"));

        public void Pump()
        {
            while (pending.Count > 0)
            {
                Message m = pending.Dequeue();
                Func<Message, Message> a;
                if (Answer.TryGetValue(m.Header.GetString("35"), out a)) Datas.AddMessage(Wire(a(m)));
            }
        }

        /// <summary>The reply as the client reads it off the wire: packed, then parsed back.</summary>
        static Message Wire(Message reply)
        {
            var p = new Packet();
            var o = p.Pack(reply);
            var bytes = new byte[o.Limit - o.Position];
            Array.Copy(o.Buffer(), o.Position, bytes, 0, bytes.Length);
            int bl = 0, len = 0;
            Message m = Message.PrefixMessage(ByteBuffer.Wrap(bytes, bytes.Length), p, ref bl, ref len);
            m.ParseHeader();
            m.ParseBody();
            return m;
        }

        /// <summary>A reply of the request's type with code 0 and the given rows (tag, value pairs).</summary>
        public static Message Reply(Message request, params object[][] rows)
        {
            Message r = Packet.CreateResponseMessage(request, 0);
            foreach (object[] row in rows) Fill(r.NewRow(), row);
            return r;
        }

        /// <summary>A paged reply: the head row carries total/start/limit tags and the rows in a group.</summary>
        public static Message Paged(Message request, string group, string total, string start, string limit, params object[][] rows)
        {
            Message r = Packet.CreateResponseMessage(request, 0);
            DataGroup g = new DataGroup();
            foreach (object[] row in rows) Fill(g.NewRow(), row);
            r.NewRow().SetInt(total, rows.Length).SetInt(start, 0).SetInt(limit, 20).SetGroup(group, g);
            return r;
        }

        static void Fill(DataRow r, object[] row)
        {
            for (int i = 0; i < row.Length; i += 2)
            {
                string t = (string)row[i];
                object v = row[i + 1];
                if (v is bool) r.SetBool(t, (bool)v);
                else if (v is long || v is int) r.SetLong(t, Convert.ToInt64(v));
                else if (v is double) r.SetDouble(t, (double)v);
                else if (v is DateTime) r.SetDate(t, (DateTime)v);
                else r.SetString(t, (string)v);
            }
        }

        /// <summary>Opens a screen the way the menu does: type from the DLL, parameterless constructor, FireActive.</summary>
        public DORVITECControl Open(Form host, string typeName)
        {
            Type type = typeof(JALRITIA.DORVITEC.Manage.Risk.MemberRiskControl).Assembly.GetType(typeName);
            var control = (DORVITECControl)Activator.CreateInstance(type);
            control.Dock = DockStyle.Fill;
            host.Controls.Add(control);
            host.Show();
            DORVITECControl.FireActive(control, host, this, Datas);
            return control;
        }

        /// <summary>Pumps the UI and the answers until the condition holds.</summary>
        public bool Wait(Func<bool> condition, int ms = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Pump();
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>Runs an action that may show the screen's message boxes; each is recorded and closed with its first button.</summary>
        public static List<string> Answering(Action action)
        {
            var boxes = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var b = All<Button>(form).FirstOrDefault(x => x.Text == "确定");
                    if (b == null) continue;
                    boxes.Add(string.Join("|", All<Label>(form).Select(l => l.Text)));
                    b.PerformClick();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return boxes;
        }

        /// <summary>Runs an action that may show a save dialog; the dialog is answered with the given file.</summary>
        public static void SavingAs(string file, Action action)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var save = All<Button>(form).FirstOrDefault(x => x.Text == "Save");
                    if (save == null) continue;
                    All<ComboBox>(form).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    save.PerformClick();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
        }

        public static T Field<T>(object o, string name) where T : class =>
            o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o) as T;

        static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T x in All<T>(c)) yield return x;
            }
        }
    }
}
