/*
 * Builds the outgoing messages for contract add, query, edit and delete on the active market. Add
 * and edit share CreateContractMessage, which copies every non-null Contract property into one row
 * under fixed tags and attaches the deposit and delivery-time change lists as nested groups; add
 * uses message type 367 and edit 369. Query repeats the same field copy and adds paging and a
 * fuzzy-match flag. Delete sends only the market and contract ID. Each builder logs its message at
 * debug level and returns it unsent.
 */
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;
using System.Diagnostics;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    //请求类

    public class ContractRequest
    {
        /// <summary>
        /// 创建合约消息
        /// </summary>
        /// <param name="contract">合约</param>
        /// <param name="messageType">消息类型</param>
        private static Message CreateContractMessage(Contract contract, string messageType)
        {
            // Used by both add and edit; each of those callers checks that contract is not null
            // before calling.
            Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            // The caller's ExchangeID is overwritten with the active market, so building the
            // message changes the contract object. The null check on the next line fails only if
            // ActiveMarketId is null.
            contract.ExchangeID = RuntimeValues.ActiveMarketId;
            if (contract.ExchangeID != null) { row.SetString("1", contract.ExchangeID); }
            // Each property is written only when it is non-null, so unset fields are absent from
            // the row rather than sent as defaults. For example, a Contract with only ContractID
            // and State set gives a row with tags 1, 2 and 39.
            if (contract.ContractID != null) { row.SetString("2", contract.ContractID); }
            if (contract.ContractName != null) { row.SetString("3", contract.ContractName); }
            if (contract.ContractType != null) { row.SetString("4", contract.ContractType); }
            if (contract.GoodsID != null) { row.SetString("5", contract.GoodsID); }
            if (contract.InitPrice != null) { row.SetLong("6", contract.InitPrice.Value); }
            if (contract.BeginDay != null) { row.SetString("7", contract.BeginDay); }
            if (contract.EndDay != null) { row.SetString("8", contract.EndDay); }
            if (contract.TradingHourID != null) { row.SetLong("9", contract.TradingHourID.Value); }
            if (contract.TradingPrivilegeID != null) { row.SetLong("10", contract.TradingPrivilegeID.Value); }
            if (contract.FirstUp != null) { row.SetLong("11", contract.FirstUp.Value); }
            if (contract.FirstDown != null) { row.SetLong("12", contract.FirstDown.Value); }
            // The three ratio flags (tags 13, 16 and 19) are written as booleans and TaxRate (tag
            // 33) as a float; the other numeric fields are longs.
            if (contract.FirstRatio != null) { row.SetBool("13", contract.FirstRatio.Value); }
            if (contract.Up != null) { row.SetLong("14", contract.Up.Value); }
            if (contract.Down != null) { row.SetLong("15", contract.Down.Value); }
            if (contract.Ratio != null) { row.SetBool("16", contract.Ratio.Value); }
            if (contract.LastUp != null) { row.SetLong("17", contract.LastUp.Value); }
            if (contract.LastDown != null) { row.SetLong("18", contract.LastDown.Value); }
            if (contract.LastRatio != null) { row.SetBool("19", contract.LastRatio.Value); }
            if (contract.UpdownBase != null) { row.SetString("20", contract.UpdownBase); }
            if (contract.FirstFuse != null) { row.SetLong("21", contract.FirstFuse.Value); }
            if (contract.Fuse != null) { row.SetLong("22", contract.Fuse.Value); }
            if (contract.LastFuse != null) { row.SetLong("23", contract.LastFuse.Value); }
            if (contract.MaxQtt != null) { row.SetLong("24", contract.MaxQtt.Value); }
            if (contract.MinQtt != null) { row.SetLong("25", contract.MinQtt.Value); }
            if (contract.EachUnit != null) { row.SetLong("26", contract.EachUnit.Value); }
            if (contract.Unit != null) { row.SetString("27", contract.Unit); }
            if (contract.PriceType != null) { row.SetString("28", contract.PriceType); }
            if (contract.PriceToEach != null) { row.SetString("29", contract.PriceToEach); }
            if (contract.PriceUnit != null) { row.SetString("30", contract.PriceUnit); }
            if (contract.MinDiffPrice != null) { row.SetLong("31", contract.MinDiffPrice.Value); }
            if (contract.MinDeliveryQtt != null) { row.SetLong("32", contract.MinDeliveryQtt.Value); }
            if (contract.TaxRate != null) { row.SetFloat("33", contract.TaxRate.Value); }
            if (contract.ClearingPriceType != null) { row.SetLong("34", contract.ClearingPriceType.Value); }
            if (contract.DeliveryType != null) { row.SetString("35", contract.DeliveryType); }
            if (contract.PositionLimit != null) { row.SetLong("36", contract.PositionLimit.Value); }
            if (contract.BalancePriceType != null) { row.SetLong("37", contract.BalancePriceType.Value); }
            if (contract.BalanceType != null) { row.SetString("38", contract.BalanceType); }
            if (contract.State != null) { row.SetString("39", contract.State); }

            //保证金调整 45	NO_DEPOSIT_CHANGE	
            if (contract.DepositChange != null)
            {
                // Each Change becomes a row with its sequence number under tag 1 and its time
                // under tag 2. A non-null but empty list still attaches an empty group under tag
                // 45.
                DataGroup depositChanges = new DataGroup();
                foreach (Change change in contract.DepositChange)
                {
                    DataRow changeRow = depositChanges.NewRow();
                    changeRow.SetInt("1", change.Seq);
                    changeRow.SetDate("2", change.ChangeTime);
                }
                row.SetGroup("45", depositChanges);
            }
            //合约交割期限 46	NO_DELIVERYTIME_CHANGE	
            if (contract.DeliveryTimeChange != null)
            {
                // Same row layout as the deposit changes, attached under tag 46.
                DataGroup deliveryChanges = new DataGroup();
                foreach (Change change in contract.DeliveryTimeChange)
                {
                    DataRow changeRow = deliveryChanges.NewRow();
                    changeRow.SetInt("1", change.Seq);
                    changeRow.SetDate("2", change.ChangeTime);
                }
                row.SetGroup("46", deliveryChanges);
            }

            // Tag 48 is written after the groups; tags 42, 43 and 47 are written only by the query
            // builder.
            if (contract.DeliveryBalanceType != null) { row.SetLong("48", contract.DeliveryBalanceType.Value); }

            return message;
        }

        /// <summary>
        /// 请求1：发送：合约增加
        /// </summary>
        /// <param name="contract">合约</param>
        public static Message ContractAddRequest(Contract contract)
        {
            // A null contract returns null instead of a message, so callers must check the result
            // before sending.
            if (contract == null) return null;

            Message message = CreateContractMessage(contract, "367");
            logger.Debug(message.ToString());


            return message;
        }

        /// <summary>
        /// 请求2：发送：合约查询
        /// </summary>
        /// <param name="contract">合约</param>
        public static Message ContractQueryRequest(Contract contract, int start, int limit, bool isFuzzy)
        {
            // Requires a non-null contract: the assignment two lines down dereferences it and
            // throws NullReferenceException on null.
            Message message = Packet.CreateRequestMessage(TradingTagInfo.ContractRequestType.QUERY, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            contract.ExchangeID = RuntimeValues.ActiveMarketId;
            // This copy matches CreateContractMessage tag for tag but leaves out groups 45 and 46.
            // A tag change in one copy must be repeated in the other.
            if (contract.ExchangeID != null) { row.SetString("1", contract.ExchangeID); }
            if (contract.ContractID != null) { row.SetString("2", contract.ContractID); }
            if (contract.ContractName != null) { row.SetString("3", contract.ContractName); }
            if (contract.ContractType != null) { row.SetString("4", contract.ContractType); }
            if (contract.GoodsID != null) { row.SetString("5", contract.GoodsID); }
            if (contract.InitPrice != null) { row.SetLong("6", contract.InitPrice.Value); }
            if (contract.BeginDay != null) { row.SetString("7", contract.BeginDay); }
            if (contract.EndDay != null) { row.SetString("8", contract.EndDay); }
            if (contract.TradingHourID != null) { row.SetLong("9", contract.TradingHourID.Value); }
            if (contract.TradingPrivilegeID != null) { row.SetLong("10", contract.TradingPrivilegeID.Value); }
            if (contract.FirstUp != null) { row.SetLong("11", contract.FirstUp.Value); }
            if (contract.FirstDown != null) { row.SetLong("12", contract.FirstDown.Value); }
            if (contract.FirstRatio != null) { row.SetBool("13", contract.FirstRatio.Value); }
            if (contract.Up != null) { row.SetLong("14", contract.Up.Value); }
            if (contract.Down != null) { row.SetLong("15", contract.Down.Value); }
            if (contract.Ratio != null) { row.SetBool("16", contract.Ratio.Value); }
            if (contract.LastUp != null) { row.SetLong("17", contract.LastUp.Value); }
            if (contract.LastDown != null) { row.SetLong("18", contract.LastDown.Value); }
            if (contract.LastRatio != null) { row.SetBool("19", contract.LastRatio.Value); }
            if (contract.UpdownBase != null) { row.SetString("20", contract.UpdownBase); }
            if (contract.FirstFuse != null) { row.SetLong("21", contract.FirstFuse.Value); }
            if (contract.Fuse != null) { row.SetLong("22", contract.Fuse.Value); }
            if (contract.LastFuse != null) { row.SetLong("23", contract.LastFuse.Value); }
            if (contract.MaxQtt != null) { row.SetLong("24", contract.MaxQtt.Value); }
            if (contract.MinQtt != null) { row.SetLong("25", contract.MinQtt.Value); }
            if (contract.EachUnit != null) { row.SetLong("26", contract.EachUnit.Value); }
            if (contract.Unit != null) { row.SetString("27", contract.Unit); }
            if (contract.PriceType != null) { row.SetString("28", contract.PriceType); }
            if (contract.PriceToEach != null) { row.SetString("29", contract.PriceToEach); }
            if (contract.PriceUnit != null) { row.SetString("30", contract.PriceUnit); }
            if (contract.MinDiffPrice != null) { row.SetLong("31", contract.MinDiffPrice.Value); }
            if (contract.MinDeliveryQtt != null) { row.SetLong("32", contract.MinDeliveryQtt.Value); }
            if (contract.TaxRate != null) { row.SetFloat("33", contract.TaxRate.Value); }
            if (contract.ClearingPriceType != null) { row.SetLong("34", contract.ClearingPriceType.Value); }
            if (contract.DeliveryType != null) { row.SetString("35", contract.DeliveryType); }
            if (contract.PositionLimit != null) { row.SetLong("36", contract.PositionLimit.Value); }
            if (contract.BalancePriceType != null) { row.SetLong("37", contract.BalancePriceType.Value); }
            if (contract.BalanceType != null) { row.SetString("38", contract.BalanceType); }
            if (contract.State != null) { row.SetString("39", contract.State); }

            // Tag 47 is written only for an exact query, as the text of bool.ToString, which is
            // "False". A fuzzy query (isFuzzy true) leaves the tag out entirely.
            if (isFuzzy == false)  //精确模糊标志位，true为模糊，false为精确
            {
                row.SetString("47", isFuzzy.ToString());
            }

            // Paging values are passed through as given: start 0 and limit 20 write 42 = 0 and 43
            // = 20.
            row.SetInt("42", start); //页起始
            row.SetInt("43", limit); //页截止
            if (contract.DeliveryBalanceType != null) { row.SetLong("48", contract.DeliveryBalanceType.Value); }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 请求3：发送：合约修改
        /// </summary>
        /// <param name="contract">合约</param>
        public static Message ContractEditRequest(Contract contract)
        {
            // Edit needs both a contract and its ContractID; otherwise it returns null and builds
            // no message.
            if (contract == null || contract.ContractID == null) return null;

            Message message = CreateContractMessage(contract, "369");
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 请求4：发送：合约删除
        /// </summary>
        /// <param name="contractID">合约</param>
        public static Message ContractDeleteRequest(string contractID)
        {
            // The market ID is read once and used both for the message and for tag 1; contractID
            // is written as given.
            string exchangeId = RuntimeValues.ActiveMarketId;
            Message message = Packet.CreateRequestMessage(TradingTagInfo.ContractRequestType.DELETE, RuntimeValues.ActiveMarketId);
            DataRow row = message.NewRow();
            row.SetString("1", exchangeId);
            row.SetString("2", contractID);

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 获取活动市场（与市场有关业务发送消息时必须获取）
        /// </summary>
        public static string GetActiveMarketId() { 
            // Returns the same shared runtime value that every builder here reads when it creates
            // its message.
            return RuntimeValues.ActiveMarketId; 
        }

        /// <summary>
        /// One static logger serves every builder in this class. Static initialisation runs before
        /// any static method here executes, so placing it at the end is fine.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractRequest));
    }
}
