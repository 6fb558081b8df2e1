/*
 * Holds, nested inside GoodsMember, everything needed to query, add, edit and delete goods member
 * records over the message layer. Each static method of GoodsMemberRequest creates a request for
 * the active market under a MessageType code and writes one row keyed by the Tag constants. Empty
 * values are skipped, and the message is logged. Of the four response converters, the query
 * converter rebuilds GoodsMemberInfo objects, with their nested goods and operator lists, into a
 * PageResult. The other three return the header's response code, logging an error when it is
 * non-zero. GoodsIdName, OperatorIdName and GoodsMemberInfo carry the data in both directions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class GoodsMember
    {
        public class MessageType
        {
            /// <summary>
            /// The codes are not consecutive: delete uses 729.
            /// </summary>
            public const string QUERY = "725";
            public const string ADD = "726";
            public const string EDIT = "727";
            public const string DELETE = "729";
        }

        public class GoodsMemberRequest
        {
            /// <summary>
            /// Each text filter is sent only when non-empty, and goodsId goes under GOODS_ID_QUERY
            /// ("5") as a plain string. start and limit are always written; limit goes under
            /// PAGE_END ("101").
            /// </summary>
            public static Message Query(string ContractorID, string ContractorName, string BackAccount, string BackRate, string goodsId, int start, int limit)
            {
                Message msg = Packet.CreateRequestMessage(MessageType.QUERY, RuntimeValues.ActiveMarketId);
                DataRow dr = msg.NewRow();
                if (!string.IsNullOrEmpty(ContractorID))
                    dr.SetString(Tag.CONTRATOR_ID, ContractorID);
                if (!string.IsNullOrEmpty(ContractorName))
                    dr.SetString(Tag.CONTRATOR_NAME, ContractorName);
                if (!string.IsNullOrEmpty(BackAccount))
                    dr.SetString(Tag.BACK_ACCOUNT, BackAccount);
                if (!string.IsNullOrEmpty(BackRate))
                    dr.SetString(Tag.BACK_RATE, BackRate);
                if(!string.IsNullOrEmpty(goodsId))
                    dr.SetString(Tag.GOODS_ID_QUERY, goodsId);
                dr.SetInt(Tag.PAGE_START, start);
                dr.SetInt(Tag.PAGE_END, limit);

                logger.Debug(msg.ToString());
                return msg;
            }

            /// <summary>
            /// ContractorID is not sent for an add, only name, account, rate and the two lists.
            /// </summary>
            public static Message Add(GoodsMemberInfo goodsMemberInfo)
            {
                Message msg = Packet.CreateRequestMessage(MessageType.ADD, RuntimeValues.ActiveMarketId);
                DataRow dr = msg.NewRow();
                // With a null goodsMemberInfo the message still carries one empty row.
                if (goodsMemberInfo != null)
                {
                    if (!string.IsNullOrEmpty(goodsMemberInfo.ContractorName))
                        dr.SetString(Tag.CONTRATOR_NAME, goodsMemberInfo.ContractorName);
                    if (!string.IsNullOrEmpty(goodsMemberInfo.BackAccount))
                        dr.SetString(Tag.BACK_ACCOUNT, goodsMemberInfo.BackAccount);
                    if (!string.IsNullOrEmpty(goodsMemberInfo.BackRate))
                        dr.SetString(Tag.BACK_RATE, goodsMemberInfo.BackRate);
                    // Goods and operators become nested groups with one row per entry, id in "1"
                    // and name in "2". A null or empty list leaves the group out entirely rather
                    // than sending an empty one.
                    if (goodsMemberInfo.GoodsList != null && goodsMemberInfo.GoodsList.Count > 0)
                    {
                        DataGroup goodsGroup = new DataGroup();
                        foreach(GoodsIdName goodsIdName in goodsMemberInfo.GoodsList)
                        {
                            goodsGroup.NewRow().SetString(Tag.GOODS_ID, goodsIdName.ID).SetString(Tag.GOODS_NAME, goodsIdName.Name);
                        }
                        dr.SetGroup(Tag.GOODS_LIST, goodsGroup);
                    }
                    if (goodsMemberInfo.OperatorList != null && goodsMemberInfo.OperatorList.Count > 0)
                    {
                        DataGroup operatorGroup = new DataGroup();
                        foreach (OperatorIdName operatorIdName in goodsMemberInfo.OperatorList)
                        {
                            operatorGroup.NewRow().SetString(Tag.OPERATOR_ID, operatorIdName.ID).SetString(Tag.OPERATOR_NAME, operatorIdName.Name);
                        }
                        dr.SetGroup(Tag.OPERATOR_LIST, operatorGroup);
                    }
                }
                
                logger.Debug(msg.ToString());
                return msg;
            }

            /// <summary>
            /// Same layout as Add, plus ContractorID in "1", which Add leaves out.
            /// </summary>
            public static Message Edit(GoodsMemberInfo goodsMemberInfo)
            {
                Message msg = Packet.CreateRequestMessage(MessageType.EDIT, RuntimeValues.ActiveMarketId);
                DataRow dr = msg.NewRow();
                if (goodsMemberInfo != null)
                {
                    if (!string.IsNullOrEmpty(goodsMemberInfo.ContractorID))
                        dr.SetString(Tag.CONTRATOR_ID, goodsMemberInfo.ContractorID);
                    if (!string.IsNullOrEmpty(goodsMemberInfo.ContractorName))
                        dr.SetString(Tag.CONTRATOR_NAME, goodsMemberInfo.ContractorName);
                    if (!string.IsNullOrEmpty(goodsMemberInfo.BackAccount))
                        dr.SetString(Tag.BACK_ACCOUNT, goodsMemberInfo.BackAccount);
                    if (!string.IsNullOrEmpty(goodsMemberInfo.BackRate))
                        dr.SetString(Tag.BACK_RATE, goodsMemberInfo.BackRate);
                    if (goodsMemberInfo.GoodsList != null && goodsMemberInfo.GoodsList.Count > 0)
                    {
                        DataGroup goodsGroup = new DataGroup();
                        foreach (GoodsIdName goodsIdName in goodsMemberInfo.GoodsList)
                        {
                            goodsGroup.NewRow().SetString(Tag.GOODS_ID, goodsIdName.ID).SetString(Tag.GOODS_NAME, goodsIdName.Name);
                        }
                        dr.SetGroup(Tag.GOODS_LIST, goodsGroup);
                    }
                    if (goodsMemberInfo.OperatorList != null && goodsMemberInfo.OperatorList.Count > 0)
                    {
                        DataGroup operatorGroup = new DataGroup();
                        foreach (OperatorIdName operatorIdName in goodsMemberInfo.OperatorList)
                        {
                            operatorGroup.NewRow().SetString(Tag.OPERATOR_ID, operatorIdName.ID).SetString(Tag.OPERATOR_NAME, operatorIdName.Name);
                        }
                        dr.SetGroup(Tag.OPERATOR_LIST, operatorGroup);
                    }
                }
                logger.Debug(msg.ToString());
                return msg;
            }

            public static Message Delete(string contractorId)
            {
                Message msg = Packet.CreateRequestMessage(MessageType.DELETE, RuntimeValues.ActiveMarketId);
                DataRow dr = msg.NewRow();
                // A null or empty contractorId sends a row without field "1".
                if (!string.IsNullOrEmpty(contractorId))
                    dr.SetString(Tag.CONTRATOR_ID, contractorId);
                logger.Debug(msg.ToString());
                return msg;
            }

            /// <summary>
            /// Public and static, so all the request builders share this one logger.
            /// </summary>
            public static Logger logger = LoggerManager.GetLogger(typeof(GoodsMemberRequest));
        }

        //1. 查询响应
        public class GoodsMemberQueryResponse : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                List<GoodsMemberInfo> resultList = null;
                PageResult<GoodsMemberInfo> result = null;
                // A non-zero response code is logged as an error, and the method then returns
                // null.
                int resultCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (resultCode != 0)
                {
                    logger.Error("GoodsMember Query error: {0}", resultCode);
                }
                else
                {
                    int start = 0;
                    int limit = 0;
                    int totalSize = 0;
                    resultList = new List<GoodsMemberInfo>();
                    // Every reply row overwrites start, limit and total size and replaces result
                    // with a new PageResult over the same growing resultList. With two rows, the
                    // page values come from the second row while the list holds the records of
                    // both. A reply with no rows leaves result null.
                    foreach (DataRow dataRow in message)
                    {
                        start = dataRow.GetInt(Tag.START);
                        limit = dataRow.GetInt(Tag.LIMIT);
                        totalSize = dataRow.GetInt(Tag.TOTAL_SIZE);
                        DataGroup dataGroup = dataRow.GetGroup(Tag.RESULT_GROUP);
                        // A row without RESULT_GROUP ("105") adds no records but still sets the
                        // page values.
                        if (dataGroup != null)
                        {
                            foreach (DataRow detailRow in dataGroup)
                            {
                                GoodsMemberInfo goodsMemberInfo = new GoodsMemberInfo();
                                goodsMemberInfo.ContractorID = detailRow.GetString(Tag.CONTRATOR_ID);
                                goodsMemberInfo.ContractorName = detailRow.GetString(Tag.CONTRATOR_NAME);
                                goodsMemberInfo.BackAccount = detailRow.GetString(Tag.BACK_ACCOUNT);
                                goodsMemberInfo.BackRate = detailRow.GetString(Tag.BACK_RATE);
                                DataGroup goodsGroup = detailRow.GetGroup(Tag.GOODS_LIST);
                                // When the goods or operator group is absent, that list stays null
                                // rather than empty, so consumers of the record must check for
                                // null.
                                if (goodsGroup != null)
                                {
                                    goodsMemberInfo.GoodsList = new List<GoodsIdName>();
                                    foreach (DataRow goodsRow in goodsGroup)
                                    {
                                        GoodsIdName goodsIdName = new GoodsIdName();
                                        goodsIdName.ID = goodsRow.GetString(Tag.GOODS_ID);
                                        goodsIdName.Name = goodsRow.GetString(Tag.GOODS_NAME);
                                        goodsMemberInfo.GoodsList.Add(goodsIdName);
                                    }
                                }
                                DataGroup operatorGroup = detailRow.GetGroup(Tag.OPERATOR_LIST);
                                if (operatorGroup != null)
                                {
                                    goodsMemberInfo.OperatorList = new List<OperatorIdName>();
                                    foreach (DataRow operatorRow in operatorGroup)
                                    {
                                        OperatorIdName operatorIdName = new OperatorIdName();
                                        operatorIdName.ID = operatorRow.GetString(Tag.OPERATOR_ID);
                                        operatorIdName.Name = operatorRow.GetString(Tag.OPERATOR_NAME);
                                        goodsMemberInfo.OperatorList.Add(operatorIdName);
                                    }
                                }
                                // The creation time is read from field "7" as an unparsed string.
                                goodsMemberInfo.CreateDay = detailRow.GetString(Tag.TIME);
                                resultList.Add(goodsMemberInfo);
                            }
                        }
                        result = new PageResult<GoodsMemberInfo>(start, limit, totalSize, resultList);
                    }
                }
                return result;
            }

            private static Logger logger = LoggerManager.GetLogger(typeof(GoodsMemberQueryResponse));
        }

        
        //2. 新增响应
        public class GoodsMemberAddResponse : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Returns the boxed response code itself. Zero is the only value not logged as an
                // error.
                int resultCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                
                if (resultCode != 0)
                {
                    logger.Error("GoodsMember Add error: {0}", resultCode);
                }
                return resultCode;
            }

            private static Logger logger = LoggerManager.GetLogger(typeof(GoodsMemberAddResponse));
        }

        //3. 编辑响应
        public class GoodsMemberEditResponse : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Same contract as the add converter: the raw code is returned, and any non-zero
                // value is also logged.
                int resultCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (resultCode != 0)
                {
                    logger.Error("GoodsMember Edit error: {0}", resultCode);
                }
                return resultCode;
            }

            private static Logger logger = LoggerManager.GetLogger(typeof(GoodsMemberEditResponse));
        }

        //4. 删除响应
        public class GoodsMemberDeleteResponse : MessageConverter
        {
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Same contract again: the raw code is returned, and any non-zero value is logged
                // as a delete error.
                int resultCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                if (resultCode != 0)
                {
                    logger.Error("GoodsMember Delete error: {0}", resultCode);
                }
                return resultCode;
            }

            private static Logger logger = LoggerManager.GetLogger(typeof(GoodsMemberDeleteResponse));
        }
        
        /// <summary>
        /// Keys are unique only within one row level. GOODS_ID, OPERATOR_ID and CONTRATOR_ID are
        /// all "1" because each is read from its own row or nested group. Likewise "5" is
        /// GOODS_ID_QUERY, a plain string in the query request, and GOODS_LIST, a group in add,
        /// edit and query reply rows.
        /// </summary>
        public class Tag
        {
            public const string GOODS_ID = "1";
            public const string GOODS_NAME = "2";

            public const string OPERATOR_ID = "1";
            public const string OPERATOR_NAME = "2";

            public const string CONTRATOR_ID = "1";
            public const string CONTRATOR_NAME = "2";
            public const string BACK_ACCOUNT = "3";
            public const string BACK_RATE = "4";
            public const string GOODS_ID_QUERY = "5";
            public const string GOODS_LIST = "5";
            public const string OPERATOR_LIST = "6";
            public const string TIME = "7";

            /// <summary>
            /// PAGE_START and PAGE_END are written into requests, while START, LIMIT, TOTAL_SIZE
            /// and RESULT_GROUP are read from query replies.
            /// </summary>
            public const string PAGE_START = "100";
            public const string PAGE_END = "101";
            public const string START = "102";
            public const string LIMIT = "103";
            public const string TOTAL_SIZE = "104";
            public const string RESULT_GROUP = "105";
        }

        public class GoodsIdName
        {
            public string ID { get; set; }
            public string Name { get; set; }
        }

        public class OperatorIdName
        {
            public string ID { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// One goods member record. Its lists are null when a query reply has no matching group,
        /// and CreateDay is filled only from replies.
        /// </summary>
        public class GoodsMemberInfo
        {
            public string ContractorID { get; set; }
            public string ContractorName { get; set; }
            public string BackAccount { get; set; }
            public string BackRate { get; set; }
            public List<GoodsIdName> GoodsList { get; set; }
            public List<OperatorIdName> OperatorList { get; set; }
            public string CreateDay { get; set; }
        }
        
    }
}
