/*
 * Shows a text change by first holding the new value back and drawing the old text in
 * FlashingColor, then applying the held value in FlashEndColor once a one-shot timer elapses. The
 * Text setter decides whether to flash, stores the pending value in setText and starts the timer.
 * Timer_Elapsed stops the timer and writes the pending value back on the UI thread. Both methods
 * share setText and Flashing under flashingLocker. Changing FlashingEnabled replaces the timer,
 * and if a flash is under way it writes the pending text at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Timer = System.Timers.Timer;

namespace JALRITIA.DORVITEC.Controls
{
    public class FlashingTextBox : TextBox
    {
        private Timer timer;
        private bool flashingEnabled;
        private double flashingTime = 500;
        /// <summary>
        /// Guards setText and Flashing, which the UI-thread Text setter and the timer callback both
        /// read and write.
        /// </summary>
        private object flashingLocker = new object();

        public FlashingTextBox()
        {
            // This creates the timer; with the flag false the timer stays null, and the Text
            // setter never reaches timer.Start because it checks flashingEnabled first.
            FlashingEnabled = true;
            BackColor = SystemColors.Control;
            FlashingColor = Color.Red;
            FlashEndColor = Color.Black;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (timer != null))
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        [DefaultValue(true)]
        public bool FlashingEnabled
        {
            get
            {
                return flashingEnabled;
            }
            set
            {
                flashingEnabled = value;
                lock (this)
                {
                    if (timer != null)
                    {
                        this.timer.Dispose();
                        timer = null;
                        // A flash still in progress is ended here by writing its held text right
                        // away in the end color, so the value is not lost when the old timer is
                        // disposed before it fires.
                        lock (flashingLocker)
                        {
                            if (Flashing)
                            {
                                Flashing = false;
                                this.ForeColor = FlashEndColor;
                                base.Text = setText;
                                setText = null;
                            }
                        }
                    }

                    if (flashingEnabled)
                    {
                        this.timer = new Timer(flashingTime);
                        this.timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
                    }
                }
            }
        }

        /// <summary>
        /// Static, so one switch controls flashing for every instance; while it is false, each Text
        /// assignment is applied immediately.
        /// </summary>
        public static bool IsFlashing = false;
        private string setText;

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (flashingLocker)
            {
                (sender as Timer).Stop();
                // Elapsed is raised off the UI thread, so the color and text change are posted to
                // the control's thread; setText is passed as the argument, so its current value is
                // kept even though the field is cleared on the next lines.
                this.BeginInvoke(new EventHandler(
                    (s, ea) =>
                    {
                        this.ForeColor = FlashEndColor;
                        base.Text = s as string;
                    }), setText);
                setText = null;
                Flashing = false;
            }
        }

        [DefaultValue(500)]
        [Description("Unit is Millisecond")]
        public double FlashingTime
        {
            get
            {
                return flashingTime;
            }
            set
            {
                flashingTime = value;
                if (this.timer != null)
                {
                    // Interval is in milliseconds and takes effect on the existing timer without
                    // recreating it.
                    this.timer.Interval = this.flashingTime;
                }
            }
        }

        public override string Text
        {
            set
            {
                lock (flashingLocker)
                {
                    // With no pending value, a flash needs non-empty current text that differs
                    // from the new value; with a pending value, the new value must differ from
                    // that pending one; ForceFlash skips both comparisons; for example, changing
                    // "10" to "12" keeps "10" shown in red for about FlashingTime, then shows "12"
                    // in the end color.
                    if (IsFlashing && flashingEnabled &&
                        ((setText == null && (!string.IsNullOrEmpty(base.Text)) && (((!base.Text.Equals(value))) || ForceFlash))
                        || ((!string.IsNullOrEmpty(setText)) && (((!setText.Equals(value))) || ForceFlash))
                        ))
                    {
                        // During a running flash, later values only replace the held one and do
                        // not restart the timer, so the last value assigned is the one shown when
                        // it fires.
                        setText = value;
                        if (!Flashing)
                        {
                            Flashing = true;
                            this.ForeColor = FlashingColor;
                            timer.Start();
                        }
                    }
                    else
                    {
                        // Text that is not flashed is written straight through, and the color is
                        // reset so a text change that skips flashing never stays in FlashingColor.
                        base.Text = value;
                        if (this.ForeColor != FlashEndColor)
                            this.ForeColor = FlashEndColor;
                    }
                }
            }
            get { return base.Text; }
        }

        /// <summary>
        /// 是否正在闪烁
        /// </summary>
        public bool Flashing { get; private set; }

        /// <summary>
        /// 强制闪烁
        /// </summary>
        [DefaultValue(false)]
        public bool ForceFlash
        {
            set;
            get;
        }

        /// <summary>
        /// 闪烁开始时的状态
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        public Color FlashingColor
        {
            set;
            get;
        }

        /// <summary>
        /// 闪烁结束时的状态
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color FlashEndColor
        {
            set;
            get;
        }
    }
}
