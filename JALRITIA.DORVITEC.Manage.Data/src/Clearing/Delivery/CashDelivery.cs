/*
 * Builds the outgoing requests for a cash delivery, for a contract's latest price and for a
 * contract's deposit-position query, and turns two kinds of reply into results. Each request
 * method creates a message for the active market and adds one data row keyed by CashDeliveryTags.
 * It then logs the message and returns it unsent to the caller. DeliveryInfo carries the input for
 * the delivery request. The two MessageConverter classes read the delivery reply and the price
 * reply.
 */
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    /// <summary>
    /// 现金交割
    /// </summary>
    public class CashDelivery
    {
        /// <summary>
        /// One static logger serves the three request builders, and each of them logs its finished
        /// packet at debug level.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(CashDelivery));

        /// <summary>
        /// 现金交割
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static JALRITIA.Net.Message CashDeliveryRequest(DeliveryInfo info)
        {
            // This is the only builder here that also passes RuntimeValues.OperatorId to
            // CreateRequestMessage, so the request carries the current operator along with the
            // market id.
            Message message = Packet.CreateRequestMessage(MessageTypeCashDelivery.CASH_DELIVERY, RuntimeValues.ActiveMarketId
                                                            , null, null, RuntimeValues.OperatorId, null);
            DataRow row = message.NewRow();

            // Each Set call returns the row, which lets all ten fields be chained. Every
            // DeliveryInfo field except Remark is written even when it holds its default value of
            // 0, false or null.
            row.SetString(CashDeliveryTags.CONTRACT_ID, info.ContractId)
                .SetLong(CashDeliveryTags.PRICE, info.Price)
                .SetLong(CashDeliveryTags.NUM, info.Num)
                .SetString(CashDeliveryTags.BUY_ID, info.BuyId)
                .SetString(CashDeliveryTags.SELL_ID, info.SellId)
                .SetLong(CashDeliveryTags.BUY_RATE, info.BuyRate)
                .SetBool(CashDeliveryTags.BUY_RATIO, info.BuyRatio)
                .SetLong(CashDeliveryTags.SELL_RATE, info.SellRate)
                .SetBool(CashDeliveryTags.SELL_RATIO, info.SellRatio)
                .SetBool(CashDeliveryTags.DESPOSIT_WAY, info.DespositWay);
            // Remark is optional. A null or empty remark leaves the REMARK field out of the row
            // entirely instead of sending an empty string.
            if (!string.IsNullOrEmpty(info.Remark))
            {
                row.SetString(CashDeliveryTags.REMARK, info.Remark);
            }

            logger.Debug("现金交割请求包" + message.ToString());
            return message;
        }

        /// <summary>
        /// 获取合约最新价格
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        public static JALRITIA.Net.Message ContractPrice(string contractId)
        {
            // Only the message type separates this request from ContractFundPosition. Both carry
            // nothing but the contract id, in a single row.
            Message message = Packet.CreateRequestMessage(MessageTypeCashDelivery.CONTRACT_PRICE, RuntimeValues.ActiveMarketId, null);
            DataRow row = message.NewRow();

            row.SetString(CashDeliveryTags.CONTRACT_ID, contractId);

            logger.Debug("合约价格请求包" + message.ToString());
            return message;
        }

        /// <summary>
        /// 合约定金持仓查询
        /// </summary>
        /// <param name="contractId"></param>
        /// <returns></returns>
        public static JALRITIA.Net.Message ContractFundPosition(string contractId)
        {
            // The row layout is the same as ContractPrice's: one row holding only CONTRACT_ID,
            // sent under the CONTRACT_FUND_POSITION type.
            Message message = Packet.CreateRequestMessage(MessageTypeCashDelivery.CONTRACT_FUND_POSITION, RuntimeValues.ActiveMarketId, null);
            DataRow row = message.NewRow();

            row.SetString(CashDeliveryTags.CONTRACT_ID, contractId);

            logger.Debug("合约定金持仓查询请求包" + message.ToString());
            return message;
        }

        /// <summary>
        /// 交易信息
        /// </summary>
        public class DeliveryInfo
        {
            /// <summary>
            /// 合约编号
            /// </summary>
            public string ContractId { get; set; }
            /// <summary>
            /// 价格
            /// </summary>
            public long Price { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public long Num { get; set; }
            /// <summary>
            /// 买入会员账号
            /// </summary>
            public string BuyId { get; set; }
            /// <summary>
            /// 卖出会员账号
            /// </summary>
            public string SellId { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }
            /// <summary>
            /// 买方费率
            /// </summary>
            public long BuyRate { get; set; }
            /// <summary>
            /// 买方是否按比率
            /// </summary>
            public bool BuyRatio { get; set; }
            /// <summary>
            /// 卖方费率
            /// </summary>
            public long SellRate { get; set; }
            /// <summary>
            /// 卖方是否按比率
            /// </summary>
            public bool SellRatio { get; set; }
            /// <summary>
            /// 交易保证金方式  true：交易金额方式  false：总金额方式
            /// </summary>
            public bool DespositWay { get; set; }
        }
    }

    /// <summary>
    /// 现金交割应答
    /// </summary>
    public class CashDeliveryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(CashDeliveryResponse));

        public object Convert(Message message)
        {
            // The reply is only logged. Convert returns null in every case, so callers get no
            // value back from a cash delivery reply.
            logger.Debug("现金交割应答包" + message.ToString());
            return null;
        }
    }

    /// <summary>
    /// 获取合约最新价格应答
    /// </summary>
    public class ContractPriceResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractPriceResponse));

        public object Convert(Message message)
        {
            logger.Debug("合约价格应答包" + message.ToString());
            // An empty reply yields null rather than a price. Callers must therefore check for
            // null before unboxing.
            if (message.IsEmpty)
            {
                return null;
            }
            // The price is the long in field "1" of the first row, boxed as object. For example, a
            // reply row whose field "1" is 1250 returns (object)1250L.
            return message[0].GetLong("1");
        }
    }
}
