/*
 * Turns a wanted quantity into actual orders and closes existing opposite holdings before it opens
 * new ones. The public Order overloads choose the offset flags. OpenOnly always opens. The other
 * types read the client's position while holding a lock on datas.PositionItems, then close today's
 * holdings with CloseToday, then close older holdings, and open whatever is left unless the type
 * is CloseOnly. Every piece goes through the private Order, which splits it into chunks no larger
 * than contract.MaxQtt. The first overload rounds to multiples of minDiffQtt and reports back the
 * unused market quantity, while the second sends exact amounts.
 */
using JALRITIA.DORVITEC.Trade;
using System;
using System.Linq;

namespace EvvoVo.Trading.Strategy
{
    static class OrderUtils
    {
        /// <summary>
        /// Sends qtt in chunks of at most contract.MaxQtt. For example, qtt 25 with MaxQtt 10 gives
        /// 10, 10 and 5. The callback runs only for chunks whose Order call returns 0, but qtt
        /// shrinks either way, so a rejected chunk is not sent again. contract.MaxQtt must be
        /// positive for the loop to end.
        /// </summary>
        static void Order(ISender sender, string clientId, ContractInfo contract,
            bool buyDirection, long price, long qtt,
            OffsetFlag offsetFlag, OrderType orderType,
            Action<OrderInfo> order)
        {
            while (qtt > 0)
            {
                long orderQtt = qtt;
                if (orderQtt > contract.MaxQtt)
                    orderQtt = contract.MaxQtt;

                OrderInfo orderInfo = sender.CreateOrderRequest(contract, clientId,
                        buyDirection, offsetFlag,
                        orderType, true, price, orderQtt);
                if (sender.Order(orderInfo, null, null) == 0)
                {
                    if (order != null)
                        order(orderInfo);
                }
                qtt -= orderQtt;
            }
        }
        /// <summary>
        /// handicapQtt is passed by ref: each quantity sent is subtracted from it, so the caller
        /// sees what is left. canQtt caps only the opening legs, and closing legs are capped by the
        /// position instead. Every leg is rounded down to a multiple of minDiffQtt, which therefore
        /// must not be zero.
        /// </summary>
        public static void Order(OrderTypes type, ISender sender, IDatas datas, string clientId, ContractInfo contract,
            bool buyDirection, long orderPrice, ref long handicapQtt, long canQtt, long minDiffQtt, Action<OrderInfo> order)
        {
            if (type == OrderTypes.OpenOnly)
            {
                // Rounds down to the lot step. For example, handicapQtt 23, canQtt 50 and
                // minDiffQtt 5 give 20, which leaves handicapQtt at 3.
                long orderQtt = Math.Min(handicapQtt, canQtt) / minDiffQtt * minDiffQtt;
                if (orderQtt > 0)
                {
                    handicapQtt -= orderQtt;
                    if (buyDirection)
                        Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                            OffsetFlag.Open, OrderType.Default, order);
                    else
                        Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                            OffsetFlag.Open, OrderType.Default, order);
                }
            }
            else
            {
                bool closeOnly = type == OrderTypes.CloseOnly;
                Position position;
                // The lock covers both the position lookup and every order that depends on it, so
                // other code that locks PositionItems cannot change the position in between.
                lock (datas.PositionItems)
                {
                    position = datas.PositionItems[clientId, contract.ExchangeId, contract.ContractId];
                    // Buying closes sell-side holdings: first today's SellAvlbQttDpstToday, then
                    // the older part, and only then does it open.
                    if (buyDirection)//对应在ask下平仓
                    {
                        if (position == null)
                        {
                            // With no position there is nothing to close, so only an opening order
                            // can go out, and CloseOnly sends nothing.
                            long orderQtt = Math.Min(handicapQtt, canQtt) / minDiffQtt * minDiffQtt;
                            if (orderQtt > 0 && !closeOnly)
                            {
                                handicapQtt -= orderQtt;
                                Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                    OffsetFlag.Open, OrderType.Default, order);
                            }
                        }
                        else
                        {
                            //当日平卖单量
                            long orderQtt = Math.Min(position.SellAvlbQttDpstToday, handicapQtt) / minDiffQtt * minDiffQtt;
                            // Trace with minDiffQtt 1, SellAvlbQttDpst 30, today's part 10 and
                            // handicapQtt 25: this step closes 10 today and leaves 15.
                            if (orderQtt > 0)
                            {
                                handicapQtt -= orderQtt;
                                Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                OffsetFlag.Close, OrderType.CloseToday, order);
                            }
                            if (handicapQtt > 0)
                            {
                                //昨仓买单量
                                orderQtt = Math.Min(position.SellAvlbQttDpst - position.SellAvlbQttDpstToday, handicapQtt) / minDiffQtt * minDiffQtt;
                                if (orderQtt > 0)
                                {
                                    handicapQtt -= orderQtt;
                                    Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                    OffsetFlag.Close, OrderType.Default, order);
                                }
                                if (handicapQtt > 0)
                                {
                                    // Whatever is still left opens new holdings, capped by canQtt.
                                    // For CloseOnly it stays in handicapQtt unsent.
                                    orderQtt = Math.Min(handicapQtt, canQtt) / minDiffQtt * minDiffQtt;
                                    if (orderQtt > 0 && !closeOnly)
                                    {
                                        handicapQtt -= orderQtt;
                                        Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                            OffsetFlag.Open, OrderType.Default, order);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Selling mirrors the buy branch against buy-side holdings, using
                        // BuyAvlbQttToday and then BuyAvlbQtt minus today's part.
                        if (position == null)
                        {
                            long orderQtt = Math.Min(handicapQtt, canQtt) / minDiffQtt * minDiffQtt;
                            if (orderQtt > 0 && !closeOnly)
                            {
                                handicapQtt -= orderQtt;
                                Order(sender, clientId, contract, buyDirection, orderPrice,orderQtt,
                                    OffsetFlag.Open, OrderType.Default, order);
                            }
                        }
                        else
                        {
                            //平今的量
                            long orderQtt = Math.Min(position.BuyAvlbQttToday, handicapQtt) / minDiffQtt * minDiffQtt;
                            if (orderQtt > 0)
                            {
                                handicapQtt -= orderQtt;
                                Order(sender, clientId, contract, buyDirection, orderPrice,orderQtt,
                                OffsetFlag.Close, OrderType.CloseToday, order);
                            }
                            if (handicapQtt > 0)
                            {
                                //昨日的量
                                orderQtt = Math.Min(position.BuyAvlbQtt - position.BuyAvlbQttToday, handicapQtt) / minDiffQtt * minDiffQtt;
                                if (orderQtt > 0)
                                {
                                    handicapQtt -= orderQtt;
                                    Order(sender, clientId, contract, buyDirection, orderPrice,orderQtt,
                                    OffsetFlag.Close, OrderType.Default, order);
                                }
                                if (handicapQtt > 0)
                                {
                                    orderQtt = Math.Min(handicapQtt, canQtt) / minDiffQtt * minDiffQtt;
                                    if (orderQtt > 0 && !closeOnly)
                                    {
                                        handicapQtt -= orderQtt;
                                        Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                            OffsetFlag.Open, OrderType.Default, order);
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Sends exactly orderQtt, with no lot rounding, no canQtt cap and nothing reported back to
        /// the caller. After the closing legs, all of the remainder is opened unless the type is
        /// CloseOnly.
        /// </summary>
        public static void Order(OrderTypes type, ISender sender, IDatas datas, string clientId, ContractInfo contract,
            bool buyDirection, long orderPrice, long orderQtt, Action<OrderInfo> order)
        {
            if (type == OrderTypes.OpenOnly)
            {
                if (orderQtt > 0)
                {
                    if (buyDirection)
                        Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                            OffsetFlag.Open, OrderType.Default, order);
                    else
                        Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                            OffsetFlag.Open, OrderType.Default, order);
                }
            }
            else
            {
                bool closeOnly = type == OrderTypes.CloseOnly;
                Position position;
                lock (datas.PositionItems)
                {
                    position = datas.PositionItems[clientId, contract.ExchangeId, contract.ContractId];
                    // As in the other overload, buying closes sell-side holdings first.
                    if (buyDirection)//对应在ask下平仓
                    {
                        if (position == null)
                        {
                            if (orderQtt > 0 && !closeOnly)
                            {
                                Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                    OffsetFlag.Open, OrderType.Default, order);
                            }
                        }
                        else
                        {
                            //当日平卖单量
                            long oQtt = Math.Min(position.SellAvlbQttDpstToday, orderQtt);
                            if (oQtt > 0)
                            {
                                Order(sender, clientId, contract, buyDirection, orderPrice, oQtt,
                                OffsetFlag.Close, OrderType.CloseToday, order);
                            }
                            // The local remainder drops by the amount meant to close today,
                            // whether or not the orders were accepted.
                            orderQtt -= oQtt;

                            if (orderQtt > 0)
                            {
                                //昨仓买单量
                                oQtt = Math.Min(position.SellAvlbQttDpst - position.SellAvlbQttDpstToday, orderQtt);
                                if (oQtt > 0)
                                {
                                    Order(sender, clientId, contract, buyDirection, orderPrice, oQtt,
                                    OffsetFlag.Close, OrderType.Default, order);
                                }
                                orderQtt -= oQtt;

                                // For CloseOnly, any amount beyond the position is dropped.
                                if (orderQtt > 0 && !closeOnly)
                                {
                                    Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                        OffsetFlag.Open, OrderType.Default, order);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (position == null)
                        {
                            if (orderQtt > 0 && !closeOnly)
                            {
                                Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                    OffsetFlag.Open, OrderType.Default, order);
                            }
                        }
                        else
                        {
                            //平今的量
                            long oQtt = Math.Min(position.BuyAvlbQttToday, orderQtt);
                            if (oQtt > 0)
                            {
                                Order(sender, clientId, contract, buyDirection, orderPrice, oQtt,
                                OffsetFlag.Close, OrderType.CloseToday, order);
                            }
                            orderQtt -= oQtt;

                            if (orderQtt > 0)
                            {
                                //昨日的量
                                oQtt = Math.Min(position.BuyAvlbQtt - position.BuyAvlbQttToday, orderQtt);
                                if (oQtt > 0)
                                {
                                    Order(sender, clientId, contract, buyDirection, orderPrice, oQtt,
                                    OffsetFlag.Close, OrderType.Default, order);
                                }
                                orderQtt -= oQtt;

                                if (orderQtt > 0 && !closeOnly)
                                {
                                    Order(sender, clientId, contract, buyDirection, orderPrice, orderQtt,
                                        OffsetFlag.Open, OrderType.Default, order);
                                }
                            }
                        }
                    }
                }

            }
        }

        public static void CancelOrder(ISender sender,string clientId, string orderId)
        {
            // Only the client id and order id are passed. The two middle arguments are null.
            sender.CancelOrder(clientId, null, null, orderId);
        }

    }
}
