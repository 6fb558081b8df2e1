namespace JALRITIA.DORVITEC.Trade.Controls
{
	using System.Windows.Forms;

	using JALRITIA.DORVITEC.Controls;

	public class TradeControl : DORVITECControl
	{
		protected ISender Sender { get; private set; }
		protected IDatas Datas { get; private set; }
		protected new ControlEvents ControlEvents { get; private set; }
		
		public static new void FireActive(
			System.Windows.Forms.Control control
			, object sender, object messageSender
			, object datas
			, ControlEvents events
			)
		{
			// Dispatch order matters: a TradeControl is checked before DORVITECControl, since a
			// TradeControl is also a DORVITECControl and would otherwise lose its events. Plain
			// controls are walked so nested trade panels still activate.
			if (control is TradeControl)
				(control as TradeControl).OnActive(sender, messageSender, datas, events);
			else if (control is DORVITECControl)
				DORVITECControl.FireActive(control, sender, messageSender, datas);
			else
				foreach (System.Windows.Forms.Control c in control.Controls)
					TradeControl.FireActive(c, sender, messageSender, datas, events);
		}
		
		protected virtual new
		void OnActive(object sender, object messageSender, object datas, ControlEvents events)
		{
			// The "as" casts leave Sender or Datas null when the given objects don't implement
			// ISender or IDatas.
			Sender = messageSender as ISender;
			this.Datas = datas as IDatas;
			this.ControlEvents = events;
			
			// The base activation runs before the children are activated, so this panel's state is
			// set first.
			this.OnActive(sender, messageSender, datas);
			
			foreach (System.Windows.Forms.Control c in this.Controls)
				TradeControl.FireActive(c, sender, messageSender, datas, events);		
		}
	}
}
