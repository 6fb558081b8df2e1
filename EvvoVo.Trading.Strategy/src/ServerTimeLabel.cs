/*
 * Shows the time from a ServerTimeMonitor as HH:mm:ss and raises ServerTimeStateChanged for each
 * entry that the ServerTimeCollections returns once the displayed second changes. SetServerTime
 * subscribes to the monitor. Updates happen only between OnShown and OnClosed, and OnClosed also
 * unsubscribes. The text is changed on the UI thread through BeginInvoke, while the events are
 * raised on the thread that raised TimeRefreshed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvvoVo.Trading.Strategy
{
    public partial class ServerTimeLabel : Label
    {
        public event Action<ServerTimeCollections.Value> ServerTimeStateChanged;

        [DefaultValue(true)]
        public bool IsShowCloseType { get; set; }
        [DefaultValue(true)]
        public bool IsShowValids { get; set; }

        public ServerTimeLabel()
            : base()
        {
            this.IsShowCloseType = true;
            this.IsShowValids = true;
            this.InitializeComponent();
            this.times = new ServerTimeCollections();
        }

        public void SetNameText(string name)
        {
            this.times.Name = name;
            // Invoke blocks until the UI thread has applied the change. SetContextMenuStripEnabled
            // uses BeginInvoke and does not wait.
            this.Invoke(new MethodInvoker(() =>
            {
                this.contextMenuStrip.Enabled = name != null;
            }));
        }

        public void SetContextMenuStripEnabled(bool enabled)
        {
            this.BeginInvoke(new Action<bool>(e =>
            {
                this.contextMenuStrip.Enabled = e;
            }), enabled);
        }

        public void OnShown()
        {
            isShown = true;
        }

        public void OnClosed()
        {
            isShown = false;
            if (serverTime != null)
            {
                serverTime.TimeRefreshed -= OnTimeRefreshed;
            }
        }

        public void Swap(string name)
        {
            times.Swap(name);
        }

        public void Load()
        {
            times.Load();
        }

        public void SetServerTime(ServerTimeMonitor serverTime)
        {
            this.serverTime = serverTime;
            this.serverTime.TimeRefreshed += OnTimeRefreshed;
        }

        private void OnTimeRefreshed(long num)
        {
            if (isShown)
            {
                // The number is treated as DateTime ticks and reduced to whole seconds by the
                // format.
                string str = new DateTime(num).ToString("HH:mm:ss");
                // Several refreshes within the same second give the same string, so they update
                // nothing and do not repeat CheckTime.
                if (!str.Equals(last))
                {
                    last = str;
                    // An exception from posting the text is swallowed, so CheckTime and the events
                    // still run for this second.
                    try
                    {
                        this.BeginInvoke(new Action<string>(x =>
                            {
                                this.Text = x;
                            }), str);
                    }
                    catch { }
                    var ret = times.CheckTime(last);
                    foreach (ServerTimeCollections.Value value in ret)
                    {
                        if (ServerTimeStateChanged != null)
                        {
                            ServerTimeStateChanged(value);
                        }
                    }
                }
            }
        }
    }
}
