/*
 * Builds a bottom-docked status bar whose strip shows a scrolling notice and bulletin, unread
 * counters, a status label with icon, a clock, a network signal icon and a drag handle for
 * resizing the form. A nested TimeMonitor advances a server clock on a 200 ms worker-thread timer
 * and feeds TimeRefreshed, which marshals the formatted time onto the label's UI thread. Setters
 * that may be called from other threads re-enter themselves on the UI thread, some with Invoke and
 * some with BeginInvoke, before touching controls. Status and network values are kept in the Tag
 * of the control that displays them, and the getters read them back from there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    public partial class StatusBarExtend : UserControl
    {
        /// <summary>
        /// Raised on the UI thread after each clock refresh, with the projected DateTime boxed as
        /// the sender and null as the event args.
        /// </summary>
        public event System.EventHandler DateTimeChanged;
        /// <summary>
        /// The monitor is subscribed before Start because TimerElapsed raises TimeRefreshed without
        /// a null check.
        /// </summary>
        public StatusBarExtend()
        {
            // Signal icons ordered by rank: index 0 is used for a negative delay, 5 for the
            // shortest delay and 1 for the longest.
            singals = new Image[]
            {
                Properties.Resources.Singal0,
                Properties.Resources.Singal1,
                Properties.Resources.Singal2,
                Properties.Resources.Singal3,
                Properties.Resources.Singal4,
                Properties.Resources.Singal5
            };
            this.InitializeComponent();
            TimeFormat = "HH:mm:ss";
            monitor = new TimeMonitor();
            monitor.TimeRefreshed += this.TimeRefreshed;
            this.Dock = DockStyle.Bottom;
            this.monitor.Start();
        }
        /// <summary>
        /// Stops the clock timer when the window handle goes, so TimeRefreshed is no longer raised
        /// for this control.
        /// </summary>
        protected override void DestroyHandle()
        {
            this.monitor.Stop();
            base.DestroyHandle();
        }
        /// <summary>
        /// From another thread the call is repeated synchronously on the UI thread; the text always
        /// replaces the scrolling bulletin, and the counter goes up only when count is true.
        /// </summary>
        public void AddBulletin(string bulletin, bool count)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string, bool>(this.AddBulletin), new object[] { bulletin, count });
                return;
            }
            this.bulletin.Text = bulletin;
            if (count)
            {
                this.BulletinCount += 1;
            }
        }
        public void AddBulletin(String bulletin)
        {
            this.AddBulletin(bulletin, true);
        }
        public void AddBulletinTextOnly(String bulletin)
        {
            this.AddBulletin(bulletin, false);
        }
        /// <summary>
        /// Before the handle exists the value is dropped, so counts added that early are lost.
        /// </summary>
        private void SetBulletinCount(int v)
        {
            if (!this.IsHandleCreated) return;
            if (bulletinCount.InvokeRequired)
            {
                bulletinCount.Invoke(new Action<int>(this.SetBulletinCount), new object[] { v });
            }
            else
            {
                // In the custom format "(0)" the parentheses are literals, so 3 is shown as "(3)";
                // the int itself is kept in Tag because the text cannot be read back as a number.
                this.bulletinCount.Text = v.ToString("(0)");
                this.bulletinCount.Tag = v;
            }
        }
        /// <summary>
        /// The sender and args are unused; they let the method match the delegate type handed to
        /// Invoke. It returns 0 before the handle exists or while Tag is still null.
        /// </summary>
        private int GetBulletinCount(object sender, EventArgs e)
        {
            if (!this.IsHandleCreated) return 0;
            if (bulletinCount.InvokeRequired)
            {
                return (int)bulletinCount.Invoke(new DataEventHandler<int, EventArgs>(this.GetBulletinCount), new object[] { sender, e });
            }
            else
            {
                int v = 0;
                var tag = this.bulletinCount.Tag;
                if (tag != null)
                {
                    v = (int)tag;
                }
                return v;
            }
        }
        /// <summary>
        /// Each += goes through both get and set, so an increment reads Tag and then writes both
        /// the text and Tag.
        /// </summary>
        [DefaultValue(0)]
        [Description("设置或获取未读公告数")]
        public int BulletinCount
        {
            get
            {
                return this.GetBulletinCount(null, null);
            }
            set
            {
                this.SetBulletinCount(value);
            }
        }
        [Description("是否显示用户图标")]
        [DefaultValue(false)]
        public bool UserImageEnabled
        {
            get
            {
                return this.userImage.Visible;
            }
            set
            {
                this.userImage.Visible = value;
            }
        }
        [Description("获取或设置用户图标")]
        public Image UserImage
        {
            get
            {
                return this.userImage.Image;
            }
            set
            {
                this.userImage.Image = value;
            }
        }
        [Description("获取或设置用户名")]
        public string UserName
        {
            get
            {
                return this.userName.Text;
            }
            set
            {
                this.userName.Text = value;
            }
        }
        /// <summary>
        /// Reads back the last States assigned, kept in the status label's Tag.
        /// </summary>
        [Description("获取或设置状态")]
        public States Status
        {
            get
            {
                return this.status.Tag as States;
            }
            set
            {
                // With null, the tag and both tooltips are cleared, while the label text and icon
                // keep their previous values.
                string tip = null;
                if (value != null)
                {
                    this.status.Text = value.Value;
                    this.statusImage.Image = value.Image;
                    // The status icon is shown only while the States carries an image.
                    this.statusImage.Visible = value.Image != null;
                    using (Graphics g = this.CreateGraphics())
                    {
                        // The tooltip lists every entry with aligned values, measured with this
                        // control's font.
                        tip = value.ToString(g, this.Font);
                    }
                }
                this.status.Tag = value;
                this.toolBarTip.SetToolTip(this.status, tip);
                this.toolBarTip.SetToolTip(this.statusImage, tip);
            }
        }
        /// <summary>
        /// Off the UI thread the call is posted with BeginInvoke and the caller does not wait; it
        /// is dropped when no handle exists, and an exception from BeginInvoke is discarded.
        /// </summary>
        public void FlashNetworkStatus(NetworkStates value)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new Action<NetworkStates>(this.FlashNetworkStatus), new object[] { value });
                    }
                }
                catch
                { }
                return;
            }
            var str = value == null ? null : value.ToString();
            // An empty description leaves the previous tooltip in place.
            if (!String.IsNullOrEmpty(str))
            {
                this.toolBarTip.SetToolTip(this.networkStatus, str);
            }
            // A null value yields a NetworkDelay of -1 and -1, so delay is -2 and the first icon
            // is chosen.
            var average = value == null ? new NetworkDelay() : value.AverageDelay();
            // Example: an up average of 1,500,000 and a down average of 1,000,000 sum to
            // 2,500,000, which fails the first bound and passes the second, giving singals[4].
            var delay = average.UpDelay + average.DownDelay;
            if (delay < 0)
            {
                this.networkStatus.Image = singals[0];
            }
            else if (delay < 2000*1000)
            {
                this.networkStatus.Image = singals[5];
            }
            else if (delay < 4000*1000)
            {
                this.networkStatus.Image = singals[4];
            }
            else if (delay < 6000*1000)
            {
                this.networkStatus.Image = singals[3];
            }
            else if (delay < 8000*1000)
            {
                this.networkStatus.Image = singals[2];
            }
            else
            {
                this.networkStatus.Image = singals[1];
            }
            this.networkStatus.Tag = value;
        }
        /// <summary>
        /// Returns the last value passed to FlashNetworkStatus, including null.
        /// </summary>
        public NetworkStates NetworkState
        {
            get
            {
                return this.networkStatus.Tag as NetworkStates;
            }
        }
        /// <summary>
        /// Read at each clock tick, so a change takes effect from the next refresh.
        /// </summary>
        [Description("获取或设置时间格式化字符串")]
        [DefaultValue("HH:mm:ss")]
        public string TimeFormat { get; set; }
        public DateTime NowTime { get; private set; }
        [Description("已产生误差，需重新提供对端时间")]
        public event EventHandler NeedServerTime;
        Image[] singals;
        /// <summary>
        /// Carries the time and the format captured on the timer thread to the UI-thread callback.
        /// </summary>
        private class DateTimeEventArgs : EventArgs
        {
            public DateTime DateTime { get; set; }
            public string Format { get; set; }

            public override string ToString()
            {
                return this.DateTime.ToString(this.Format);
            }
        }
        /// <summary>
        /// The setter only records the value and its offset from local time; the getter returns the
        /// running estimate, which moves to the new value after the next timer tick.
        /// </summary>
        [Description("获取或设置服务器时间")]
        public DateTime ServerTime
        {
            get
            {
                return this.monitor.ServerTime;
            }
            set
            {
                this.monitor.ServerTime = value;
            }
        }
        void TimeMonitor_NeedServerTime(object sender, EventArgs e)
        {
            if (this.NeedServerTime != null)
            {
                this.NeedServerTime(sender, e);
            }
        }
        /// <summary>
        /// Runs on the timer's worker thread; the label and the event args travel as the
        /// BeginInvoke arguments, and any exception from posting is discarded.
        /// </summary>
        private void TimeRefreshed(long time)
        {
            try
            {
                if (this.time.IsHandleCreated)
                {
                    this.time.BeginInvoke(new EventHandler((s, e) =>
                        {
                            (s as Label).Text = (e as DateTimeEventArgs).ToString();
                            if (this.DateTimeChanged != null)
                            {
                                this.DateTimeChanged((e as DateTimeEventArgs).DateTime, null);
                            }
                        }), new object[] { this.time, new DateTimeEventArgs() { DateTime = new DateTime(time), Format = this.TimeFormat } });
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Keeps a server clock running from local elapsed ticks. Every 200 ms tick adds the local
        /// time passed since the last snapshot to estimatedTicks. When a new ServerTime arrives, the next
        /// snapshot restarts from it.
        /// </summary>
        private class TimeMonitor
        {
            /// <summary>
            /// Raises Elapsed on a thread-pool thread, so its handlers must not touch controls
            /// directly.
            /// </summary>
            System.Timers.Timer timer;
            /// <summary>
            /// serverTime is the latest base time in ticks, estimatedTicks the projected current
            /// time, and the three AtWait/Start fields are the snapshot taken by BeforeWait.
            /// </summary>
            long serverTime, estimatedTicks, serverTicksAtWait, delayAtWait, waitStartTicks;

            public TimeMonitor()
            {
                // Stored here and exposed as a property; nothing else in this class reads it.
                this.MaxDeviation = 5000000L;
                this.timer = new System.Timers.Timer(200) { AutoReset = true };
                this.timer.Elapsed += this.TimerElapsed;
                // Starting from local time makes the first Delay close to zero.
                this.ServerTime = DateTime.Now;
                this.BeforeWait();
            }
            /// <summary>
            /// Takes the snapshot the next tick measures from: the estimate restarts at serverTime,
            /// and the local time is recorded as the start of the wait.
            /// </summary>
            void BeforeWait()
            {
                this.estimatedTicks = this.serverTicksAtWait = this.serverTime;
                this.delayAtWait = this.Delay;
                this.waitStartTicks = DateTime.Now.Ticks;
            }
            public event Action<Int64> TimeRefreshed;
            public event EventHandler NeedServerTime;
            public Int64 MaxDeviation { get; set; }
            public Int64 Delay { get; private set; }
            public DateTime ServerTime
            {
                get
                {
                    return new DateTime(this.estimatedTicks);
                }
                set
                {
                    // Delay is local ticks minus the given server ticks, so a server clock 2 s
                    // behind local gives 20,000,000.
                    this.Delay = DateTime.Now.Ticks - (this.serverTime = value.Ticks);
                }
            }
            void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
            {
                // For example, if waitStartTicks was taken 2,000,000 ticks ago, the clock moves forward 0.2 s.
                this.estimatedTicks += DateTime.Now.Ticks - this.waitStartTicks;
                // Raised before a newly set server time is applied, so this tick still reports the
                // old projection.
                this.TimeRefreshed(this.estimatedTicks);
                // serverTicksAtWait still equal to serverTime means no ServerTime was set during this interval.
                // The projected time is then carried forward; otherwise the newly set value is
                // kept for the next snapshot.
                if (this.serverTicksAtWait == this.serverTime)
                {
                    this.serverTime = this.estimatedTicks;
                }
                this.BeforeWait();
            }
            public void Start()
            {
                this.timer.Start();
            }
            public bool Enabled
            {
                get
                {
                    return this.timer.Enabled;
                }
                set
                {
                    this.timer.Enabled = value;
                }
            }
            public void Stop()
            {
                this.timer.Stop();
            }
        }
        TimeMonitor monitor;
        /// <summary>
        /// Holds named state entries for the status tooltip, plus the display text and icon used
        /// directly by the Status property.
        /// </summary>
        public class States
        {
            Dictionary<string, State> datas;
            public States()
            {
                this.datas = new Dictionary<string, State>();
            }
            /// <summary>
            /// Reading a missing key returns null instead of throwing; writes take the dictionary
            /// lock.
            /// </summary>
            public State this[string key]
            {
                get
                {
                    State state;
                    this.datas.TryGetValue(key, out state);
                    return state;
                }
                set
                {
                    lock (this.datas)
                    {
                        this.datas[key] = value;
                    }
                }
            }
            /// <summary>
            /// Builds one line per entry, padding each key with spaces so the values start near the
            /// same x position.
            /// </summary>
            public string ToString(Graphics g, Font f)
            {
                var sb = new StringBuilder();
                var spaceWidth = g.MeasureString(" ", f).Width;
                var maxSw = 0f;
                lock (this.datas)
                {
                    foreach (var kv in this.datas)
                    {
                        // The widest line is measured with two spaces between key and value, so
                        // even the widest entry gets about two spaces of padding.
                        maxSw = Math.Max(maxSw, g.MeasureString(kv.Key + "  " + kv.Value.Value, f).Width);
                    }
                    foreach (var kv in this.datas)
                    {
                        var s = g.MeasureString(kv.Key + kv.Value.Value, f).Width;
                        // Example: with maxSw 100, an unpadded width of 70 and a space 3 wide, n =
                        // 10 spaces; Convert.ToInt32 rounds the float to the nearest integer.
                        var n = Convert.ToInt32((maxSw - s) / spaceWidth);
                        sb.Append(kv.Key);
                        sb.Append("".PadRight(n, ' '));
                        sb.AppendLine(kv.Value.Value);
                    }
                }
                return sb.ToString();
            }

            public string Value
            {
                get;
                set;
            }

            public Image Image
            {
                get;
                set;
            }

            public object Tag
            {
                get;
                set;
            }
        }
        public class State
        {
            public string Value { get; set; }
            public Object Tag { get; set; }
        }
        /// <summary>
        /// Both delays start at -1, which FlashNetworkStatus treats as a negative sum and shows
        /// with the first icon.
        /// </summary>
        public class NetworkDelay
        {
            public long UpDelay { get; set; }
            public long DownDelay { get; set; }
            public string Desc { get; set; }

            public NetworkDelay()
            {
                this.UpDelay = -1;
                this.DownDelay = -1;
            }
            /// <summary>
            /// Integer division truncates, so 3 and 4 give 3, and the defaults -1 and -1 give -1.
            /// </summary>
            public long AverageDelay()
            {
                return (this.UpDelay + this.DownDelay) / 2;
            }
        }
        public class NetworkStates
        {
            public NetworkStates()
            {
                this.datas = new Dictionary<string, NetworkDelay>();
            }
            /// <summary>
            /// With no entries both delays stay -1; otherwise each direction is the mean over all
            /// entries.
            /// </summary>
            public NetworkDelay AverageDelay()
            {
                var average = new NetworkDelay();
                if (this.datas.Count > 0)
                {
                    // Summing in decimal keeps the total from overflowing long before the
                    // division.
                    var up = new decimal(0);
                    var down = new decimal(0);
                    foreach (var v in this.datas.Values)
                    {
                        up += v.UpDelay;
                        down += v.DownDelay;
                    }
                    // The cast truncates, so up delays of 100 and 301 average to 200.
                    average.UpDelay = (long)(up / this.datas.Count);
                    average.DownDelay = (long)(down / this.datas.Count);
                }
                return average;
            }
            Dictionary<string, NetworkDelay> datas;
            public NetworkDelay this[string key]
            {
                get
                {
                    NetworkDelay delay;
                    this.datas.TryGetValue(key, out delay);
                    return delay;
                }
                set
                {
                    this.datas[key] = value;
                }
            }
            public bool Remove(string key)
            {
                return this.datas.Remove(key);
            }
            /// <summary>
            /// Each line is the key, a tab, then either the entry's description or its formatted up
            /// and down delays.
            /// </summary>
            public override string ToString()
            {
                var sb = new StringBuilder();
                foreach (var kv in this.datas)
                {
                    sb.Append(kv.Key);
                    sb.Append("\t");
                    if (String.IsNullOrEmpty(kv.Value.Desc))
                    {
                        sb.Append("u");
                        sb.Append(JALRITIA.Utils.ToolUtils.FormatTime(kv.Value.UpDelay, 1, 1));
                        sb.Append(", d");
                        sb.AppendLine(JALRITIA.Utils.ToolUtils.FormatTime(kv.Value.DownDelay, 1, 1));
                    }
                    else
                    {
                        sb.AppendLine(kv.Value.Desc);
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Acts only when ReSize_MouseEnter set the diagonal resize cursor; it releases mouse
        /// capture and sends a window message to the parent form's handle.
        /// </summary>
        private void ReSize_MouseDown(object sender, MouseEventArgs e)
        {
            if ((sender as Control).Cursor == Cursors.SizeNWSE)
            {
                ReleaseCapture();
                SendMessage(this.FindForm().Handle, 0x112, 0xF000 + 8, 0);
            }
        }
        private void ReSize_MouseEnter(object sender, EventArgs e)
        {
            // A maximized or minimized form gets the default cursor, which makes ReSize_MouseDown
            // do nothing.
            if (this.FindForm().WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                this.resizeLabel.Cursor = Cursors.SizeNWSE;
            }
            else
            {
                this.resizeLabel.Cursor = Cursors.Default;
            }
        }
        public Image BottomBackgroundImage
        {
            get
            {
                return this.pnlStatus.BackgroundImage;
            }
            set
            {
                this.pnlStatus.BackgroundImage = value;
            }
        }

        [DllImport("user32.dll")]
        static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        static extern bool SendMessage(IntPtr handler, int wMsg, int wParam, int lParam);

        public event EventHandler<EventArgs> BulletinCountClicked;
        private void BulletinCount_Clicked(object sender, EventArgs e)
        {
            if (this.BulletinCountClicked != null)
            {
                this.BulletinCountClicked(sender, e);
            }
        }

        /// <summary>
        /// Off the UI thread the call is repeated synchronously on the notice control; the dummy
        /// object argument only fits the Action&lt;object&gt; signature.
        /// </summary>
        public void AddNotice(string text)
        {
            if (this.InvokeRequired)
            {
                this.notice.Invoke(new Action<object>(o =>
                    {
                        this.AddNotice(text);
                    }), new object());
                return;
            }
            this.notice.Text = text;
        }

        /// <summary>
        /// Shows or hides the member counter label and its icon together; the getter reads only the
        /// label.
        /// </summary>
        [DefaultValue(false)]
        [Description("开户提示信息是否显示")]
        public bool MemberVisible
        {
            get
            {
                return this.memberCount.Visible;
            }
            set
            {
                this.memberCount.Visible = this.memberImage.Visible = value;
            }
        }
        public event EventHandler<EventArgs> MemberCountClicked;
        private void MemberCount_Clicked(object sender, EventArgs e)
        {
            if (this.MemberCountClicked != null)
            {
                this.MemberCountClicked(sender, e);
            }
        }

        /// <summary>
        /// Writes the plain number with no parentheses, unlike the bulletin counter.
        /// </summary>
        public void SetMemberCount(int count)
        {
            if (this.InvokeRequired)
            {
                this.memberCount.Invoke(new Action<int>(o =>
                    {
                        this.SetMemberCount(o);
                    }), count);
                return;
            }
            this.memberCount.Text = count.ToString();
        }

        /// <summary>
        /// Shows or hides the fund counter label and its icon together; the getter reads only the
        /// label.
        /// </summary>
        [DefaultValue(false)]
        [Description("出入金提示信息是否显示")]
        public bool FundVisible
        {
            get
            {
                return this.fundCount.Visible;
            }
            set
            {
                this.fundCount.Visible = this.fundImage.Visible = value;
            }
        }
        public event EventHandler<EventArgs> FundCountClicked;
        private void FundCount_Clicked(object sender, EventArgs e)
        {
            if (this.FundCountClicked != null)
            {
                this.FundCountClicked(sender, e);
            }
        }

        /// <summary>
        /// Like SetMemberCount: synchronous re-entry on the UI thread, then the count written
        /// without parentheses.
        /// </summary>
        public void SetFundCount(int count)
        {
            if (this.InvokeRequired)
            {
                this.fundCount.Invoke(new Action<int>(o =>
                    {
                        this.SetFundCount(o);
                    }), count);
                return;
            }
            this.fundCount.Text = count.ToString();
        }
    }
}
