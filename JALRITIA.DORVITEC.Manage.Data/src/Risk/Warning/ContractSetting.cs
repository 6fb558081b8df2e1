/*
 * Builds contract trade-warning request messages and converts their replies.
 * ContractWarningSetting fills a type 689 message and ContractWarningQuery a type 690 message with
 * the same optional criteria, and the query adds two paging fields. Both write a field only when
 * its argument is given, then log the message and return it unsent. ContractSettingResponse
 * returns the header response code and logs it as an error when non-zero. ContractWarningResponse
 * turns a successful reply into a PageResult of ContractWarningInfo, reading back the same field
 * numbers 1 to 12 that the requests write.
 */
using System;
using System.Collections.Generic;

using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Controls;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Warning
{
    /// <summary>
    /// Stateless holder of the two static request builders.
    /// </summary>
    public class ContractSetting
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ContractSetting));

        /// <summary>
        /// 合约预警设置
        /// </summary>
        /// <param name="goodsId"></param>品种编码
        /// <param name="contractId"></param>合约编号
        /// <param name="limitNum"></param>限仓额
        /// <param name="dealFre"></param>成交笔数
        /// <param name="orderTotal"></param>报单合计
        /// <param name="orderTotalRatio"></param>报单合计涨/跌幅
        /// <param name="goodsNum"></param>商品数量
        /// <param name="goodNumRatio"></param>商品数量涨/跌幅
        /// <param name="dealTotal"></param>成交合计/商品数量
        /// <param name="dealTotalRatio"></param>成交合计/商品数量涨/跌幅
        /// <param name="price"></param>最新价格

        /// <returns></returns>
        public static Message ContractWarningSetting(string goodsId,string contractId, long? limitNum, long? dealFre,
                                                     long? orderTotal, bool orderTotalRatio, long? goodsNum, bool goodNumRatio,
                                                     long? dealTotal, bool dealTotalRatio, long? price, bool priceTotal)
        {
            Message message = Packet.CreateRequestMessage(
                "689",
                RuntimeValues.ActiveMarketId);

            DataRow row = message.NewRow();
            // Null or blank ids are left out instead of being sent as empty strings, so only ids
            // with text reach the message.
            if (!string.IsNullOrEmpty(goodsId))
                row.SetString("1", goodsId);
            if (!string.IsNullOrEmpty(contractId))
                row.SetString("2", contractId);
            if (limitNum != null)
                row.SetLong("3", limitNum.Value);
            if (dealFre != null)
                row.SetLong("4", dealFre.Value);
            // Each flag is written only together with its amount in one chained call; orderTotal
            // 500 with orderTotalRatio true sets 5 to 500 and 6 to true, while a null orderTotal
            // omits both 5 and 6 whatever the flag.
            if (orderTotal != null)
                row.SetLong("5", orderTotal.Value).SetBool("6", orderTotalRatio);
            if (goodsNum != null)
                row.SetLong("7", goodsNum.Value).SetBool("8", goodNumRatio);
            if (dealTotal != null)
                row.SetLong("9", dealTotal.Value).SetBool("10", dealTotalRatio);
            // The priceTotal flag goes into field 12 alongside price in field 11.
            if (price != null)
                row.SetLong("11", price.Value).SetBool("12", priceTotal);
            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// 查询预警设置
        /// </summary>
        /// <param name="goodsId"></param>品种编码
        /// <param name="contractId"></param>合约编号
        /// <param name="limitNum"></param>限仓额
        /// <param name="dealFre"></param>成交笔数
        /// <param name="orderTotal"></param>报单合计
        /// <param name="orderTotalRatio"></param>报单合计涨跌幅
        /// <param name="goodsNum"></param>商品数量
        /// <param name="goodNumRatio"></param>商品数量涨跌幅
        /// <param name="dealTotal"></param>成交合计
        /// <param name="dealTotalRatio"></param>成交合计涨跌幅
        /// <param name="price"></param>最新价格
        /// <param name="priceTotal"></param>最新价格涨跌幅

        /// <returns></returns>
        public static Message ContractWarningQuery(string goodsId, string contractId, long? limitNum, long? dealFre,
                                                     long? orderTotal, bool orderTotalRatio, long? goodsNum, bool goodNumRatio,
                                                     long? dealTotal, bool dealTotalRatio, long? price, bool priceTotal, int curPosition, int perPage)
        {
            // Same criteria and field numbers as ContractWarningSetting, but with type 690 and
            // paging appended.
            Message message = Packet.CreateRequestMessage(
               "690",
               RuntimeValues.ActiveMarketId);

            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(goodsId))
                row.SetString("1", goodsId);
            if (!string.IsNullOrEmpty(contractId))
                row.SetString("2", contractId);
            if (limitNum != null)
                row.SetLong("3", limitNum.Value);
            if (dealFre != null)
                row.SetLong("4", dealFre.Value);
            if (orderTotal != null)
                row.SetLong("5", orderTotal.Value).SetBool("6", orderTotalRatio);
            if (goodsNum != null)
                row.SetLong("7", goodsNum.Value).SetBool("8", goodNumRatio);
            if (dealTotal != null)
                row.SetLong("9", dealTotal.Value).SetBool("10", dealTotalRatio);
            if (price != null)
                row.SetLong("11", price.Value).SetBool("12", priceTotal);
            // Paging fields 13 and 14 are always sent; for example curPosition 0 and perPage 50
            // write 0 and 50 even when no criteria are given.
            row.SetInt("13", curPosition).SetInt("14", perPage);
            logger.Debug(message.ToString());

            return message;
        }
    }

    /// <summary>
    /// Returns the response code as a boxed int; a non-zero code is also logged as an error but not
    /// otherwise acted on.
    /// </summary>
    public class ContractSettingResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ContractSettingResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int error = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (error != 0)
            {
                logger.Error("error:{0}", error);
            }

            return error;
        }

    }

    /// <summary>
    /// 合约交易预警设置查询返回
    /// </summary>
    public class ContractWarningResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ContractWarningResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty message returns null before the header is read.
            if (message.IsEmpty)
            {
                return null;
            }

            PageResult<ContractWarningInfo> pageResult = null; 

            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error == 0)
            {
                List<ContractWarningInfo> list = null;
                // Rows come from group 4 of the first row; if that group is absent the list stays
                // null and the page is built with a null list, not an empty one.
                DataGroup group = message[0].GetGroup("4");
                if (group != null)
                {
                    list = new List<ContractWarningInfo>();
                    foreach (DataRow row in group)
                    {
                        // Field 2 is passed first because the constructor takes the contract id
                        // before the goods id; this matches the request side, which writes goods
                        // to 1 and contract to 2.
                        ContractWarningInfo info = new ContractWarningInfo(
                            row.GetString("2"),
                            row.GetString("1"),
                            row.GetLong("3"),
                            row.GetLong("4"),
                            row.GetLong("5"),
                            row.GetBool("6"),
                            row.GetLong("7"),
                            row.GetBool("8"),
                            row.GetLong("9"),
                            row.GetBool("10"),
                            row.GetLong("11"),
                            row.GetBool("12")
                            );
                        list.Add(info);
                    }
                }

                // The first row's fields 2, 3 and 1 are passed in that order as the three page
                // numbers, ahead of the list.
                pageResult = new PageResult<ContractWarningInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), list);
              
            }
            else
            {
                // A non-zero code is logged and pageResult stays null, so the caller gets the same
                // null as for an empty reply.
                logger.Error("error:{0}", error);
            }
            return pageResult;
        }

        /// <summary>
        /// 合约预警设置信息
        /// </summary>
        public class ContractWarningInfo
        {
            /// <summary>
            /// 合约号
            /// </summary>
            public string ContractId { get; private set; }
            /// <summary>
            /// 品种号
            /// </summary>
            public string GoodsId { get; private set; }
            /// <summary>
            /// 限仓额
            /// </summary>
            public long LimitsNum { get; private set; }
            /// <summary>
            /// 成交笔数
            /// </summary>
            public long DealFre { get; private set; }
            /// <summary>
            /// 报单合计
            /// </summary>
            public long OrderTotal { get; private set; }
            /// <summary>
            /// 报单合计涨跌幅
            /// </summary>
            public bool OrderTotalRatio { get; private set; }
            /// <summary>
            /// 商品数量
            /// </summary>
            public long GoodsNum { get; private set; }
            /// <summary>
            /// 商品数量涨跌幅
            /// </summary>
            public bool GoodsNumRatio { get; private set; }
            /// <summary>
            /// 成交合计
            /// </summary>
            public long DealTotal { get; private set; }
            /// <summary>
            /// 成交合计涨跌幅
            /// </summary>
            public bool DealTotalRatio { get; private set; }
            /// <summary>
            /// 最新价格
            /// </summary>
            public long Price { get; private set; }
            /// <summary>
            /// 最新价格涨跌幅
            /// </summary>
            public bool PriceRatio { get; private set; }
            /// <summary>
            /// Read-only after construction; the arguments are copied as given, with no checks.
            /// </summary>
            public ContractWarningInfo(string contractId, string goodsId,
                long limitNum, long dealFre, long orderTotal,
                bool orderRatio, long goodNum, bool goodRatio,
                long dealTotal, bool dealRatio, long price,bool priceRatio)
            {
                this.ContractId = contractId;
                this.GoodsId = goodsId;
                this.LimitsNum = limitNum;
                this.DealFre = dealFre;
                this.OrderTotal = orderTotal;
                this.OrderTotalRatio = orderRatio;
                this.GoodsNum = goodNum;
                this.GoodsNumRatio = goodRatio;
                this.DealTotal = dealTotal;
                this.DealTotalRatio = dealRatio;
                this.Price = price;
                this.PriceRatio = priceRatio;
            }
        }
    }
}
