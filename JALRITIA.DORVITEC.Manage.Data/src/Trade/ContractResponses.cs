/*
 * Converts server responses for contract queries, edits and deletes. Each converter logs the raw
 * message, reads the response code from the header and treats zero as success. The query converter
 * maps every row into a Contract, including its nested deposit and delivery-time change groups,
 * and wraps them in a PageResult; on a non-zero code it logs and returns null. The edit and delete
 * converters return the code itself as a boxed int.
 */
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    public class ContractQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Read before any row is touched, so a failed response is never parsed.
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            PageResult<Contract> pageResult = null;

            if (errorCode == 0)
            {
                List<Contract> list = new List<Contract>();

                // Paging counters start at zero, so a successful response with no rows still
                // yields a PageResult of 0, 0, 0 and an empty list.
                int curPosition = 0;
                int pageCount = 0;
                int totalRecord = 0;

                foreach (DataRow row in message)
                {
                    // Every row carries the paging fields and each iteration overwrites them, so
                    // the last row's values are the ones passed to the PageResult.
                    curPosition = row.GetInt("42");
                    pageCount = row.GetInt("43");
                    totalRecord = row.GetInt("44");

                    Contract contract = new Contract();

                    contract.ExchangeID = row.GetString("1");
                    contract.ContractID = row.GetString("2");
                    contract.ContractName = row.GetString("3");
                    contract.ContractType = row.GetString("4");
                    contract.GoodsID = row.GetString("5");
                    // Optional numeric and flag fields are first read as strings; only a non-empty
                    // string is parsed, so an absent value leaves the nullable property null
                    // instead of storing a default. Plain string fields are copied without this
                    // check.
                    if (!string.IsNullOrEmpty(row.GetString("6")))
                        contract.InitPrice = row.GetLong("6");
                    contract.BeginDay = row.GetString("7");
                    contract.EndDay = row.GetString("8");
                    if (!string.IsNullOrEmpty(row.GetString("9")))
                        contract.TradingHourID = row.GetLong("9");
                    if (!string.IsNullOrEmpty(row.GetString("10")))
                        contract.TradingPrivilegeID = row.GetLong("10");
                    if (!string.IsNullOrEmpty(row.GetString("11")))
                        contract.FirstUp = row.GetLong("11");
                    if (!string.IsNullOrEmpty(row.GetString("12")))
                        contract.FirstDown = row.GetLong("12");
                    if (!string.IsNullOrEmpty(row.GetString("13")))
                        contract.FirstRatio = row.GetBool("13");
                    if (!string.IsNullOrEmpty(row.GetString("14")))
                        contract.Up = row.GetLong("14");
                    if (!string.IsNullOrEmpty(row.GetString("15")))
                        contract.Down = row.GetLong("15");
                    if (!string.IsNullOrEmpty(row.GetString("16")))
                        contract.Ratio = row.GetBool("16");
                    if (!string.IsNullOrEmpty(row.GetString("17")))
                        contract.LastUp = row.GetLong("17");
                    if (!string.IsNullOrEmpty(row.GetString("18")))
                        contract.LastDown = row.GetLong("18");
                    if (!string.IsNullOrEmpty(row.GetString("19")))
                        contract.LastRatio = row.GetBool("19");
                    contract.UpdownBase = row.GetString("20");
                    if (!string.IsNullOrEmpty(row.GetString("21")))
                        contract.FirstFuse = row.GetLong("21");
                    if (!string.IsNullOrEmpty(row.GetString("22")))
                        contract.Fuse = row.GetLong("22");
                    if (!string.IsNullOrEmpty(row.GetString("23")))
                        contract.LastFuse = row.GetLong("23");
                    if (!string.IsNullOrEmpty(row.GetString("24")))
                        contract.MaxQtt = row.GetLong("24");
                    if (!string.IsNullOrEmpty(row.GetString("25")))
                        contract.MinQtt = row.GetLong("25");
                    if (!string.IsNullOrEmpty(row.GetString("26")))
                        contract.EachUnit = row.GetLong("26");
                    contract.Unit = row.GetString("27");
                    contract.PriceType = row.GetString("28");
                    contract.PriceToEach = row.GetString("29");
                    contract.PriceUnit = row.GetString("30");
                    if (!string.IsNullOrEmpty(row.GetString("31")))
                        contract.MinDiffPrice = row.GetLong("31");
                    if (!string.IsNullOrEmpty(row.GetString("32")))
                        contract.MinDeliveryQtt = row.GetLong("32");
                    if (!string.IsNullOrEmpty(row.GetString("33")))
                        contract.TaxRate = row.GetFloat("33");
                    if (!string.IsNullOrEmpty(row.GetString("34")))
                        contract.ClearingPriceType = row.GetLong("34");
                    contract.DeliveryType = row.GetString("35");
                    if (!string.IsNullOrEmpty(row.GetString("36")))
                        contract.PositionLimit = row.GetLong("36");
                    if (!string.IsNullOrEmpty(row.GetString("37")))
                        contract.BalancePriceType = row.GetLong("37");
                    contract.BalanceType = row.GetString("38");
                    contract.State = row.GetString("39");
                    // Field numbers are not contiguous: after "39" the mapping jumps to "48" and
                    // the change groups "45" and "46", while "42" to "44" hold paging.
                    if (!string.IsNullOrEmpty(row.GetString("48")))
                        contract.DeliveryBalanceType = row.GetLong("48");
                    // Each row of group "45" supplies a sequence number in "1" and a time in "2";
                    // entries are appended in the order the group lists them, unsorted.
                    DataGroup dgDeposit = row.GetGroup("45");
                    if (dgDeposit != null)
                    {
                        foreach (DataRow r in dgDeposit)
                        {
                            contract.AddDepositChange(r.GetInt("1"),
                                r.GetDate("2"));
                        }
                    }
                    // Same layout as the deposit group, feeding the delivery-time list.
                    DataGroup dgDeliveryTime = row.GetGroup("46");
                    if (dgDeliveryTime != null)
                    {
                        foreach (DataRow r in dgDeliveryTime)
                        {
                            contract.AddDeliveryTimeChange(r.GetInt("1"),
                                r.GetDate("2"));
                        }
                    }

                    list.Add(contract);
                }

                pageResult = new PageResult<Contract>(curPosition, pageCount, totalRecord, list);
            }
            else
            {
                // On failure only the code is logged and pageResult stays null, so callers receive
                // no page at all.
                logger.Error("error code {0}", errorCode);
            }

            return pageResult;

        }
    }

    public class ContractEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractEditResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            // Zero means success; any other value is logged and still returned, leaving the
            // decision to the caller.
            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (errorCode != 0)
                logger.Error("error code {0}", errorCode);

            // The int is boxed into object, so callers unbox it before comparing against zero.
            return errorCode;
        }
    }

    public class ContractDeleteResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractDeleteResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);

            if (errorCode != 0)
                logger.Error("error code {0}", errorCode);

            // Behaves exactly like ContractEditResponse: the raw code is returned whether or not
            // the delete succeeded.
            return errorCode;
        }
    }
}
