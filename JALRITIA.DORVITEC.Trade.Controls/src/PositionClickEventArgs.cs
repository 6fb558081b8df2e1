/*
 * Adds to mouse event data the clicked position and four flags for the clicked cell: buy side,
 * deposit mode, unit price or total, and today or yesterday.
 */
using System.Windows.Forms;

namespace JALRITIA.DORVITEC.Trade.Controls
{
	/// <summary>
	/// 点击持仓单元格事件定义
	/// </summary>
	public class PositionClickEventArgs : MouseEventArgs
	{
		/// <summary>
		/// 所点击的持仓
		/// </summary>
		public Position Position { get; private set; }
		/// <summary>
		/// 买卖方向
		/// </summary>
		public bool IsBuyDirection { get; private set; }
		/// <summary>
		/// 保证金方式
		/// </summary>
		public bool IsDepositWay { get; private set; }
		/// <summary>
		/// 单价或总量，是单价为true，为总量为false
		/// </summary>
		public bool PriceOrQtt { get; private set; }
		/// <summary>
		/// 当日，当日为true，昨日为false
		/// </summary>
		public bool IsToday { get; private set; }

		/// <summary>
		/// The base constructor copies button, clicks, coordinates and wheel delta from m, so m
		/// must not be null.
		/// </summary>
		public PositionClickEventArgs(Position position, bool buyDirection, bool depositWay, bool priceOrQtt, bool today, MouseEventArgs m)
			: base(m.Button, m.Clicks, m.X, m.Y, m.Delta)
		{
			Position = position;
			IsBuyDirection = buyDirection;
			IsDepositWay = depositWay;
			PriceOrQtt = priceOrQtt;
			IsToday = today;
		}
	}
}
