/*
 * Parses a paged warehouse receipt query reply into WreceiptInfo entries. Convert reads the rows
 * of group "4" in the message's first row, maps each one to a read-only WreceiptInfo, and wraps
 * the list in a PageResult with integers from that first row. An empty message yields null, and no
 * response code is checked.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Freeze
{
    /// <summary>
    /// 会员代保管仓单查询
    /// </summary>
    public class WreceiptQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof (WreceiptQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // The empty check guards every message[0] read below.
            if (message.IsEmpty)
                return null;

            PageResult<WreceiptQueryResponse.WreceiptInfo> pageResult = null;
            List<WreceiptQueryResponse.WreceiptInfo> list = null;

            DataGroup dataGroup = message[0].GetGroup("4");
            // Without group "4", the list stays null while a PageResult is still returned, so
            // callers must handle a null list inside a page.
            if (dataGroup != null)
            {
                list = new List<WreceiptQueryResponse.WreceiptInfo>();

                foreach (DataRow row in dataGroup)
                {
                    // Keys "1" to "10" map in constructor order: member ID, member name and goods
                    // ID as strings, then seven quantities as longs from total quantity to frozen
                    // delivery.
                    list.Add(new WreceiptQueryResponse.WreceiptInfo(row.GetString("1"), row.GetString("2"), row.GetString("3"),row.GetLong("4"), row.GetLong("5"), row.GetLong("6"), row.GetLong("7"), row.GetLong("8"), row.GetLong("9"), row.GetLong("10")));
                }
            }
            // The page takes the first row's fields "2", "3" and "1" in that order, the same
            // layout the other paged converters read.
            pageResult = new PageResult<WreceiptQueryResponse.WreceiptInfo>(message[0].GetInt("2"), message[0].GetInt("3"), message[0].GetInt("1"), list);

            return pageResult;
        }
        /// <summary>
        /// One member's receipt holding for a goods item; all values are set once by the
        /// constructor and cannot be changed afterwards.
        /// </summary>
        public class WreceiptInfo
        {
             /// <summary>
            /// 会员Id
            /// </summary>
            public string MemberId { get; private set; }

            /// <summary>
            /// 会员名称
            /// </summary>
            public string MemberName { get; private set; }

            /// <summary>
            /// 商品Id
            /// </summary>
            public string GoodsId { get; private set; }

            /// <summary>
            /// 库存数量
            /// </summary>
            public long TotalQty { get; private set; }

            /// <summary>
            /// 可提数量
            /// </summary>
            public long AvailableQty { get; private set; }

            /// <summary>
            /// 已使用数量
            /// </summary>
            public long PositionOccp { get; private set; }

            /// <summary>
            /// 交割已使用的数量
            /// </summary>
            public long DeliveryQty { get; private set; }

            /// <summary>
            /// 已冻结挂单数量
            /// </summary>
            public long FrozenOrder { get; private set; }

            /// <summary>
            /// 已冻结风控数量
            /// </summary>
            public long FrozenRisk { get; private set; }

            /// <summary>
            /// 已冻结交割数量
            /// </summary>
            public long FrozenDelivery { get; private set; }

            public WreceiptInfo(string memberId, string memberName, string goodsId, long totalQty, long availableQty,
                                    long positionOccp, long deliveryQty, long frozenOrder, long frozenRisk,
                                    long frozenDelivery)
            {
                this.MemberId = memberId;
                this.MemberName = memberName;
                this.GoodsId = goodsId;
                this.TotalQty = totalQty;
                this.AvailableQty = availableQty;
                this.PositionOccp = positionOccp;
                this.DeliveryQty = deliveryQty;
                this.FrozenOrder = frozenOrder;
                this.FrozenRisk = frozenRisk;
                this.FrozenDelivery = frozenDelivery;
            }
        }


    }
}
