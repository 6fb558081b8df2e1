using System.Text;

namespace JALRITIA.DORVITEC.Trade
{
	/// <summary>
	/// Holds one quote snapshot; prices are long values whose scale is given by PriceDecimalPlaces.
	/// </summary>
	public class QuotationInfo
	{
		public long Sequence { private set; get; }

		/// <summary>
		/// 获取行情时间，格式为6位整型，如100101表示10点01分01秒
		/// </summary>
		public int DateTime { private set; get; }

		/// <summary>
		/// 获取行情时间的Tick值
		/// </summary>
		public long DateTimeTick { private set; get; }

		/// <summary>
		/// 获取合约编号
		/// </summary>
		public string ContractId { private set; get; }

		/// <summary>
		/// 获取市场编号
		/// </summary>
		public string ExchangeId { private set; get; }

		/// <summary>
		/// 获取开盘价
		/// </summary>
		public long Open { private set; get; }

		/// <summary>
		/// 获取最高价
		/// </summary>
		public long High { private set; get; }

		/// <summary>
		/// 获取最低价
		/// </summary>
		public long Low { private set; get; }

		/// <summary>
		/// 获取最新价
		/// </summary>
		public long New { private set; get; }

		/// <summary>
		/// 获取昨收盘价
		/// </summary>
		public long LastClose { private set; get; }

		/// <summary>
		/// 获取均价
		/// </summary>
		public long Average { private set; get; }

		/// <summary>
		/// 获取成交量
		/// </summary>
		public long Volume { private set; get; }

		/// <summary>
		/// 获取成交金额
		/// </summary>
		public long Amount { private set; get; }

		/// <summary>
		/// 获取最新持仓量
		/// </summary>
		public long Position { private set; get; }

		/// <summary>
		/// 获取库存
		/// </summary>
		public long Qtt { private set; get; }

		/// <summary>
		/// 获取跌停板
		/// </summary>
		public long DownLimit { private set; get; }

		/// <summary>
		/// 获取涨停板
		/// </summary>
		public long UpLimit { private set; get; }

		/// <summary>
		/// 获取结算价
		/// </summary>
		public long BalancePrice { private set; get; }


		/// <summary>
		/// 获取合约名
		/// </summary>
		public string ContractName { private set; get; }

		/// <summary>
		/// 获取基准价
		/// </summary>
		public long BasePrice { private set; get; }

		/// <summary>
		/// 获取昨日持仓量（客户端必须需要此量，只发流水，行情不会产生持仓量）
		/// </summary>
		public long LastPosition { private set; get; }

		/// <summary>
		/// 获取买盘 [价格/,数量/]
		/// </summary>
		public long[][] Buy { private set; get; }

		/// <summary>
		/// 获取卖盘 [价格/,数量/]
		/// </summary>
		public long[][] Sell { private set; get; }


		/// <summary>
		/// 是否已经计算了涨跌停板
		/// </summary>
		public bool IsCountFuse { get; private set; }

		/// <summary>
		/// 获取或设置是否已经熔断
		/// </summary>
		public bool Fused { get; private set; }

		/// <summary>
		/// 获取或设置熔断后的涨停价
		/// </summary>
		public long FuseUpLimit { get; private set; }

		/// <summary>
		/// 获取或设置熔断后的跌停价
		/// </summary>
		public long FuseDownLimit { get; private set; }

		/// <summary>
		/// 商品的小数位数
		/// </summary>
		public int PriceDecimalPlaces { get; set; }

		/// <summary>
		/// The downList and upList parameters fill DownLimit and UpLimit; the fuse fields start
		/// unset until a CountFuse overload runs.
		/// </summary>
		public QuotationInfo(long sequence, int dateTime, long dateTimeTick, string contractId, string exchangeId, long open, long high, long low, long @new, long lastClose, long average, long volume, long amount, long position, long qtt, long downList, long upList, long balancePrice, string contractName, long basePrice, long lastPosition, long[][] buy, long[][] sell)
		{
			this.Sequence = sequence;
			this.DateTime = dateTime;
			this.DateTimeTick = dateTimeTick;
			this.ContractId = contractId;
			this.ExchangeId = exchangeId;
			this.Open = open;
			this.High = high;
			this.Low = low;
			this.New = @new;
			this.LastClose = lastClose;
			this.Average = average;
			this.Volume = volume;
			this.Amount = amount;
			this.Position = position;
			this.Qtt = qtt;
			this.DownLimit = downList;
			this.UpLimit = upList;
			this.BalancePrice = balancePrice;
			this.ContractName = contractName;
			this.BasePrice = basePrice;
			this.LastPosition = lastPosition;
			// The order-book arrays are stored as given, so later changes by the caller show
			// through this object.
			this.Buy = buy;
			this.Sell = sell;
		}

		/// <summary>
		/// 计算此行情打开熔断开关时的涨跌停板
		/// </summary>
		internal void CountFuse()
		{
			// With the fuse switch on, the current daily limits become the fuse limits and the
			// quote is marked fused.
			this.IsCountFuse = this.Fused = true;
			this.FuseUpLimit = this.UpLimit;
			this.FuseDownLimit = this.DownLimit;
		}

		/// <summary>
		/// 计算此行情关闭熔断开关时的涨跌停板
		/// </summary>
		internal void CountFuse(int fuse, long minDiffPrice)
		{
			// With the fuse switch off, the limits are derived from BasePrice, the fuse value and
			// the minimum price step instead of from the daily limits.
			this.IsCountFuse = true;
			this.Fused = false;
			long up, down;
			TradingUtils.CountFuseUpDown(BasePrice, fuse, minDiffPrice, out up, out down);
			this.FuseUpLimit = up;
			this.FuseDownLimit = down;
		}

		/// <summary>
		/// 将熔断数据计算结果复制到目标行情对象中去（实时与基准共用一个行情对象时）
		/// </summary>
		/// <param name="info">目标行情</param>
		internal void CountFuseCopyTo(QuotationInfo info)
		{
			// Used when live and base quotes share one object, so fuse state computed on one
			// carries to the other without recomputing.
			info.IsCountFuse = this.IsCountFuse;
			info.Fused = this.Fused;
			info.FuseUpLimit = this.FuseUpLimit;
			info.FuseDownLimit = this.FuseDownLimit;
		}

		/// <summary>
		/// 获取此行情的摘要信息
		/// </summary>
		/// <returns>此行情的摘要信息格式为  "[ExchangeId] [ContractId] [BalancePrice]"</returns>
		public override string ToString()
		{
			// Produces "ExchangeId ContractId BalancePrice" separated by single spaces, with the
			// price as its raw long value.
			StringBuilder sb = new StringBuilder();
			sb.Append(ExchangeId);
			sb.Append(" ");
			sb.Append(ContractId);
			sb.Append(" ");
			sb.Append(BalancePrice);
			return sb.ToString();
		}
	}
}
