/*
 * Defines the message type codes and field tags for financing deals, builds requests from them,
 * and converts the replies. FinacingDealRequest builds each request from a FinacingDeal or a plain
 * id, binds it to the active market id and logs it at debug level. The replies go through the
 * MessageConverter classes, which check the header response code first. A zero code means success,
 * and the converter reads the rows into an id, a page of deals or a list of Wreciept. A non-zero
 * code is logged as an error and a fallback value is returned. Both requests and replies take
 * their tag numbers from FinacingDealTag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Finacing
{
    /// <summary>
    /// Message type codes passed to Packet.CreateRequestMessage; each request builder below uses
    /// exactly one of them.
    /// </summary>
    public class FinacingDealRequestType
    {
        public const string ADD = "640";
        public const string QUERY = "641";
        public const string RECOVERY = "642";

        //查询融资品种的所有可以融资的仓单信息
        public const string FINACING_WRECIEPT_QUERY = "645";

        //查询会员所持有的仓单信息
        public const string MEMBER_WRECIEPT_QUERY = "646";
    }

    /// <summary>
    /// Field tags used as row keys in both requests and replies. WRECIEPT_IDS names a nested group
    /// whose rows each hold one WRECIEPT_ID, and RESULT_LIST names the nested group of deals in a
    /// query reply.
    /// </summary>
    public class FinacingDealTag
    {
        public const string ID = "1";
        public const string MEMBER_ID = "2";
        public const string FINANCING_ITEM_ID = "3";
        public const string AMOUNT = "4";
        public const string MONEY_TYPE = "5";
        public const string WRECIEPT_IDS = "6";

        //查询条件
        public const string RESULT_LIST = "12";//融资记录列表

        //仓单
        public const string WRECIEPT_ID = "13";//仓单编号
        public const string WRECIEPT_NAME = "14";//仓单名称
        public const string MEMBER_NAME = "15";//会员名称

        public const string FINANCING_ITEM_NAME = "16";//融资品种名称
        public const string FEE = "17";
        public const string STATUS = "20";
        public const string OPERATOR = "18";
        public const string OPERATE_TIME = "19";
        /// <summary>
        /// QueryRequest writes PAGE_START and PAGE_END, while the query reply is read through
        /// START, LIMIT and TOTAL_SIZE.
        /// </summary>
        public const string PAGE_START = "7";
        public const string PAGE_END = "8";
        public const string START = "9";
        public const string LIMIT = "10";
        public const string TOTAL_SIZE = "11";
    }

    public class FinacingDealRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingDealRequest));
        /// <summary>
        /// Used by AddRequest. It writes only the deal fields that are set and skips null numbers
        /// and null or empty strings, so a deal with just MemberId yields a one-field row. Id is
        /// never written here.
        /// </summary>
        private static Message GetFinacingMessage(FinacingDeal deal, string messageType)
        {
            Message request = Packet.CreateRequestMessage(messageType, Runtime.RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(deal.MemberId))
            {
                row.SetString(FinacingDealTag.MEMBER_ID, deal.MemberId);
            }
            if (deal.FinancingItemId != null)
            {
                row.SetLong(FinacingDealTag.FINANCING_ITEM_ID, deal.FinancingItemId.Value);
            }
            if (deal.Amount != null)
            {
                row.SetLong(FinacingDealTag.AMOUNT, deal.Amount.Value);
            }
            if (!string.IsNullOrEmpty(deal.MoneyType))
            {
                row.SetString(FinacingDealTag.MONEY_TYPE, deal.MoneyType);
            }
            // A null list adds no group, but an empty list still adds an empty group. Two ids give
            // a group of two rows, each carrying one WRECIEPT_ID.
            if (deal.WrecieptIds != null)
            {
                DataGroup group = new DataGroup();
                foreach (string wreciept in deal.WrecieptIds)
                {
                    group.NewRow().SetString(FinacingDealTag.WRECIEPT_ID, wreciept);
                }
                row.SetGroup(FinacingDealTag.WRECIEPT_IDS, group);
            }
            return request;
        }

        public static Message AddRequest(FinacingDeal deal)
        {
            Message msg = GetFinacingMessage(deal, FinacingDealRequestType.ADD);
            logger.Debug(msg.ToString());
            return msg;
        }

        /// <summary>
        /// Sends the same optional filters as GetFinacingMessage but never the receipt group. It
        /// always adds the page bounds, even when every filter is unset.
        /// </summary>
        public static Message QueryRequest(FinacingDeal deal, int start, int end)
        {
            Message request = Packet.CreateRequestMessage(FinacingDealRequestType.QUERY, Runtime.RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            if (!string.IsNullOrEmpty(deal.MemberId))
            {
                row.SetString(FinacingDealTag.MEMBER_ID, deal.MemberId);
            }
            if (deal.FinancingItemId != null)
            {
                row.SetLong(FinacingDealTag.FINANCING_ITEM_ID, deal.FinancingItemId.Value);
            }
            if (deal.Amount != null)
            {
                row.SetLong(FinacingDealTag.AMOUNT, deal.Amount.Value);
            }
            if (!string.IsNullOrEmpty(deal.MoneyType))
            {
                row.SetString(FinacingDealTag.MONEY_TYPE, deal.MoneyType);
            }
            row.SetInt(FinacingDealTag.PAGE_START, start);
            row.SetInt(FinacingDealTag.PAGE_END, end);
            logger.Debug(request.ToString());
            return request;
        }

        public static Message RecoverRequest(long id)
        {
            Message request = Packet.CreateRequestMessage(FinacingDealRequestType.RECOVERY, Runtime.RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            row.SetLong(FinacingDealTag.ID, id);
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// Sends the id under FinacingDealTag.ID, the same tag RecoverRequest uses for a deal id;
        /// only the message type tells the two requests apart.
        /// </summary>
        public static Message FinacingWrecieptRequest(long id)
        {
            Message request = Packet.CreateRequestMessage(FinacingDealRequestType.FINACING_WRECIEPT_QUERY, Runtime.RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            row.SetLong(FinacingDealTag.ID, id);
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// Unlike the builders above, this writes memberId without a null or empty check.
        /// </summary>
        public static Message MemberWrecieptRequest(string memberId)
        {
            Message request = Packet.CreateRequestMessage(FinacingDealRequestType.MEMBER_WRECIEPT_QUERY, Runtime.RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            row.SetString(FinacingDealTag.MEMBER_ID, memberId);
            logger.Debug(request.ToString());
            return request;
        }
    }

    /// <summary>
    /// Returns a boxed long. It is -1 on a non-zero response code or when a successful reply has no
    /// rows; with several rows, the last row's ID wins.
    /// </summary>
    public class FinacingDealAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingDealAddResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            long id = -1;
            if (result == 0)
            {
                foreach (DataRow row in message)
                {
                    id = row.GetLong(FinacingDealTag.ID);
                }
            }
			else
			{
				logger.Error("融资错误: {0}", result);
			}
            return id;
        }
    }

    /// <summary>
    /// Returns a PageResult of deals on success, or null on a non-zero code or on a successful
    /// reply with no rows.
    /// </summary>
    public class FinacingDealQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingDealQueryResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            
            PageResult<FinacingDeal> pageResult = null;
            if (result == 0)
            {
                // The deal list is created once, outside the row loop. With several rows, every
                // PageResult gets the same growing list, and the returned one carries the last
                // row's paging values.
                List<FinacingDeal> deals = new List<FinacingDeal>();

                foreach (DataRow row in message)
                {
                    int start = row.GetInt(FinacingDealTag.START);
                    int limit = row.GetInt(FinacingDealTag.LIMIT);
                    int totalSize = row.GetInt(FinacingDealTag.TOTAL_SIZE);
                    DataGroup group = row.GetGroup(FinacingDealTag.RESULT_LIST);
                    // A row without a RESULT_LIST group still produces a PageResult, holding
                    // whatever deals were read so far.
                    if (group != null)
                    {
                        foreach (DataRow childRow in group)
                        {
                            FinacingDeal deal = new FinacingDeal();
                            deal.Id = childRow.GetLong(FinacingDealTag.ID);
                            deal.MemberId = childRow.GetString(FinacingDealTag.MEMBER_ID);
                            deal.FinancingItemId = childRow.GetLong(FinacingDealTag.FINANCING_ITEM_ID);
                            deal.Amount = childRow.GetLong(FinacingDealTag.AMOUNT);
                            deal.MoneyType = childRow.GetString(FinacingDealTag.MONEY_TYPE);
                            deal.MemberName = childRow.GetString(FinacingDealTag.MEMBER_NAME);
                            deal.FinancingItemName = childRow.GetString(FinacingDealTag.FINANCING_ITEM_NAME);
                            deal.Fee = childRow.GetLong(FinacingDealTag.FEE);
                            deal.Status = childRow.GetString(FinacingDealTag.STATUS);
                            deal.Operator = childRow.GetLong(FinacingDealTag.OPERATOR);
                            deal.OperateTime = childRow.GetDate(FinacingDealTag.OPERATE_TIME);
                            deals.Add(deal);
                        }
                    }

                    pageResult = new PageResult<FinacingDeal>(start, limit, totalSize, deals);
                }
            }
			else 
			{
				logger.Error("查询错误: {0}", result);
			}

            return pageResult;
        }
    }

    /// <summary>
    /// Returns the response code itself as a boxed int, with zero meaning success, so callers
    /// compare it against zero rather than reading rows.
    /// </summary>
    public class FinacingDealRecoverResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingDealRecoverResponse));
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
			if (result != 0)
			{
				logger.Error("融资回收错误: {0}", result);
			}
            return result;
        }
    }

    /// <summary>
    /// Reads rows the same way as MemberWrecieptQueryResponse: each reply row becomes one Wreciept
    /// with an id and a name. Success with no rows gives an empty list, and a non-zero code gives
    /// null.
    /// </summary>
    public class FinacingWrecieptQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(FinacingWrecieptQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<Wreciept> wreciepts = null;
            if (result == 0)
            {
                wreciepts = new List<Wreciept>();
                foreach (DataRow row in message)
                {
                    Wreciept wreciept = new Wreciept();
                    wreciept.Id = row.GetString(FinacingDealTag.WRECIEPT_ID);
                    wreciept.Name = row.GetString(FinacingDealTag.WRECIEPT_NAME);
                    wreciepts.Add(wreciept);
                }
            }
			else
			{
				logger.Error("融资仓单查询错误: {0}", result);
			}
            return wreciepts;
        }
    }

    /// <summary>
    /// Returns a list with one Wreciept per reply row. The list is empty on success with no rows,
    /// and null on a non-zero code.
    /// </summary>
    public class MemberWrecieptQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberWrecieptQueryResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int result = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<Wreciept> wreciepts = null;
            if (result == 0)
            {
                wreciepts = new List<Wreciept>();
                foreach (DataRow row in message)
                {
                    Wreciept wreciept = new Wreciept();
                    wreciept.Id = row.GetString(FinacingDealTag.WRECIEPT_ID);
                    wreciept.Name = row.GetString(FinacingDealTag.WRECIEPT_NAME);
                    wreciepts.Add(wreciept);
                }
            }
			else
			{
				logger.Error("会员仓单查询错误: {0}", result);
			}
            return wreciepts;
        }
    }
}
