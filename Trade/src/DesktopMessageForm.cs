/*
 * Shows a topmost, slide-animated notification window with HTML content that counts down once a
 * second and then closes itself. All open instances share a static linked list, ordered oldest
 * first. Show appends to the list and OnFormClosed removes from it. RestoreLocation restacks the
 * remaining windows upward from the bottom-right corner of the primary screen's working area.
 * NewLocation closes the oldest windows until a new window of the given size fits above the stack.
 * The countdown runs on a System.Timers.Timer thread and is marshalled to the UI thread through
 * the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Threading;

using JALRITIA.DORVITEC.Controls;
using JALRITIA.DORVITEC.Trade.Properties;

namespace JALRITIA.DORVITEC.Trade
{
	using Resources = JALRITIA.DORVITEC.Trade.Properties.Resources;
	public partial class DesktopMessageForm : JALRITIA.DORVITEC.Controls.Form
	{
		public DesktopMessageForm()
		{
			// Set before InitializeComponent and lowered by one on each timer tick.
			AutoCloseTime = 300;
			InitializeComponent();
			Resizeable = false;
			Opacity = 0.9;
			Padding = new Padding(1);
			// OnTimerElapsed treats each one-second tick as one step of the countdown.
			timer = new System.Timers.Timer(1000);
			timer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);

			Icon = Resources.TopIcon;
			((System.Windows.Forms.Form)this).Icon = Resources.exbxg;
			TopWindowBackgroundImage = Resources.TopBackImage;
			TopWindowBackgroundImageLayout = ImageLayout.Stretch;
			BackgroundImage = Resources.QuotationBackImage;
			BackgroundImageLayout = ImageLayout.Tile;

			MaximizeBox = false;
			MinimizeBox = false;
			TopMost = true;

			WindowAnimateDelay = 300;
			WindowAnimateShowType = NativeControls.AnimateWindowFlags.AW_VER_NEGATIVE;
			WindowAnimateCloseType = NativeControls.AnimateWindowFlags.AW_VER_POSITIVE | NativeControls.AnimateWindowFlags.AW_HIDE;
		}

		[DefaultValue(300)]
		public int AutoCloseTime { get; set; }

		public string Content
		{
			get { return content.Text; }
			// Setting loads the string as HTML through DocumentText, while the getter returns the
			// control's Text.
			set { content.DocumentText = value; }
		}

		private string Tips = "{0}秒后自动关闭...";

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Closing the timer first keeps later ticks from trying to invoke on a closing window.
			timer.Close();
			lock (forms)
				forms.Remove(this);
			// Restacks the remaining windows so the gap left by this one closes up.
			RestoreLocation();
			base.OnFormClosed(e);
		}

		#region Static

		private static LinkedList<DesktopMessageForm> forms;

		static DesktopMessageForm()
		{
			forms = new LinkedList<DesktopMessageForm>();
		}

		/// <summary>
		/// Closes the oldest window. The nested lock is taken on the same thread, so it re-enters
		/// rather than blocking.
		/// </summary>
		private static void CloseOne()
		{
			lock (forms)
			{
				LinkedListNode<DesktopMessageForm> first = forms.First;
				if (first != null)
				{
					first.Value.Close();
					lock (forms)
						forms.Remove(first.Value);
					RestoreLocation();
				}
			}
		}

		private static void RestoreLocation()
		{
			Size size = Screen.PrimaryScreen.WorkingArea.Size;
			int tm = 0;
			lock (forms)
			{
				LinkedListNode<DesktopMessageForm> first = forms.First;
				if (first != null)
				{
					do
					{
						// The first node sits flush with the bottom and each later one sits above
						// the heights before it. For example, a 1000-pixel working area with two
						// 130-pixel windows gives y = 870 and y = 740.
						first.Value.Location = new Point(size.Width - first.Value.Width, size.Height - first.Value.Height - tm);
						tm += first.Value.Height;
						first = first.Next;
					} while (first != null);
				}
			}
		}

		private static int TotalHeight
		{
			get
			{
				int tm = 0;
				lock (forms)
				{
					LinkedListNode<DesktopMessageForm> first = forms.First;
					if (first != null)
						do
						{
							tm += first.Value.Height;
							first = first.Next;
						} while (first != null);
				}
				return tm;
			}
		}

		public static Point NewLocation(int width, int height)
		{
			Size size = Screen.PrimaryScreen.WorkingArea.Size;
			// For example, height 1000 with seven 130-pixel windows (910) and a new 130 closes one
			// window, leaving 780, so the new window goes at y = 1000 - 130 - 780 = 90.
			while (size.Height < TotalHeight + height)
				CloseOne();
			return new Point(size.Width - width, size.Height - height - TotalHeight);
		}

		#endregion

		/// <summary>
		/// The window is added to the list before it is shown, so stacking code already counts it.
		/// </summary>
		public void Show()
		{
			lock (forms)
				forms.AddLast(this);
			base.Show();
			timer.Start();
		}
		#region Timer

		private void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{
			// Exceptions raised while invoking on the label are swallowed.
			try
			{
				if (label1.IsHandleCreated)
					label1.Invoke((Action<int>)(i =>
					{
						// AutoCloseTime-- passes the value before decrementing. With 300, the
						// label shows 300 down to 1, and the 301st tick passes 0 and closes the
						// window.
						if (i == 0)
							Close();
						else
							label1.Text = string.Format(Tips, i);
					}), AutoCloseTime--);
			}
			catch { }
		}
		#endregion


		private System.Timers.Timer timer;
	}
}
