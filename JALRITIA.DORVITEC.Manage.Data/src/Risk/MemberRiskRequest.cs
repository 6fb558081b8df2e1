using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk
{
    /// <summary>
    /// Builds request messages for risk queries on the active market. Each method logs the finished
    /// message before returning it.
    /// </summary>
    public class MemberRiskRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberRiskRequest));

        public static Message ContractInfoQuery()
        {
            Message message = Packet.CreateRequestMessage("676", RuntimeValues.ActiveMarketId);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// contractList must not be null, because Count is read. ExceptPrice, ExceptBuyDeposit and
        /// ExceptSellDeposit must all hold values, because .Value throws InvalidOperationException
        /// on null. Lists from ContractQueryResponse pass null in several slots, so set those
        /// values before passing such a list here.
        /// </summary>
        public static Message MorbidMemberQuery(List<ContractInfo> contractList, string riskFormula, int curPosition, int perPage)
        {
            Message message = Packet.CreateRequestMessage("677", RuntimeValues.ActiveMarketId);

            DataGroup records = null;
            DataRow record = message.NewRow();

            // An empty list omits group "1" entirely; only the formula and paging fields are sent.
            if (contractList.Count > 0)
            {
                records = new DataGroup();

                foreach (ContractInfo contract in contractList)
                {
                    records.NewRow().
                        SetString("1", contract.ContractId).
                        SetLong("2", contract.CurPrice).
                        SetLong("3", contract.ExceptPrice.Value).
                        SetLong("4", contract.BuyDeposit).
                        SetLong("5", contract.ExceptBuyDeposit.Value).
                        SetBool("6", contract.BuyRatio).
                        SetLong("7", contract.SellDeposit).
                        SetLong("8", contract.ExceptSellDeposit.Value).
                        SetBool("9", contract.SellRatio);
                }

                record.SetGroup("1", records);

            }

            // The formula and paging fields are always set, even when the list is empty.
            record.
                SetString("2", riskFormula).
                SetInt("3", curPosition).
                SetInt("4", perPage);

            logger.Debug(message.ToString());

            return message;
        }

        /// <summary>
        /// Each filter is added only when it is non-null, or non-empty for strings. Paging fields
        /// "9" and "10" are always sent.
        /// </summary>
        public static Message MemberInfoQuery(long? groupId, string memberId, string memberName, string riskFormula, double? riskExcept, string type, long? nValue, string unit, int curPosition, int perPage)
        {
            Message message = Packet.CreateRequestMessage("678", RuntimeValues.ActiveMarketId);

            DataRow record = message.NewRow();

            if (!String.IsNullOrEmpty(memberId))
            {
                record.SetString("1", memberId);
            }

            if (!String.IsNullOrEmpty(memberName))
            {
                record.SetString("2", memberName);
            }

            if (groupId != null)
            {
                record.SetLong("3", groupId.Value);
            }

            if (!String.IsNullOrEmpty(riskFormula))
            {
                record.SetString("4", riskFormula);
            }

            if (!String.IsNullOrEmpty(type))
            {
                record.SetString("6", type);
            }

            if (riskExcept != null)
            {
                record.SetDouble("5", riskExcept.Value);
            }

            if (nValue != null)
            {
                record.SetLong("7", nValue.Value);
            }

            if (!String.IsNullOrEmpty(unit))
            {
                record.SetString("8", unit);
            }

            record.SetInt("9", curPosition).SetInt("10", perPage);

            logger.Debug(message.ToString());

            return message;
        }
    }
}
