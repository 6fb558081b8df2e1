/*
 * Parses the replies to the order query and to the forced-cancel history query into OrderInfo
 * records. Both converters return null for an empty message or a nonzero header response code, and
 * read everything from the first data row. ContractOrderQueryResponse splits orders into buy and
 * sell lists taken from groups 1 and 2; OrderCancleQueryResponse builds a paged list from group 4.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    public class ContractOrderQueryResponse : MessageConverter
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(ContractOrderQueryResponse));

        #region Response

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug("报单查询应答包" + message.ToString());
            // Emptiness is checked before the response code, so an empty reply returns null even
            // when its code is zero.
            if (message.IsEmpty)
            {
                return null;
            }
            ResultInfo info = null;
            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                DataGroup group1 = message[0].GetGroup("1");
                List<OrderInfo> buy = null;
                // A missing group leaves that side's list null rather than empty, so consumers
                // must handle a null BuyOrderInfo or SellOrderInfo.
                if (group1 != null)
                {
                    buy = new List<OrderInfo>();
                    foreach (DataRow row in group1)
                    {
                        // The side is not read from the row: every order in group 1 is marked as a
                        // buy (true) and every order in group 2 as a sell (false). The date in tag
                        // 5 fills the constructor's time slot and so lands in OperatorTime. Member
                        // name, left quantity, status, operator and remark stay null.
                        buy.Add(new OrderInfo(row.GetString("6"),
                            row.GetString("1"),
                            row.GetString("2"),
                            null,
                            true,
                            row.GetBool("4"),
                            row.GetString("3"),
                            row.GetString("10"),
                            row.GetString("9"),
                            row.GetLong("8"),
                            row.GetLong("7"),
                            null, null, null,
                            row["5"] == null ? null : new DateTime?(row.GetDate("5")), null));
                    }
                }

                DataGroup group2 = message[0].GetGroup("2");
                List<OrderInfo> sell = null;
                if (group2 != null)
                {
                    sell = new List<OrderInfo>();
                    foreach (DataRow row in group2)
                    {
                        sell.Add(new OrderInfo(row.GetString("6"),
                            row.GetString("1"),
                            row.GetString("2"),
                            null,
                            false,
                            row.GetBool("4"),
                            row.GetString("3"),
                            row.GetString("10"),
                            row.GetString("9"),
                            row.GetLong("8"),
                            row.GetLong("7"),
                            null, null, null,
                            row["5"] == null ? null : new DateTime?(row.GetDate("5")), null));
                    }
                }
                info = new ResultInfo(buy, sell);
            }
            return info;
        }

        /// <summary>
        /// Holds the two side lists exactly as they were built, and either one may be null.
        /// </summary>
        public class ResultInfo
        {
            public ResultInfo(List<OrderInfo> buyInfo, List<OrderInfo> sellInfo)
            {
                BuyOrderInfo = buyInfo;
                SellOrderInfo = sellInfo;
            }

            public List<OrderInfo> BuyOrderInfo { get; private set; }

            public List<OrderInfo> SellOrderInfo { get; private set; }
        }
        #endregion
    }

    public class OrderCancleQueryResponse : MessageConverter
    {
        static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(OrderCancleQueryResponse));

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug("查询撤销的报单信息应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            PageResult<OrderInfo> result = null;

            int code = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (code == 0)
            {
                // A missing group "4" yields an empty list.
                DataGroup group = message[0].GetGroup("4");
                List<OrderInfo> infos = null;
                infos = new List<OrderInfo>();
                if (group != null)
                foreach (DataRow row in group)
                {
                    // Unlike the order query, here the side comes from tag 4 and the deposit way
                    // from tag 5, the member name from tag 10, the operator from tag 98, the time
                    // from tag 99 and the remark from tag 11; order flag, order type and left
                    // quantity stay null.
                    infos.Add(new OrderInfo(row.GetString("1"),
                        row.GetString("2"),
                        row.GetString("3"),
                        row.GetString("10"),
                        row.GetBool("4"),
                        row.GetBool("5"),
                        null, null,
                        row.GetString("6"),
                        row.GetLong("7"),
                        row.GetLong("8"),
                        null,
                        row.GetString("9"),
                        row.GetLong("98"),
                        row["99"] == null ? null : new DateTime?(row.GetDate("99")),
                        row.GetString("11")));
                }
                // The paging fields are passed in the order 2, 3, 1, the same order the role-menu
                // query reply uses.
                result = new PageResult<OrderInfo>(message[0].GetInt("2"),
                    message[0].GetInt("3"), message[0].GetInt("1"), infos);
            }

            return result;
        }
    }

}
