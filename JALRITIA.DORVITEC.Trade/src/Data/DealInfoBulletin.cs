/*
 * Holds one deal push record. The shared deal fields go to the DealInfo base constructor. This
 * subclass keeps the order-side state reported with the same push (remaining quantity, price, type
 * and sequence) and the deposit settings. Every added property is set once in the constructor and
 * is read-only from outside.
 */
using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
	/// <summary>
	/// 表示成交推送中内容，和撮合pack4中信息一致
	/// </summary>
	internal class DealInfoBulletin : DealInfo
	{
		/// <summary>
		/// 客户保证金(按请求保证金方式存入)
		/// </summary>
		public long DepositRate { get; private set; }

		/// <summary>
		/// 客户保证金(按请求保证金方式存入) 保证金比例，该值为废值，默认为0
		/// </summary>
		public bool DepositRadio { get; private set; }

		/// <summary>
		/// 收费方式
		/// 1、按比;2、按手;3、平今时按比、开仓时按手;4、平今做按手，开仓时按比
		/// </summary>
		public DepositCountType DepositType { get; private set; }

		/// <summary>
		/// 收取货款方式
		/// 0计算;1直接存入用户可用货款
		/// </summary>
		public bool DepositWay { private set; get; }

		/// <summary>
		/// 择优报单状态
		/// 1、择优报单;2、盯价报单;3、正常报单
		/// </summary>
		public OrderState OrderState { private set; get; }

		/// <summary>
		/// 报单剩余数量
		/// </summary>
		public long OrderLeftQtt { private set; get; }

		/// <summary>
		/// 报单价格
		/// </summary>
		public long OrderPrice { private set; get; }

		/// <summary>
		/// 获取报单类型 
		/// </summary>
		public OrderType OrderType { private set; get; }

		/// <summary>
		/// 报单市优序号
		/// </summary>
		public string OrderDetailSeq { private set; get; }

		/// <summary>
		/// 客户保证金(按请求保证金方式存入)
		/// </summary>
		public long DepositReal { get; private set; }

		/// <summary>
		/// The first twenty-one arguments and exchangeRate go to the base. exchangeRate sits
		/// between orderDetailSeq and depositReal in this list, so positional callers must keep
		/// that slot order; the remaining ten values stay in this class.
		/// </summary>
		internal DealInfoBulletin(string dealId, string exchangeId, string contractId, string clientId, string clearingClientId, bool buyDirection, OffsetFlag offsetFlag, OrderType dealType, OperateType operateType, long dealPrice, long dealQtt, long deposit, long receipt, long poundage, long openCost, long balance, long spread, string detailSeq, DateTime dealTime, string orderId, string oppOrderId, long depositRate, bool depositRatio, DepositCountType depositType, bool depositWay, OrderState orderState, long orderLeftQtt, long orderPrice, OrderType orderType, string orderDetailSeq, double exchangeRate, long depositReal)
			: base(dealId, exchangeId, contractId, clientId, clearingClientId, buyDirection, offsetFlag, dealType, operateType, dealPrice, dealQtt, deposit, receipt, poundage, openCost, balance, spread, detailSeq, dealTime, orderId, oppOrderId, exchangeRate)
		{
			DepositRate = depositRate;
			// The property is spelled DepositRadio while the argument is depositRatio; both carry
			// the same flag.
			DepositRadio = depositRatio;
			DepositType = depositType;
			DepositWay = depositWay;
			OrderState = orderState;
			OrderLeftQtt = orderLeftQtt;
			OrderPrice = orderPrice;
			// OrderType is taken from orderType, not from dealType, which the base receives
			// separately.
			OrderType = orderType;
			OrderDetailSeq = orderDetailSeq;
			DepositReal = depositReal;
		}
	}
}
