/*
 * Serves as a shared hub through which controls raise four click and selection events; each Fire
 * method hands its arguments to the matching event's handlers and does nothing when no handler is
 * attached.
 */
using System;
using System.Windows.Forms;


namespace JALRITIA.DORVITEC.Trade.Controls
{
	/// <summary>
	/// 控件事件代理
	/// </summary>
	public class ControlEvents
	{
		#region 持仓合计行点击
		public event EventHandler<PositionClickEventArgs> PositionRowClicked;
		/// <summary>
		/// 点击产生的事件
		/// </summary>
		/// <param name="sender">Position obj or null</param>
		/// <param name="e">点击信息</param>
		public void FirePositionRowClicked(object sender, PositionClickEventArgs e)
		{
			// Raising a null delegate would throw a NullReferenceException, so an event with no
			// subscribers is skipped.
			if (PositionRowClicked != null)
				PositionRowClicked(sender, e);
		}
		#endregion

		#region 报价表合约行点击
		public event EventHandler<DataEventArgs<ContractInfo>> QuotationRowClicked;
		/// <summary>
		/// 点击报价表合约一条合约得到的信息
		/// </summary>
		/// <param name="sender">准备使用的控件，如果本条合约没有该控件，则传入null</param>
		/// <param name="info">合约静态信息，合约没有时传入null</param>
		public void FireQuotationRowClicked(object sender, ContractInfo info)
		{
			// This method alone builds its event args, wrapping the possibly null contract info in
			// a new DataEventArgs; the other Fire methods pass theirs through as given.
			if (QuotationRowClicked != null)
				QuotationRowClicked(sender, new DataEventArgs<ContractInfo>(info));
		}
		#endregion

		#region 合约行情单元格点击
		public event EventHandler<ContractQuotationEventArgs> ContractQuotationItemClicked;
		/// <summary>
		/// 点击报价表合约一条合约得到的信息
		/// </summary>
		/// <param name="sender">准备使用的控件，如果本条合约没有该控件，则传入null</param>
		/// <param name="e">合约行情单元格信息</param>
		public void FireContractQuotationClicked(object sender, ContractQuotationEventArgs e)
		{
			if (ContractQuotationItemClicked != null)
				ContractQuotationItemClicked(sender, e);
		}
		#endregion

		#region 合约选择
		/// <summary>
		/// Shares its argument type with QuotationRowClicked but is a separate event, so handlers
		/// on one are not called for the other.
		/// </summary>
		public event EventHandler<DataEventArgs<ContractInfo>> ContractSelected;
		/// <summary>
		/// 点击报价表合约一条合约得到的信息
		/// </summary>
		/// <param name="sender">准备使用的控件，如果本条合约没有该控件，则传入null</param>
		/// <param name="e">合约静态信息，合约没有时传入null</param>
		public void FireContractSelected(object sender, DataEventArgs<ContractInfo> e)
		{
			if (ContractSelected != null)
				ContractSelected(sender, e);
		}
		#endregion
	}
}
