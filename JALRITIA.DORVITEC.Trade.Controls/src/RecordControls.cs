/*
 * Display types for trade records. DepositReceiptType and BuyOrSell turn a boolean into one of two
 * shared instances that carry their text, and BuyOrSell also carries a color. OrderTypes builds a
 * label from an offset flag and an order type, or from an operate type when one is given.
 * OrderStates maps each order state to its text. Every type's ToString returns its Text, so an
 * instance shows as its label wherever it is turned into a string.
 */
using System.Drawing;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 仓单/订金
    /// </summary>
    public class DepositReceiptType
    {
        /// <summary>
        /// These two are the only instances, because the constructor is private. Parse always
        /// returns one of them, so two values can be compared by reference.
        /// </summary>
        public static readonly DepositReceiptType DEPOSIT = new DepositReceiptType(true);
        public static readonly DepositReceiptType RECEIPT = new DepositReceiptType(false);

        public bool IsDeposit { get; private set; }

        public string Text { get; private set; }

        private DepositReceiptType(bool deposit)
        {
            this.IsDeposit = deposit;
            this.Text = deposit ? "定金" : "仓单";
        }

        public override string ToString()
        {
            return Text;
        }

        public static DepositReceiptType Parse(bool deposit)
        {
            return deposit ? DEPOSIT : RECEIPT;
        }
    }

    /// <summary>
    /// 买入/卖出
    /// </summary>
    public class BuyOrSell
    {
        /// <summary>
        /// As with DepositReceiptType, only these two instances exist. Buy is shown in red and Sell
        /// in green.
        /// </summary>
        public static readonly BuyOrSell Buy = new BuyOrSell(true);
        public static readonly BuyOrSell Sell = new BuyOrSell(false);

        public bool BuyDirection { get; private set; }

        public string Text { get; private set; }

        public Color Color { get; private set; }

        private BuyOrSell(bool buyDirection)
        {
            this.BuyDirection = buyDirection;
            this.Text = buyDirection ? "买" : "卖";
            this.Color = buyDirection ? Color.Red : Color.Green;
        }

        public static BuyOrSell Parse(bool buyDirection)
        {
            return buyDirection ? Buy : Sell;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// 订单类型，或者主界面持仓显示
    /// 比如 开仓, 平仓, 平今 等使用
    /// 
    /// 只有 添加类 交割 使用 OperateType
    /// </summary>
    public class OrderTypes
    {
        public OffsetFlag OffsetFlag { get; private set; }

        public OrderType OrderType { get; private set; }

        public OperateType OperateType { get; private set; }

        public string Text { get; private set; }

        /// <summary>
        /// This overload never sets OperateType, so it keeps the enum's default value, and the text
        /// comes only from the flag and the order type.
        /// </summary>
        public OrderTypes(OffsetFlag flag, OrderType type)
        {
            this.OffsetFlag = flag;
            this.OrderType = type;

            this.Text = OffsetOrderType(flag, type);
        }

        /// <summary>
        /// This is true if either condition holds, so a CLOSE flag paired with OperateType.NEW
        /// still counts as an open.
        /// </summary>
        public static bool IsOpen(OffsetFlag flag, OperateType op)
        {
            return flag == OffsetFlag.OPEN || op == OperateType.NEW;
        }

        /// <summary>
        /// The operate type decides the text. Only TRANSFER and unlisted operate types use the
        /// offset text; TRANSFER wraps it in parentheses, so CLOSE with TODAY gives the transfer
        /// label followed by "(平今)".
        /// </summary>
        public OrderTypes(OffsetFlag flag, OrderType type, OperateType op)
        {
            this.OffsetFlag = flag;
            this.OrderType = type;
            this.OperateType = op;

            switch (op)
            {
                case OperateType.NEW:
                    this.Text = "协议开仓";
                    break;
                case OperateType.EQUAL:
                    this.Text = "协议平仓";
                    break;
                case OperateType.TRANSFER:
                    this.Text = "协议换手(" + OffsetOrderType(flag, type) +")";
                    break;
                case OperateType.COMPULSION:
                    this.Text = "强制减仓";
                    break;
                case OperateType.DELIVERY:
                    this.Text = "现金交割";
                    break;
                default:
                    this.Text = OffsetOrderType(flag, type);
                    break;
            }
        }

        /// <summary>
        /// CLOSE and FORCE each split into a today form and a general form, depending on whether
        /// the order type is TODAY. OPEN ignores the order type.
        /// </summary>
        private string OffsetOrderType(OffsetFlag flag, OrderType type)
        {
            switch (flag)
            {
                case OffsetFlag.OPEN:
                    return "开仓";
                case OffsetFlag.CLOSE:
                    if (type == OrderType.TODAY)
                        return "平今";
                    return "平仓";
                case OffsetFlag.FORCE:
                    if (type == OrderType.TODAY)
                        return "强制平今";
                    return "强制平仓";
            }
            // Any flag outside OPEN, CLOSE and FORCE gives null, which leaves Text null and makes
            // ToString return null.
            return null;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public static class OrderStates
    {
        /// <summary>
        /// The static constructor fills this once with seven states, and it is only read after
        /// that.
        /// </summary>
        private static System.Collections.Generic.Dictionary<OrderState, string> dic;

        static OrderStates()
        {
            dic = new System.Collections.Generic.Dictionary<OrderState, string>();

            dic.Add(OrderState.REPORTED_UNPROCESSED,"已经申报待处理");
            dic.Add(OrderState.UNDONE, "未成交");
            dic.Add(OrderState.PARTIALLY, "部分成交");
            dic.Add(OrderState.DONE, "完全成交");
            dic.Add(OrderState.WITHDRAWED_UNPROCESSED, "已撤待处理");
            dic.Add(OrderState.WITHDRAWING, "撤单处理中");
            dic.Add(OrderState.WITHDRAWED, "已撤单");
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for any state not added in the static
        /// constructor.
        /// </summary>
        public static string Parse(OrderState state)
        {
            return dic[state];
        }
    }
}
