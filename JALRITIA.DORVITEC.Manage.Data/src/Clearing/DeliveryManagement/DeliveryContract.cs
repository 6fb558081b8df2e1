/*
 * Builds the request messages that add, delete and page through delivery contracts for the active
 * market, and turns the matching replies back into values. Each of Request's three static builders
 * takes one code from RequestType and the market and operator ids from RuntimeValues. It adds a
 * single data row, fills it by numbered field keys and returns the message. A reply goes to the
 * converter of the same kind: AddResponse and DeleteResponse yield the contract id string, and
 * QueryResponse yields a PageResult of Contract objects. Key "2" holds the contract id in every
 * request and in every reply row read here, so keys on both sides must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.DORVITEC.Manage.Data.Trade;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.DeliveryManagement
{
    /// <summary>
    /// Only groups the builders, converters and request codes as nested types and keeps no state of
    /// its own.
    /// </summary>
    public class DeliveryContract
    {
        public class Request
        {
            /// <summary>
            /// Each nested class has its own static logger keyed by its type, so debug dumps of
            /// built messages are tagged with the class that built them.
            /// </summary>
            private static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(DeliveryContract.Request));

            /// <summary>
            /// Returns an ADD message whose one row holds only the contract id under key "2". The
            /// id is not checked, so null or empty is passed to SetString as given.
            /// </summary>
            public static Message Add(string contractId)
            {
                // Market and operator ids are read from RuntimeValues at call time, so the message
                // carries whatever they hold when the builder runs. The four null arguments are
                // left unset for this request.
                Message message = Packet.CreateRequestMessage(RequestType.ADD, RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);

                // The row comes from the message and is only written to, so the id set on it
                // travels with the returned message.
                DataRow dataRow = message.NewRow();
                dataRow.SetString("2", contractId);

                logger.Debug(message.ToString());

                return message;
            }

            /// <summary>
            /// Same shape as Add with the DELETE code: one row, with the contract id under key "2".
            /// </summary>
            public static Message Delete(string contractId)
            {
                Message message = Packet.CreateRequestMessage(RequestType.DELETE, RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);

                DataRow dataRow = message.NewRow();
                dataRow.SetString("2", contractId);

                logger.Debug(message.ToString());

                return message;
            }

            /// <summary>
            /// Each filter is written only when it has a value, so an unset property drops out of
            /// the request rather than being sent empty. Only ContractID, ContractName,
            /// ContractType, GoodsID, BeginDay, EndDay, EachUnit, Unit, MinDeliveryQtt and
            /// DeliveryBalanceType act as filters; other Contract properties are ignored. A null
            /// contract throws NullReferenceException at the first property read.
            /// </summary>
            public static Message Query(Contract contract, int start, int limit, bool IsFuzzy)
            {
                Message message = Packet.CreateRequestMessage(RequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, RuntimeValues.OperatorId, null);
                DataRow dataRow = message.NewRow();
                // String filters use IsNullOrEmpty, so an empty string counts the same as null and
                // means no filter on that key.
                if (!string.IsNullOrEmpty(contract.ContractID))
                {
                    dataRow.SetString("2", contract.ContractID);
                }

                if (!string.IsNullOrEmpty(contract.ContractName))
                {
                    dataRow.SetString("3", contract.ContractName);
                }

                if (!string.IsNullOrEmpty(contract.ContractType))
                {
                    dataRow.SetString("4", contract.ContractType);
                }

                if (!string.IsNullOrEmpty(contract.GoodsID))
                {
                    dataRow.SetString("5", contract.GoodsID);
                }

                if (!string.IsNullOrEmpty(contract.BeginDay))
                {
                    dataRow.SetString("7", contract.BeginDay);
                }

                if (!string.IsNullOrEmpty(contract.EndDay))
                {
                    dataRow.SetString("8", contract.EndDay);
                }

                // EachUnit is nullable. Null leaves key "26" out, while any value, including 0, is
                // sent as a long.
                if (contract.EachUnit != null)
                {
                    dataRow.SetLong("26", contract.EachUnit.Value);
                }

                if (!string.IsNullOrEmpty(contract.Unit))
                {
                    dataRow.SetString("27", contract.Unit);
                }


                if (contract.MinDeliveryQtt != null)
                {
                    dataRow.SetLong("32", contract.MinDeliveryQtt.Value);
                }

                // The flag is written only when IsFuzzy is false, as the string "False" from
                // bool.ToString(). A true value adds nothing under key "47".
                if (!IsFuzzy)
                {
                    dataRow.SetString("47", IsFuzzy.ToString());
                }

                // Paging is always written, with start under "42" and limit under "43". The reply
                // carries them back under the same keys and adds the total under "44".
                dataRow.SetInt("42", start);
                dataRow.SetInt("43", limit);

                // Null leaves key "48" out. QueryResponse reads the same key back into
                // DeliveryBalanceType.
                if (contract.DeliveryBalanceType != null)
                {
                    dataRow.SetLong("48", contract.DeliveryBalanceType.Value);
                }

                logger.Debug(message.ToString());

                return message;
            }
        }

        public class AddResponse : MessageConverter
        {
            private static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(DeliveryContract.AddResponse));

            /// <summary>
            /// Returns string.Empty when the header code is non-zero or the reply has no rows.
            /// Otherwise it returns key "2" of the first row.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                string contractID = string.Empty;
                // A zero RESPONSE_CODE means success. Any other value is only logged, and the
                // empty id is returned, so a failure and a successful reply without rows give the
                // same result.
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (errorCode != 0)
                {
                    logger.Error("error code {0}", errorCode);
                }
                else
                {
                    // The break ends the loop after the first row, and any further rows are
                    // ignored.
                    foreach (DataRow dataRow in message)
                    {
                        contractID = dataRow.GetString("2");
                        break;
                    }
                }

                return contractID;
            }
        }

        public class DeleteResponse : MessageConverter
        {
            private static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(DeliveryContract.DeleteResponse));
            /// <summary>
            /// Same logic as AddResponse: key "2" of the first row on success, and string.Empty on
            /// a non-zero code or a reply without rows.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                string contractID = string.Empty;
                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (errorCode != 0)
                {
                    logger.Error("error code {0}", errorCode);
                }
                else
                {
                    foreach (DataRow dataRow in message)
                    {
                        contractID = dataRow.GetString("2");
                        break;
                    }
                }

                return contractID;
            }
        }

        public class QueryResponse : MessageConverter
        {
            private static Logs.Logger logger = Logs.LoggerManager.GetLogger(typeof(DeliveryContract.QueryResponse));
            /// <summary>
            /// Returns null on a non-zero response code, or when the reply has no contract group.
            /// Otherwise it returns a PageResult with start, limit and total from the first row and
            /// one Contract per row of group "47", in reply order.
            /// </summary>
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());

                int errorCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                PageResult<Contract> pageResult = null;
                List<Contract> conList = null;
                if (errorCode == 0)
                {
                    conList = new List<Contract>();
                    int start = 0;
                    int limit = 0;
                    int totalCount = 0;
                    // Everything sits in the first row: paging numbers under "42", "43" and "44",
                    // and the contract rows as a nested group under "47". In the request, the same
                    // key "47" carries the fuzzy flag.
                    DataGroup dataGroup = message[0].GetGroup("47");
                    start = message[0].GetInt("42");
                    limit = message[0].GetInt("43");
                    totalCount = message[0].GetInt("44");
                    // A missing group returns null even with a zero code, and the paging numbers
                    // already read are dropped. A group that is present but empty yields a
                    // PageResult with an empty list.
                    if (dataGroup == null)
                    {
                        return pageResult;
                    }

                    foreach (DataRow dataRow in dataGroup)
                    {
                        Contract contract = new Contract();
                        contract.ExchangeID = dataRow.GetString("1");
                        contract.ContractID = dataRow.GetString("2");
                        contract.ContractName = dataRow.GetString("3");
                        contract.ContractType = dataRow.GetString("4");
                        contract.GoodsID = dataRow.GetString("5");
                        // Each numeric or bool field is first read as a string, and only a
                        // non-empty value is converted with GetLong, GetBool or GetFloat. An
                        // absent field therefore leaves the property unset. Plain string fields
                        // such as BeginDay, EndDay, UpdownBase, Unit and State are assigned
                        // directly, without this check.
                        if (!string.IsNullOrEmpty(dataRow.GetString("6")))
                        {
                            contract.InitPrice = dataRow.GetLong("6");
                        }

                        contract.BeginDay = dataRow.GetString("7");
                        contract.EndDay = dataRow.GetString("8");
                        if (!string.IsNullOrEmpty(dataRow.GetString("9")))
                        {
                            contract.TradingHourID = dataRow.GetLong("9");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("10")))
                        {
                            contract.TradingPrivilegeID = dataRow.GetLong("10");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("11")))
                        {
                            contract.FirstUp = dataRow.GetLong("11");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("12")))
                        {
                            contract.FirstDown = dataRow.GetLong("12");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("13")))
                        {
                            contract.FirstRatio = dataRow.GetBool("13");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("14")))
                        {
                            contract.Up = dataRow.GetLong("14");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("15")))
                        {
                            contract.Down = dataRow.GetLong("15");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("16")))
                        {
                            contract.Ratio = dataRow.GetBool("16");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("17")))
                        {
                            contract.LastUp = dataRow.GetLong("17");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("18")))
                        {
                            contract.LastDown = dataRow.GetLong("18");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("19")))
                        {
                            contract.LastRatio = dataRow.GetBool("19");
                        }

                        contract.UpdownBase = dataRow.GetString("20");
                        if (!string.IsNullOrEmpty(dataRow.GetString("21")))
                        {
                            contract.FirstFuse = dataRow.GetLong("21");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("22")))
                        {
                            contract.Fuse = dataRow.GetLong("22");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("23")))
                        {
                            contract.LastFuse = dataRow.GetLong("23");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("24")))
                        {
                            contract.MaxQtt = dataRow.GetLong("24");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("25")))
                        {
                            contract.MinQtt = dataRow.GetLong("25");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("26")))
                        {
                            contract.EachUnit = dataRow.GetLong("26");
                        }

                        contract.Unit = dataRow.GetString("27");
                        contract.PriceType = dataRow.GetString("28");
                        contract.PriceToEach = dataRow.GetString("29");
                        contract.PriceUnit = dataRow.GetString("30");
                        if (!string.IsNullOrEmpty(dataRow.GetString("31")))
                        {
                            contract.MinDiffPrice = dataRow.GetLong("31");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("32")))
                        {
                            contract.MinDeliveryQtt = dataRow.GetLong("32");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("33")))
                        {
                            // TaxRate is the only field read with GetFloat; the other guarded
                            // fields use GetLong or GetBool.
                            contract.TaxRate = dataRow.GetFloat("33");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("34")))
                        {
                            contract.ClearingPriceType = dataRow.GetLong("34");
                        }

                        contract.DeliveryType = dataRow.GetString("35");
                        if (!string.IsNullOrEmpty(dataRow.GetString("36")))
                        {
                            contract.PositionLimit = dataRow.GetLong("36");
                        }

                        if (!string.IsNullOrEmpty(dataRow.GetString("37")))
                        {
                            contract.BalancePriceType = dataRow.GetLong("37");
                        }

                        contract.BalanceType = dataRow.GetString("38");
                        contract.State = dataRow.GetString("39");
                        if (!string.IsNullOrEmpty(dataRow.GetString("48")))
                        {
                            contract.DeliveryBalanceType = dataRow.GetLong("48");
                        }

                        // Group "45" feeds AddDepositChange and group "46" feeds
                        // AddDeliveryTimeChange. Each row passes its int under "1" and its date
                        // under "2", in reply order. A missing group adds nothing.
                        DataGroup dGroup = dataRow.GetGroup("45");
                        if (dGroup != null)
                        {
                            foreach (DataRow dr in dGroup)
                            {
                                contract.AddDepositChange(dr.GetInt("1"), dr.GetDate("2"));
                            }
                        }

                        DataGroup dGroup1 = dataRow.GetGroup("46");
                        if (dGroup1 != null)
                        {
                            foreach (DataRow dr in dGroup1)
                            {
                                contract.AddDeliveryTimeChange(dr.GetInt("1"), dr.GetDate("2"));
                            }
                        }

                        conList.Add(contract);
                    }

                    // The arguments go in the order start, limit, total count and list. The
                    // operator and position converters build their PageResult in the same order.
                    pageResult = new PageResult<Contract>(start, limit, totalCount, conList);
                }
                else
                {
                    logger.Error("error code {0}", errorCode);
                }

                return pageResult;
            }
        }

        /// <summary>
        /// Codes that the three builders above pass to CreateRequestMessage to mark the message
        /// kind. Each builder uses exactly one of them.
        /// </summary>
        public static class RequestType
        {
            public const string QUERY = "1114";
            public const string ADD = "1111";
            public const string DELETE = "1112";
        }
    }
}
