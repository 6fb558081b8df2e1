/*
 * Tracks one member's holdings of one goods id as quantity buckets: total, available,
 * order-frozen, risk-frozen, position-occupied, delivery-frozen and delivered. Order, trade,
 * freeze and delivery events move quantities between these buckets. Only FrzOnOrdering can refuse
 * a change; the other methods apply the amount as given.
 */
using System;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade
{
    /// 挂单统计
    public class ReceiptInfo
    {
        /// 账户ID
        public String MemberId { get; private set; }

        /// 合约代码(如：030001)
        public String GoodsId { get; private set; }

        /// 总量
        public long TotalQtt { get; private set; }

        /// 可用
        public long AvlbQtt { get; private set; }

        /// 委托冻结
        public long FrzOrder { get; private set; }

        /// 风险冻结
        public long FrzRisk { get; private set; }

        /// 持仓占用
        public long PositionOccp { get; private set; }

        /// 交割中冻结
        public long FrzDelivery { get; private set; }

        /// 已交割量
        public long DeliveriedQtt { get; private set;}

        internal ReceiptInfo(String memberId, String goodsId,
                long totalQtt, long avlbQtt, long frzOrder, long frzRisk, long positionOccp, long frzDelivery, long deliveryQtt)
        {
            this.MemberId = memberId;
            this.GoodsId = goodsId;
            this.TotalQtt = totalQtt;
            this.AvlbQtt = avlbQtt;
            this.FrzOrder = frzOrder;
            this.FrzRisk = frzRisk;
            this.PositionOccp = positionOccp;
            this.FrzDelivery = frzDelivery;
            this.DeliveriedQtt = deliveryQtt;
        }

        /// <summary>
        /// A registration adds its full quantity to both total and available, so total 100 /
        /// available 60 plus 20 becomes 120 / 80.
        /// </summary>
        internal void OnRegist(ReceiptRegist regist)
        {
            this.TotalQtt += regist.TotalQtt;
            this.AvlbQtt += regist.TotalQtt;
        }

        /// <summary>
        /// A cancellation removes only the receipt's available number from both total and
        /// available.
        /// </summary>
        internal void OnCancel(ReceiptCancel cancel)
        {
            this.TotalQtt -= cancel.AvailableNum;
            this.AvlbQtt -= cancel.AvailableNum;
        }

        /// <summary>
        /// Checks and reserves in one step. With 50 available, asking for 30 leaves 20 available
        /// and adds 30 to order-frozen, while asking for 60 returns false and changes nothing.
        /// </summary>
        internal bool FrzOnOrdering(long qtt)
        {
            if (AvlbQtt < qtt)
            {
                return false;
            }

            AvlbQtt -= qtt;
            FrzOrder += qtt;
            return true;
        }

        /// <summary>
        /// Reverses FrzOnOrdering for a rejected order; UnFrzOnOrderCanceled does the same for a
        /// cancelled one.
        /// </summary>
        internal void UnFrzOnOrderFail(long qtt)
        {
            AvlbQtt += qtt;
            FrzOrder -= qtt;
        }

        internal void UnFrzOnOrderCanceled(long qtt)
        {
            AvlbQtt += qtt;
            FrzOrder -= qtt;
        }

        /// <summary>
        /// An opening trade takes its quantity from order-frozen when it came through a frozen
        /// order, otherwise straight from available. In both cases the quantity is added to
        /// position-occupied.
        /// </summary>
        internal void OnOpenDealed(bool hasOrder, long qtt)
        {
            if (hasOrder)
            {
                FrzOrder -= qtt;
            }
            else
            {
                AvlbQtt -= qtt;
            }
            PositionOccp += qtt;
        }

        /// <summary>
        /// A closing trade returns the quantity from position-occupied to available.
        /// </summary>
        internal void OnCloseDealed(long qtt)
        {
            AvlbQtt += qtt;
            PositionOccp -= qtt;
        }

        /// <summary>
        /// A positive qtt moves quantity from risk-frozen to available and a negative one moves it
        /// the other way, so -10 lowers available by 10 and raises risk-frozen by 10.
        /// </summary>
        internal void OnFrzOrUn(long qtt)
        {
            AvlbQtt += qtt;
            FrzRisk -= qtt;
        }

        internal void OnFrzDelivery(long qtt)
        {
            PositionOccp += qtt;
            FrzDelivery -= qtt;
        }

        /// <summary>
        /// The quantity moves from delivery-frozen to position-occupied only when the change is not
        /// ahead or is a rollback. An ahead change without rollback leaves every bucket as it was.
        /// </summary>
        internal void OnDeliveryStateChanged(bool rollback, bool ahead, long qtt)
        {
            if (!ahead || rollback)
            {
                PositionOccp += qtt;
                FrzDelivery -= qtt;
            }
        }

        internal void OnDeliveryOver(long qtt)
        {
            TotalQtt += qtt;
            FrzDelivery += qtt;
            DeliveriedQtt -= qtt;
        }

        /// <summary>
        /// An illegal delivery releases its quantity from delivery-frozen back to available.
        /// </summary>
        internal void OnDeliveryIllegal(long qtt)
        {
            AvlbQtt += qtt;
            FrzDelivery -= qtt;
        }

        /// <summary>
        /// A deposit receipt exchange moves the quantity from available into position-occupied.
        /// </summary>
        internal void OnDepositReceiptExchange(long qtt)
        {
            AvlbQtt -= qtt;
            PositionOccp += qtt;
        }
    }
}
