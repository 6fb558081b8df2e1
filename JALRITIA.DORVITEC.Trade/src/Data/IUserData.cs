using JALRITIA.DORVITEC.Trade;
using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 登录用户信息接口
    /// </summary>
    public interface IUserData
    {
        /// <summary>
        /// Two overloads so a nullable operator id can be passed without converting it first.
        /// </summary>
        String GetUserId(Int64 operatorId);
        String GetUserId(Int64? operatorId);

        /// <summary>
        /// 票据
        /// </summary>
        String Ticket { get; }

        /// <summary>
        /// 操作员Id
        /// </summary>
        Int64 OperatorId { get; }

        /// <summary>
        /// 用户名
        /// </summary>
        String UserId { get; }

        /// <summary>
        /// Time reported by the server, which may differ from the local clock.
        /// </summary>
        DateTime ServerTime { get; }

        /// <summary>
        /// 会员信息
        /// </summary>
        MemberInfo MemberInfo { get; }

        /// <summary>
        /// 交易所信息
        /// </summary>
        ExchangeInfoCollections ExchangeItems { get; }

        /// <summary>
        /// 本地交易所
        /// </summary>
        ExchangeInfo LocalExchange { get; }

        /// <summary>
        /// 本地
        /// </summary>
        event EventHandler<DataEventArgs<LocalParams>> LocalChanged;

        /// <summary>
        /// Raised when the market state changes; ContractDepositAndFeeChanged carries no data, so
        /// handlers must read the rates again.
        /// </summary>
        event EventHandler<DataEventArgs<MarketState>> MarketStateChanged;
        /// <summary>
        /// Handlers get an empty event; fresh margin and fee values must be taken from the
        /// collections below.
        /// </summary>
        event EventHandler ContractDepositAndFeeChanged;

        /// <summary>
        /// 当前交易日信息
        /// </summary>
        CurrentTradeDayCollections CurrentTradeDayItems { get; }

        /// <summary>
        /// 商品信息
        /// </summary>
        GoodsInfoCollections GoodsItems { get; }

        /// <summary>
        /// 合约信息
        /// </summary>
        ContractInfoCollections ContractItems { get; }

        /// <summary>
        /// 账户信息
        /// </summary>
        AccountInfoCollections AccountItems { get; }

        /// <summary>
        /// 仓单信息
        /// </summary>
        ReceiptInfoCollections ReceiptItems { get; }

        /// <summary>
        /// 持仓信息
        /// </summary>
        PositionCollections PositionItems { get; }

        /// <summary>
        /// 持仓详细
        /// </summary>
        PositionDetailCollections PositionDetailItems { get; }

        /// <summary>
        /// 委托信息
        /// </summary>
        OrderInfoCollections OrderItems { get; }

        /// <summary>
        /// 成交信息
        /// </summary>
        DealInfoCollections DealItems { get; }

        /// <summary>
        /// 行情信息
        /// </summary>
        QuotationInfoCollections QuotaionItems { get; }
    }


    /// <summary>
    /// 交收方式取值
    /// </summary>
    public enum DeliveryPriceType
    {
        /// <summary>
        /// 按照结算价交收
        /// </summary>
        ClearingPrice = 3,

        /// <summary>
        /// 按照挂牌价交收
        /// </summary>
        DeliveryPrice = 5
    }
}
