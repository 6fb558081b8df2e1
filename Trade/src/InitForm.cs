/*
 * Shows startup progress for two independent tasks: a gateway task with an optional progress bar,
 * and a quotation task with a text line. The form closes once both have finished or the user
 * aborts. Callers on any thread use GatewayText and QuotationText to store state and raise private
 * events, and GatewayOver and QuotationOver to clear that state. OnShown subscribes the UI
 * handlers and replays whatever was stored before the form appeared. OnClosing cancels a normal
 * close while either text is still set, so only the last task to finish actually closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JALRITIA.Utils;

using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Trade
{
	public partial class InitForm : JALRITIA.DORVITEC.Controls.Form
	{
		#region Event

		/// <summary>
		/// Data is true when the user chose to log out and false when they chose to quit.
		/// </summary>
		public event EventHandler<DataEventArgs<bool>> Abort;

		#endregion

		#region Constructor

		public InitForm()
		{
			InitializeComponent();

			ToolStripButton closeButton = new ToolStripButton();
			closeButton.Alignment = ToolStripItemAlignment.Right;
			closeButton.Image = JALRITIA.DORVITEC.Properties.Resources.Close;
			closeButton.Click += new EventHandler(close_Click);
			AddTopWindowBarItem(closeButton);

			progressBar.Visible = false;
			quotationLabel.Visible = false;

		}

		#endregion

		public bool IsAbort { get; private set; }

		#region Ctrl

		private void close_Click(object sender, EventArgs e)
		{
			int r = JALRITIA.DORVITEC.Controls.MessageBox.Show(this, "确定退出？", "询问", MessageBoxIcon.Question, new string[] { "退出(&O)", "注销(&R)", "取消(&C)" }, 1, false);
			// Index 0 is quit and 1 is log out; index 2, cancel, leaves the form open.
			IsAbort = (r == 0 || r == 1);
			if (IsAbort)
			{
				if (Abort != null)
					Abort(this, new DataEventArgs<bool>(r == 1));
				// IsAbort is already true here, so OnClosing lets this close go through.
				Close();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			VGShown += new EventHandler<DataEventArgs<int?, int?, string>>(InitForm_VGShown);
			// Replays state set before the form was shown; the event is not null because it was
			// just subscribed.
			VGShown(this, new DataEventArgs<int?, int?, string>(pv, pmax, gatewayText));
			VGOver += new EventHandler(InitForm_VGHide);
			// A gateway task that finished before the form was shown is hidden straight away.
			if (gatewayText == null)
				VGOver(this, new EventArgs());

			QGShown += new EventHandler<DataEventArgs<string>>(InitForm_QGShown);
			QGShown(this, new DataEventArgs<string>(quotationText));
			QGOver += new EventHandler(InitForm_QGOver);
			if (quotationText == null)
				QGOver(this, new EventArgs());
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			if (!IsAbort)
			{
				// A normal close proceeds only when both gatewayText and quotationText are null.
				e.Cancel = gatewayText != null || quotationText != null;
				if (!e.Cancel)
				{
					// New delegate instances unsubscribe correctly because delegates to the same
					// method and target compare equal.
					VGShown -= new EventHandler<DataEventArgs<int?, int?, string>>(InitForm_VGShown);
					VGOver -= new EventHandler(InitForm_VGHide);
					QGShown -= new EventHandler<DataEventArgs<string>>(InitForm_QGShown);
					QGOver -= new EventHandler(InitForm_QGOver);
				}
			}
			base.OnClosing(e);
		}
		#endregion

		#region Gateway

		private event EventHandler<DataEventArgs<int?, int?, string>> VGShown;
		private void InitForm_VGShown(object sender, DataEventArgs<int?, int?, string> e)
		{
			if (InvokeRequired)
			{
				// Calls arriving after the handle is gone are dropped, and exceptions from Invoke
				// are swallowed.
				if (IsHandleCreated && !IsDisposed)
				{
					try
					{ Invoke(new EventHandler<DataEventArgs<int?, int?, string>>(InitForm_VGShown), sender, e); }
					catch { }
				}
			}
			else
			{
				if (!gatewayLabel.Visible)
					gatewayLabel.Visible = true;
				if (e.Data1 != null)
				{
					if (!progressBar.Visible)
						progressBar.Visible = true;
					// Maximum is set before Value so a value above the previous maximum is
					// accepted. Data2 must be non-null whenever Data1 is.
					progressBar.Maximum = e.Data2.Value;
					progressBar.Value = e.Data1.Value;
				}
				else
					progressBar.Visible = false;
				gatewayLabel.Text = e.Data3;
			}
		}

		private event EventHandler VGOver;

		public void GatewayDataParsing(int bodyLength, int nowLength)
		{
			long now = DateTime.Now.Ticks;
			// Throttles updates to one per 1,000,000 ticks (100 ms), but always shows the final
			// update when nowLength reaches bodyLength. Nothing happens when no gateway task is
			// active.
			if (gatewayText != null && (now - lastParsing > allowParsingDelim || bodyLength == nowLength))
			{
				lastParsing = now;
				if (gatewayLabel.IsHandleCreated)
				{
					// The argument array is wrapped in another array so BeginInvoke passes it as
					// the lambda's single argument instead of spreading it as params.
					gatewayLabel.BeginInvoke((Action<object[]>)(o =>
					{
						int bl = (int)o[1];
						int nl = (int)o[2];
						// Shows the received size over the total size.
						gatewayLabel.Text = string.Format("{0} ({1}/{2})", o[0],
							ToolUtils.FormatByteSize((long)nl, true, 2), ToolUtils.FormatByteSize(bl, true, 2));
					}), new object[] { new object[] { gatewayText, bodyLength, nowLength } });
				}
			}
		}
		private long allowParsingDelim = 1000000;
		private long lastParsing;

		/// <summary>
		/// A null pv hides the progress bar. Values are kept so OnShown can replay them.
		/// </summary>
		public void GatewayText(int? pv, int? pmax, string text)
		{
			this.pv = pv;
			this.pmax = pmax;
			gatewayText = text;
			if (VGShown != null)
				VGShown(this, new DataEventArgs<int?, int?, string>(pv, pmax, text));
		}
		private int? pv;
		private int? pmax;
		private string gatewayText;

		public void GatewayOver()
		{
			// Cleared before the event is raised so OnClosing no longer waits on the gateway task.
			gatewayText = null;
			if (VGOver != null)
				VGOver(this, new EventArgs());
		}
		private void InitForm_VGHide(object sender, EventArgs e)
		{
			if (InvokeRequired)
				Invoke(new EventHandler(InitForm_VGHide), sender, e);
			else
			{
				gatewayLabel.Visible = false;
				progressBar.Visible = false;
				// This close is cancelled by OnClosing while the quotation task is still running.
				Close();
			}
		}

		#endregion

		#region Quotation

		private event EventHandler<DataEventArgs<string>> QGShown;
		private event EventHandler QGOver;

		/// <summary>
		/// Stored so OnShown can replay the text if the form is not yet shown.
		/// </summary>
		public void QuotationText(string text)
		{
			quotationText = text;
			if (QGShown != null)
				QGShown(this, new DataEventArgs<string>(text));
		}
		private void InitForm_QGShown(object sender, DataEventArgs<string> e)
		{
			if (InvokeRequired)
			{
				if (IsHandleCreated && !IsDisposed)
				{
					try
					{ Invoke(new EventHandler<DataEventArgs<string>>(InitForm_QGShown), sender, e); }
					catch { }
				}
			}
			else
			{
				if (!quotationLabel.Visible)
					quotationLabel.Visible = true;
				quotationLabel.Text = e.Data;
			}
		}
		private string quotationText;

		public void QuotationOver()
		{
			// Cleared before the event is raised so OnClosing no longer waits on the quotation
			// task.
			quotationText = null;
			if (QGOver != null)
				QGOver(this, new EventArgs());
		}
		private void InitForm_QGOver(object sender, EventArgs e)
		{
			if (InvokeRequired)
				Invoke(new EventHandler(InitForm_QGOver), sender, e);
			else
			{
				quotationLabel.Visible = false;
				// This close is cancelled by OnClosing while the gateway task is still running.
				Close();
			}
		}
		#endregion
	}
}
