using System;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
    /// <summary>
    /// Prices are scaled integers; PriceDecimalPlaces gives the scale used for display.
    /// </summary>
    public class QuotationInfo
    {
        /// <summary>
        /// 消息序列号(即数据接收计数器)
        /// </summary>
        public long Sequence { get; set; }
        /// <summary>
        /// 日期时间
        /// </summary>
        public int DateTime { get; set; }
        /// <summary>
        /// 日期时间(原格式)
        /// </summary>
        public long DateTimeTicks { get; set; }
        /// <summary>
        /// 合约代码
        /// </summary>
        public string ContractId { get; set; }
        /// <summary>
        /// 市场代码
        /// </summary>
        public string ExchangeId { get; set; }
        /// <summary>
        /// 开盘价
        /// </summary>
        public long Open { get; set; }
        /// <summary>
        /// 最高价
        /// </summary>
        public long High { get; set; }
        /// <summary>
        /// 最低价
        /// </summary>
        public long Low { get; set; }
        /// <summary>
        /// 最新价
        /// </summary>
        public long New { get; set; }
        /// <summary>
        /// 昨收价
        /// </summary>
        public long LastClose { get; set; }
        /// <summary>
        /// 均价
        /// </summary>
        public long Average { get; set; }
        /// <summary>
        /// 成交量
        /// </summary>
        public long Volume { get; set; }
        /// <summary>
        /// 成交额
        /// </summary>
        public long Amount { get; set; }
        /// <summary>
        /// 持仓量
        /// </summary>
        public long Position { get; set; }
        /// <summary>
        /// 现量
        /// </summary>
        public long Qtt { get; set; }
        /// <summary>
        /// 跌停价
        /// </summary>
        public long DownLimit { get; set; }
        /// <summary>
        /// 涨停价
        /// </summary>
        public long UpLimit { get; set; }
        /// <summary>
        /// 结算价
        /// </summary>
        public long BalancePrice { get; set; }
        /// <summary>
        /// 合约名称
        /// </summary>
        public string ContractName { get; set; }
        /// <summary>
        /// 基准价
        /// </summary>
        public long BasePrice { get; set; }
        /// <summary>
        /// 昨持仓量
        /// </summary>
        public long LastPosition { get; set; }
        /// <summary>
        /// 买入档位
        /// 买价,买量
        /// </summary>
        public long[][] Buy { get; set; }
        /// <summary>
        /// 卖入档位
        /// 卖价，卖量
        /// </summary>
        public long[][] Sell { get; set; }
        /// <summary>
        /// 价格小数位
        /// </summary>
        public int PriceDecimalPlaces { get; set; }
        /// <summary>
        /// 是否交易
        /// </summary>
        public bool IsDeal { get; set; }
        /// <summary>
        /// 本地收到报价的时间戳,java缔造，毫秒
        /// </summary>
        public long ReceiveMilliseconds { get; set; }

        /// <summary>
        /// Defaults to two decimal places when the server sends none.
        /// </summary>
        public QuotationInfo()
        {
            PriceDecimalPlaces = 2;
        }

        /// <summary>
        /// 属于自己报单中介的客户最新一张有效报价单
        /// </summary>
        public bool? IsBelongBroker { get; set; }
    }
}
