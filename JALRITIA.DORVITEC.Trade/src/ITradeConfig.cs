using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 交易参数配置接口
    /// 交易报盘、波动保护等配置信息
    /// </summary>
    public interface ITradeConfig
    {
        /// <summary>
        /// Address used for delivery declarations.
        /// </summary>
        String DeliveryDeclareURL { get; }
    }
}
