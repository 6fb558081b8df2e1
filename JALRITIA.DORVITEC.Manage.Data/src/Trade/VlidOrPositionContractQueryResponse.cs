/*
 * Converts the reply to a query for valid or held-position contracts into a PageResult of
 * ValidOrPositionContract. Unlike the enquiry converters, each row of the message is one contract,
 * and all rows are gathered into a single list. The paging values are copied from each row in
 * turn, so the values from the last row are used. Optional numeric, boolean and date fields are
 * parsed only when present, and two nested groups per row add deposit and delivery-time changes to
 * the contract. A non-zero response code is logged as an error and gives null.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    /// <summary>
    /// Its only field is the static logger, so one instance can convert any number of replies.
    /// </summary>
    public class VlidOrPositionContractQueryResponse : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(VlidOrPositionContractQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug("查询有效或有持仓合约响应：" + message);
            // Read once and used both for the branch and for the error log.
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            PageResult<ValidOrPositionContract> pageResult = null;
            IList<ValidOrPositionContract> data = null;
            if (result == 0)
            {
                // Created before the loop, so a successful reply with no rows still gives a page
                // with start, limit and total of zero and an empty list.
                data = new List<ValidOrPositionContract>();
                int start = 0, limit = 0, totalSize = 0;
                ValidOrPositionContract vpContract;
                foreach (DataRow dr in message)
                {
                    // Each row carries the paging values, and they are overwritten row by row. For
                    // example, rows that each report 0, 20 and 57 give a page with start 0, limit
                    // 20 and total 57.
                    start = dr.GetInt("42");
                    limit = dr.GetInt("43");
                    totalSize = dr.GetInt("44");
                    vpContract = new ValidOrPositionContract();
                    // Plain string fields are copied as returned, with no emptiness check.
                    vpContract.ExchangeID = dr.GetString("1");
                    vpContract.ContractID = dr.GetString("2");
                    vpContract.ContractName = dr.GetString("3");
                    vpContract.ContractType = dr.GetString("4");
                    vpContract.GoodsID = dr.GetString("5");
                    // Each optional numeric field is parsed only when its string form is
                    // non-empty, so an absent value leaves the property at the value it has from
                    // Contract.
                    if (!string.IsNullOrEmpty(dr.GetString("6")))
                    {
                        vpContract.InitPrice = dr.GetLong("6");
                    }
                    vpContract.BeginDay = dr.GetString("7");
                    vpContract.EndDay = dr.GetString("8");
                    if (!string.IsNullOrEmpty(dr.GetString("9")))
                    {
                        vpContract.TradingHourID = dr.GetLong("9");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("10")))
                    {
                        vpContract.TradingPrivilegeID = dr.GetLong("10");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("11")))
                    {
                        vpContract.FirstUp = dr.GetLong("11");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("12")))
                    {
                        vpContract.FirstDown = dr.GetLong("12");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("13")))
                    {
                        // The ratio flags at tags 13, 16 and 19 are read as booleans, while tag 29
                        // is read as a double and tag 33 as a float.
                        vpContract.FirstRatio = dr.GetBool("13");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("14")))
                    {
                        vpContract.Up = dr.GetLong("14");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("15")))
                    {
                        vpContract.Down = dr.GetLong("15");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("16")))
                    {
                        vpContract.Ratio = dr.GetBool("16");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("17")))
                    {
                        vpContract.LastUp = dr.GetLong("17");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("18")))
                    {
                        vpContract.LastDown = dr.GetLong("18");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("19")))
                    {
                        vpContract.LastRatio = dr.GetBool("19");
                    }
                    vpContract.UpdownBase = dr.GetString("20");
                    if (!string.IsNullOrEmpty(dr.GetString("21")))
                    {
                        vpContract.FirstFuse = dr.GetLong("21");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("22")))
                    {
                        vpContract.Fuse = dr.GetLong("22");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("23")))
                    {
                        vpContract.LastFuse = dr.GetLong("23");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("24")))
                    {
                        vpContract.MaxQtt = dr.GetLong("24");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("25")))
                    {
                        vpContract.MinQtt = dr.GetLong("25");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("26")))
                    {
                        vpContract.EachUnit = dr.GetLong("26");
                    }
                    vpContract.Unit = dr.GetString("27");
                    vpContract.PriceType = dr.GetString("28");
                    if (!string.IsNullOrEmpty(dr.GetString("29")))
                    {
                        vpContract.PriceToEach = dr.GetDouble("29");
                    }
                    vpContract.PriceUnit = dr.GetString("30");
                    if (!string.IsNullOrEmpty(dr.GetString("31")))
                    {
                        vpContract.MinDiffPrice = dr.GetLong("31");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("32")))
                    {
                        vpContract.MinDeliveryQtt = dr.GetLong("32");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("33")))
                    {
                        vpContract.TaxRate = dr.GetFloat("33");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("34")))
                    {
                        vpContract.ClearingPriceType = dr.GetLong("34");
                    }
                    vpContract.DeliveryType = dr.GetString("35");
                    if (!string.IsNullOrEmpty(dr.GetString("36")))
                    {
                        vpContract.PositionLimit = dr.GetLong("36");
                    }
                    if (!string.IsNullOrEmpty(dr.GetString("37")))
                    {
                        vpContract.BalancePriceType = dr.GetLong("37");
                    }
                    vpContract.BalanceType = dr.GetString("38");
                    vpContract.State = dr.GetString("39");
                    // Tag 48 is read here, between tags 39 and 40; the tag order does not follow
                    // the property order.
                    if (!string.IsNullOrEmpty(dr.GetString("48")))
                    {
                        vpContract.DeliveryBalanceType = dr.GetLong("48");
                    }
                    vpContract.Operator = dr.GetString("40");
                    // Operator is a string on this type and is copied directly, while OperateTime
                    // is a date parsed only when non-empty.
                    if (!string.IsNullOrEmpty(dr.GetString("41")))
                    {
                        vpContract.OperateTime = dr.GetDate("41");
                    }
                    // Each row of group 45 adds one deposit change, an int value with a date, in
                    // reply order. A missing group adds none.
                    DataGroup group = dr.GetGroup("45");
                    if (group != null)
                    {
                        foreach (DataRow group_dr in group)
                        {
                            vpContract.AddDepositChange(group_dr.GetInt("1"), group_dr.GetDate("2"));
                        }
                    }
                    // Group 46 works the same way for delivery-time changes.
                    DataGroup group2 = dr.GetGroup("46");
                    if (group2 != null)
                    {
                        foreach (DataRow group_dr in group2)
                        {
                            vpContract.AddDeliveryTimeChange(group_dr.GetInt("1"), group_dr.GetDate("2"));
                        }
                    }
                    // DeliveryDate uses the indexer null test rather than the empty-string test
                    // used above.
                    vpContract.DeliveryDate = dr["50"] != null ? dr.GetDate("50") : (DateTime?)null;
                    data.Add(vpContract);
                }
                pageResult = new PageResult<ValidOrPositionContract>(start, limit, totalSize, data);
            }
            else
            {
                // pageResult stays null here, so callers get null for any reply with a non-zero
                // code.
                logger.Error("error code {0}", result);
            }
            return pageResult;
        }
    }
}
