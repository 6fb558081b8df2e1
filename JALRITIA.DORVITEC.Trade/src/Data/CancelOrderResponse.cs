using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
	/// <summary>
	/// 表示撤单响应
	/// </summary>
	public class CancelOrderResponse
	{
        /// <summary>
        /// 被撤销的订单编号
        /// </summary>
        public string OrderId { get; private set; }

        /// <summary>
        /// 报单编号
        /// </summary>
		public string CancleOrderId { get; private set; }

		/// <summary>
		/// 订单结果代码
		/// </summary>
		public int ResultCode { get; private set; }

		/// <summary>
		/// 备注
		/// </summary>
		public string Remark { get; private set; }

		/// <summary>
		/// 客户保证金(按请求保证金方式存入)
		/// </summary>
		public long DepositRate { get; private set; }

		/// <summary>
        /// 客户保证金(按请求保证金方式存入) 保证金比例，该值为废值，默认为0
		/// </summary>
        public bool DepositRatio { get; private set; }

		/// <summary>
		/// 收费方式
		/// 1、按比;2、按手;3、平今时按比、开仓时按手;4、平今做按手，开仓时按比
		/// </summary>
		public DepositCountType DepositType { get; private set; }

		/// <summary>
		/// 手续费费率
		/// </summary>
		public long PoundageRate { get; private set; }

        /// <summary>
        /// 手续费(交易手续费) 手续费类型 1按比例，2固定值
        /// </summary>
        public bool PoundageRatio { get; private set; }

        /// <summary>
        /// 报单IP
        /// </summary>
        public string OrderIp { get; private set; }

		/// <summary>
		/// 获取或设置撤单时间
		/// </summary>
		public DateTime CancelTime { get; private set; }

		/// <summary>
		/// 获取或设置撤单者IP
		/// </summary>
		public string CancelIp { get; private set; }

        /// <summary>
        /// All fields are set once here and the setters are private, so a response never changes
        /// after it is built.
        /// </summary>
        internal CancelOrderResponse(string orderId, string cancelOrderId, int resultCode, string remark, long depositRate, bool depositRatio, DepositCountType depositType, long poundageRate, bool poundageRatio, string orderIp, DateTime cancelTime, string cancelIp)
		{
            this.OrderId = orderId;
            // The cancelOrderId argument is stored in CancleOrderId, which holds the cancel
            // request's own order number, separate from OrderId.
            this.CancleOrderId = cancelOrderId;
			// ResultCode is kept as a raw integer from the server; its meaning is not interpreted
			// here.
			this.ResultCode = resultCode;
			this.Remark = remark;
			this.DepositRate = depositRate;
			this.DepositRatio = depositRatio;
			this.DepositType = depositType;
			// PoundageRate and PoundageRatio travel together: the flag says how the rate is to be
			// applied.
			this.PoundageRate = poundageRate;
			this.PoundageRatio = poundageRatio;
		    this.OrderIp = orderIp;
			this.CancelTime = cancelTime;
			this.CancelIp = cancelIp;
		}
	}
}
