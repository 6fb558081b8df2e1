/*
 * A WinForms label that clears its text once ShowTime milliseconds pass after a non-empty text is
 * set. Setting Text restarts a System.Timers.Timer; its Elapsed handler runs off the UI thread, so
 * it posts the clearing and the ShowStoped event back through BeginInvoke. FlashEnabled creates or
 * removes the timer, ShowTime changes its interval, and a lock guards the shared timer field.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Controls
{
    public class FlashLabel : Label
    {
        System.Timers.Timer timer;
        bool flashEnabled;
        private object timerLocker = new object();

        //timer
        int showTime = 10000;

        public FlashLabel()
            : base()
        {
            // Assigning the property rather than the field builds the timer, which Text relies on
            // while flashing is enabled.
            FlashEnabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && timer != null)
            {
                timer.Dispose();
            }

            base.Dispose(disposing);
        }

        [DefaultValue(10000)]
        [Description("Text show times. Unit ms.")]
        public int ShowTime
        {
            get { return showTime; }
            set
            {
                showTime = value;
                lock (timerLocker)
                {
                    if (timer != null)
                    {
                        timer.Interval = showTime;
                    }
                }
            }
        }

        [DefaultValue(true)]
        public bool FlashEnabled
        {
            get { return flashEnabled; }
            set
            {
                flashEnabled = value;
                lock (timerLocker)
                {
                    if (timer != null)
                    {
                        // The old timer is disposed before any new one is made, so toggling the
                        // property drops any pending countdown.
                        timer.Dispose();
                        timer = null;
                    }
                    if (flashEnabled)
                    {
                        timer = new System.Timers.Timer(ShowTime);
                        timer.Elapsed += this.Timer_Elapsed;
                    }
                }
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // BeginInvoke throws if the label has no window handle, for example after
                // disposal, and the empty catch absorbs that.
                this.BeginInvoke((EventHandler)((s, ea) => { base.Text = string.Empty; if (ShowStoped != null) ShowStoped(this, EventArgs.Empty); }));
            }
            catch { }
        }

        /// <summary>
        /// Raised on the UI thread when the shown text has been cleared after ShowTime.
        /// </summary>
        public event EventHandler ShowStoped;

        /// <summary>
        /// Stops the countdown and clears the text without raising ShowStoped.
        /// </summary>
        public void Stop()
        {
            lock (timerLocker)
            {
                if (timer != null)
                {
                    timer.Stop();
                }
            }
            base.Text = string.Empty;
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Empty text starts no countdown, while Stop then Start restarts the full
                // interval: with 10000 ms, text set at 0 ms and again at 8000 ms clears at 18000
                // ms.
                if (FlashEnabled && !string.IsNullOrEmpty(value))
                {
                    timer.Stop();
                    timer.Start();
                }
            }
        }
    }
}
