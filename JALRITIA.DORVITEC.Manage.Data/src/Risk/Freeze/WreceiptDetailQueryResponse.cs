/*
 * Parses a warehouse receipt detail reply into a flat list of WreceiptDetailInfo objects. Unlike
 * the paged converters, it reads each top-level row of the message instead of a group inside the
 * first row, builds no PageResult and checks no response code. An empty message yields null;
 * otherwise every row becomes one read-only WreceiptDetailInfo, in message order.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 会员代保管仓单明细查询
    /// </summary>
    public class WreceiptDetailQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof (WreceiptDetailQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty)
                return null;

            List<WreceiptDetailInfo> wreceiptDetailInfos = new List<WreceiptDetailInfo>();

            // Each top-level row is one receipt detail; there is no nesting and no paging data
            // here.
            foreach (DataRow row in message)
            {
                // Keys "1" to "11" map in constructor order; "7" is read as a double for the real
                // quantity and the other numbers as longs, and "11" is tested through the indexer
                // first, so a row without it gives a null ValidateDate instead of calling GetDate.
                wreceiptDetailInfos.Add(new WreceiptDetailInfo(row.GetString("1"), row.GetString("2"), row.GetString("3"),row.GetLong("4"),
                                                              row.GetLong("5"), row.GetLong("6"),row.GetDouble("7"), row.GetLong("8"), row.GetLong("9"), row.GetLong("10"),
                                                               (row["11"]==null?(DateTime?)null:row.GetDate("11"))));
            }
            return wreceiptDetailInfos;
        }

        /// <summary>
        /// A single receipt detail; private setters mean only the constructor sets its values.
        /// </summary>
        public class WreceiptDetailInfo
        {
            /// <summary>
            /// 仓单号
            /// </summary>
            public string WreceiptId { get; private set; }

            /// <summary>
            /// 会员Id
            /// </summary>
            public string MemberId { get; private set; }

            /// <summary>
            /// 商品Id
            /// </summary>
            public string GoodsId { get; private set; }

            /// <summary>
            /// 仓库Id
            /// </summary>
            public long WareHouseId { get; private set; }

            /// <summary>
            /// 库存数量
            /// </summary>
            public long TotalQty { get; private set; }

            /// <summary>
            /// 可提数量
            /// </summary>
            public long AvailableQty { get; private set; }

            /// <summary>
            /// 可用现货余额(单位：KG)
            /// </summary>
            public double RealQty { get; private set; }

            /// <summary>
            /// 交割已使用的数量
            /// </summary>
            public double DeliveryQty { get; private set; }


            /// <summary>
            /// 已冻结风控数量
            /// </summary>
            public long FrozenRisk { get; private set; }

            /// <summary>
            /// 已冻结交割数量
            /// </summary>
            public long FrozenDelivery { get; private set; }

            /// <summary>
            /// 有效期
            /// </summary>
            public DateTime? ValidateDate { get; private set; }

            public WreceiptDetailInfo(string wreceiptId, string memberId, string goodsId, long wareHouseId, long totalQty, long availableQty, double realQty,
                                    long deliveryNum, long frozenRisk,
                                    long frozenDelivery, DateTime? validateTime)
            {
                this.WreceiptId = wreceiptId;
                this.MemberId = memberId;
                this.GoodsId = goodsId;
                this.WareHouseId = wareHouseId;
                this.TotalQty = totalQty;
                this.AvailableQty = availableQty;
                this.RealQty = realQty;
                // deliveryNum arrives as a long and is converted implicitly to the double
                // DeliveryQty property.
                this.DeliveryQty = deliveryNum;
                this.FrozenRisk = frozenRisk;
                this.FrozenDelivery = frozenDelivery;
                this.ValidateDate = validateTime;
            }
        }
    }
}
