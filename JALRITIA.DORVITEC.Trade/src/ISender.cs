using System;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 发送相应数据的接口
    /// </summary>
    public interface ISender
    {
        /// <summary>
        /// 同步服务器时间
        /// </summary>
        void SyncServerTime();
        /// <summary>
        /// 构造下单请求数据
        /// </summary>
        /// <param name="contract">合约对象</param>
        /// <param name="clientId">议员号</param>
        /// <param name="buyDirection">买卖方向</param>
        /// <param name="offsetFlag">开平仓</param>
        /// <param name="orderType">订单类型</param>
        /// <param name="depositWay">保证金计算方式</param>
        /// <param name="orderPrice">委托价格</param>
        /// <param name="orderQtt">交易数量</param>
        /// <returns></returns>
        OrderInfo CreateOrderRequest(ContractInfo contract, String clientId, Boolean buyDirection, OffsetFlag offsetFlag, OrderType orderType, Boolean depositWay, Int64 orderPrice, Int64 orderQtt);
        /// <summary>
        /// 发送下单
        /// </summary>
        /// <param name="info">下单数据</param>
        /// <param name="callback">回调函数</param>
        /// <param name="state">回调自定义数据</param>
        /// <returns></returns>
        Int32 Order(OrderInfo info, AsyncCallback callback, object state);
        /// <summary>
        /// 撤消指令
        /// </summary>
        /// <param name="clientId">会员Id</param>
        /// <param name="callback">回调函数</param>
        /// <param name="state">回调自定义数据</param>
        /// <param name="cancelOrderIds">撤单Id如SE-2013-06-5</param>
        /// <returns></returns>
        Boolean CancelOrder(String clientId, AsyncCallback callback, object state, params String[] cancelOrderIds);
        /// <summary>
        /// 更改密码
        /// </summary>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        /// <param name="callback"></param>
        void ChangePassword(String oldPassword, String newPassword, Action<BoxMessage> callback);
    }
}
