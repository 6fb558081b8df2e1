/*
 * A button that, after each click, disables itself and counts down in its own text, then restores
 * the text and re-enables itself. A System.Timers.Timer ticks every Delay milliseconds on a pool
 * thread. Each tick marshals the new text to the UI thread with BeginInvoke. The fields text and
 * runTime carry the saved caption and the remaining count from OnClick to the ticks.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.ComponentModel;

namespace JALRITIA.DORVITEC.Controls
{
    public class DelayButton : Button
    {
        public DelayButton()
        {
            // DelayEnabled is set last so that the timer it builds uses delay, which the field
            // initializer has already set to 1000.
            this.DelayTime = 5;
            this.Unit = "秒";
            this.DelayEnabled = true;
        }

        private double delay = 1000.0f;

        private bool delayEnabled;
        [DefaultValue(true)]
        public bool DelayEnabled
        {
            get { return this.delayEnabled; }
            set
            {
                this.delayEnabled = value;
                lock (this)
                {
                    // Each assignment disposes any old timer and builds a new one with the current
                    // delay; when disabled, no timer exists.
                    if (timer != null) { timer.Dispose(); timer = null; }
                    if (this.delayEnabled)
                    {
                        timer = new System.Timers.Timer(this.delay);
                        timer.AutoReset = true;
                        timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && timer != null) { timer.Dispose(); timer = null; }
            base.Dispose(disposing);
        }

        private string text;
        private int runTime;
        private System.Timers.Timer timer;

        /// <summary>
        /// 计时事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            EventHandler showTime = null;
            this.BeginInvoke(new EventHandler((s, ea) => { this.Text = s as string; }), text + " " + (this.runTime-=1) + this.Unit);

            if (this.runTime <= -1)
            {
                (sender as System.Timers.Timer).Stop();
                if (showTime == null) showTime = new EventHandler((s, ea) => { this.Text = s as string; this.Enabled = true; });
                // text is passed before the next line clears it, and both BeginInvoke calls run in
                // queue order, so the restored caption replaces the final count.
                this.BeginInvoke(showTime, text);
                this.text = null;
                this.runTime = 0;
            }
        }
        /// <summary>
        /// 禁用按钮时间(毫秒)。
        /// 还需要设置“DelayTime”和“Unit”
        /// 可参见：“DelayTime”，“Unit”
        /// </summary>
        [DefaultValue(1000)]
        [Description("Time to Delay persent (Millisecond). Also see DelayTime and Unit.")]
        public double Delay
        {
            get { return this.delay; }
            set
            {
                this.delay = value;
                if (this.timer != null) this.timer.Interval = delay;
            }
        }
        /// <summary>
        /// 追加的延时文本
        /// 可参见：“Delay”，“DelayTime”
        /// </summary>
        [DefaultValue("秒")]
        [Description("The delay time text to append. Also see Delay and DelayTime.")]
        public string Unit { get; set; }
        /// <summary>
        /// 延时时间。
        /// 可参见：“Delay”，“Unit”
        /// </summary>
        [DefaultValue(5)]
        [Description("Time to Delay. Also see Delay and Unit.")]
        public int DelayTime { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DelayEnabled)
            {
                this.Enabled = false;
                this.text = this.Text;
                this.runTime = this.DelayTime;
                // The first step runs at once. With DelayTime 5 and caption OK, the text shows OK
                // 4秒 right away, then 3, 2, 1 and 0 on ticks, and the fifth tick restores OK and
                // re-enables, about five Delay intervals after the click.
                this.Timer_Elapsed(this.timer, null);
                // With DelayTime 0, the immediate step has already reached -1 and restored the
                // button, so the timer is not started.
                if (this.DelayTime > 0) this.timer.Start();
            }
        }
    }
}
