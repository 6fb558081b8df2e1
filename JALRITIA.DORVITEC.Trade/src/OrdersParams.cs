/*
 * Bundles an order array with the IsBase flag supplied alongside it.
 */
namespace JALRITIA.DORVITEC.Trade
{
	public class OrdersParams
	{
		public OrderInfo[] Orders { get; private set; }
		public bool IsBase { get; private set; }
		public OrdersParams(OrderInfo[] infos, bool @base)
		{
			Orders = infos;
			IsBase = @base;
		}
	}
}
