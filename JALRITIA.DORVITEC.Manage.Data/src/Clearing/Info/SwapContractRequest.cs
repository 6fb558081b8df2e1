using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Utils;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class SwapContractRequestType
    {
        /// <summary>
        /// 查询合约报价
        /// </summary>
        public const string QUERY_CONTRACT_PRICE = "525";
        /// <summary>
        /// 查询换市合约信息
        /// </summary>
        public const string QUERY = "526";
        /// <summary>
        /// 修改换市合约信息
        /// </summary>
        public const string EDIT = "528";
        /// <summary>
        /// 查询类货款金额
        /// </summary>
        public const string QUERY_TYPE_PRICE = "529";
    }

    /// <summary>
    /// 合约信息查询字段
    /// </summary>
    public class SwapContractQueryTag
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public const string CONTRACT_ID = "1";
    }

    /// <summary>
    /// 合约信息查询响应字段
    /// </summary>
    public class SwapContractQueryResponseTag
    {
        /// <summary>
        /// 合约代码
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 合约名称
        /// </summary>
        public const string CONTRACT_NAME = "2";
        /// <summary>
        /// 合约类型
        /// </summary>
        public const string CONTRACT_TYPE = "3";
        /// <summary>
        /// 状态
        /// </summary>
        public const string STATUS = "4";
        /// <summary>
        /// 货款金额
        /// </summary>
        public const string PRICE = "5";
    }

    /// <summary>
    /// 合约信息查询条件实体类
    /// </summary>
    public class SwapContractQuery
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public string ContractID { get; set; }
    }

    /// <summary>
    /// 合约信息
    /// </summary>
    public class SwapContractInfo
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public string ContractID { get; set; }
        /// <summary>
        /// 合约名称
        /// </summary>
        public string ContractName { get; set; }
        /// <summary>
        /// 合约类型 时间型：0 类货币型：1 交易量型：2
        /// </summary>
        public string ContractType { get; set; }
        /// <summary>
        /// 交易状态  true：允许开立 false：禁止开立
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// 货款交换金额，以分为单位(只有交易量型合约及货币型合约需要填写)
        /// </summary>
        public long Price { get; set; }
    }

    /// <summary>
    /// 换市合约编辑字段
    /// </summary>
    public class SwapContractEditTag
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 货款交换金额，以分为单位
        /// </summary>
        public const string CONTRACT_PRICE = "2";
    }

    /// <summary>
    /// 换市合约编辑实体类
    /// </summary>
    public class SwapContractEdit
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public string ContractID { get; set; }
        /// <summary>
        /// 货款交换金额，以分为单位
        /// </summary>
        public long Price { get; set; }
    }

    /// <summary>
    /// 查询合约报价请求字段
    /// </summary>
    public class SwapContractPriceTag
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 合约名称
        /// </summary>
        public const string CONTRACT_NAME = "2";
        /// <summary>
        /// 营业日开始时间
        /// </summary>
        public const string START_OPEN_DAY = "3";
        /// <summary>
        /// 营业日结束时间
        /// </summary>
        public const string END_OPEN_DAY = "4";
    }
    /// <summary>
    /// 查询合约报价响应字段
    /// </summary>
    public class SwapContractPriceResponseTag
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public const string CONTRACT_ID = "1";
        /// <summary>
        /// 合约名称
        /// </summary>
        public const string CONTRACT_NAME = "2";
        /// <summary>
        /// 命中记录个数
        /// </summary>
        public const string CO_COUNT = "3";
        /// <summary>
        /// 报价组
        /// </summary>
        public const string CO_GROUP = "4";
        /// <summary>
        /// 合约类型
        /// </summary>
        public const string CONTRACT_TYPE = "5";
        /// <summary>
        /// 营业日
        /// </summary>
        public const string OPENDAY = "1";
        /// <summary>
        /// 合约货款金额，以分为单位(只有交易量型合约及货币型合约有)
        /// </summary>
        public const string PRICE = "2";
    }

    /// <summary>
    /// 合约报价查询条件实体类
    /// </summary>
    public class SwapContractPriceQuery
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public string ContractID { get; set; }
        /// <summary>
        /// 合约名称
        /// </summary>
        public string ContractName { get; set; }
        /// <summary>
        /// 营业日开始时间
        /// </summary>
        public DateTime? StartDay { get; set; }
        /// <summary>
        /// 营业日结束时间
        /// </summary>
        public DateTime? EndDay { get; set; }
    }

    /// <summary>
    /// 合约报价实体类
    /// </summary>
    public class SwapContractPriceInfo
    {
        /// <summary>
        /// 合约号
        /// </summary>
        public string ContractID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string ContractName { get; set; }
        /// <summary>
        /// 记录个数
        /// </summary>
        public int DaysCount { get; set; }
        /// <summary>
        /// 合约类型
        /// </summary>
        public string ContractType { get; set; }
        /// <summary>
        /// 报价信息
        /// </summary>
        public List<SwapDay> SwapDays { get; set; }
    }

    /// <summary>
    /// 合约每日报价
    /// </summary>
    public class SwapDay
    {
        /// <summary>
        /// 营业日
        /// </summary>
        public DateTime? OpenDay { get; set; }
        /// <summary>
        /// 合约货款金额，以分为单位
        /// </summary>
        public long? Price { get; set; }
    }



    public class TypePriceQueryTag
    {
        /// <summary>
        /// 类价格类型 
        /// （1  期货持仓基点（货币型）；2  期货货款成交价（货币型）；3 类货币交易手续费（货币型））
        /// （4  期货诚信违约惩罚（货币型）；5  期货平仓手续费（货币型））
        /// （6  期货持仓诚信保证金比例（交易量型） ；7 期货流动性提供者补贴（交易量型） ；8 期货交易手续费比例（交易量型））
        /// （9  期货诚信违约惩罚比例（交易量型﻿）；10 F++持有人的收益率；11 F++每托交易量）
        /// </summary>
        public const string PRICE_TYPE_ID = "1";
        /// <summary>
        /// 合约号
        /// </summary>
        public const string CONTRACT_ID = "2";
    }

    public class TypePriceResponseTag
    {
        /// <summary>
        /// 收支水平金额，以分为单位（P ID=1，2，3，4，5当ContractType为货币型合约时有）
        /// </summary>
        public const string PRICE = "1";
    }

    /// <summary>
    /// 查询类价格查询条件
    /// </summary>
    public class TypePriceQuery
    {
        /// <summary>
        /// 类价格类型
        /// （1  期货持仓基点（货币型）；2  期货货款成交价（货币型）；3 类货币交易手续费（货币型））
        /// （4  期货诚信违约惩罚（货币型）；5  期货平仓手续费（货币型））
        /// （6  期货持仓诚信保证金比例（交易量型） ；7 期货流动性提供者补贴（交易量型） ；8 期货交易手续费比例（交易量型））
        /// （9  期货诚信违约惩罚比例（交易量型﻿）；10 F++持有人的收益率；11 F++每托交易量）
        /// </summary>
        public long PriceType { get; set; }
        /// <summary>
        /// 合约号
        /// </summary>
        public string ContractID { get; set; }
    }

    /// <summary>
    /// 查询类价格响应信息
    /// </summary>
    public class TypePriceInfo
    {
        /// <summary>
        /// 收支水平金额，以分为单位（P ID=1，2，3，4，5当ContractType为货币型合约时有）
        /// </summary>
        public long Price { get; set; }
    }

    /// <summary>
    /// 换市（如期货合约）请求
    /// </summary>
    public class SwapContractRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(SwapContractRequest));

        /// <summary>
        /// 查询换市合约信息
        /// </summary>
        /// <param name="queryInfo">查询条件</param> 
        /// <returns>查询请求包</returns>
        public static Message Query(SwapContractQuery queryInfo)
        {
            Message message = Packet.CreateRequestMessage(SwapContractRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(queryInfo.ContractID))
            {
                row.SetString(SwapContractQueryTag.CONTRACT_ID, queryInfo.ContractID);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 修改换市合约信息，有几条修改信息SwapContractEdit即修改几条合约信息
        /// </summary>
        /// <param name="editInfos">修改信息条件</param>
        /// <returns>修改请求包</returns>
        public static Message Edit(List<SwapContractEdit> editInfos)
        {
            Message message = Packet.CreateRequestMessage(SwapContractRequestType.EDIT, RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (SwapContractEdit editInfo in editInfos)
            {
                DataRow row = message.NewRow();
                row.SetString(SwapContractEditTag.CONTRACT_ID, editInfo.ContractID);
                row.SetLong(SwapContractEditTag.CONTRACT_PRICE, editInfo.Price);
            }

            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 查询合约报价
        /// </summary>
        /// <param name="queryInfo"> 查询条件</param>
        /// <returns>查询请求包</returns>
        public static Message QueryContractPrice(SwapContractPriceQuery queryInfo)
        {
            Message message = Packet.CreateRequestMessage(SwapContractRequestType.QUERY_CONTRACT_PRICE, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(queryInfo.ContractID))
            {
                row.SetString(SwapContractPriceTag.CONTRACT_ID, queryInfo.ContractID);
            }
            if (!string.IsNullOrEmpty(queryInfo.ContractName))
            {
                row.SetString(SwapContractPriceTag.CONTRACT_NAME, queryInfo.ContractName);
            }
            if (queryInfo.StartDay != null)
            {
                row.SetDate(SwapContractPriceTag.START_OPEN_DAY, queryInfo.StartDay.Value);
            }
            if (queryInfo.EndDay != null)
            {
                row.SetDate(SwapContractPriceTag.END_OPEN_DAY, queryInfo.EndDay.Value);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// 查询类价格
        /// </summary>
        /// <param name="queryInfo"> 查询条件</param>
        /// <returns>查询请求包</returns>
        public static Message QueryTypePrice(TypePriceQuery queryInfo)
        {
            Message message = Packet.CreateRequestMessage(SwapContractRequestType.QUERY_TYPE_PRICE, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();
            if (!string.IsNullOrEmpty(queryInfo.ContractID))
            {
                row.SetString(TypePriceQueryTag.CONTRACT_ID, queryInfo.ContractID);
            }
            row.SetLong(TypePriceQueryTag.PRICE_TYPE_ID, queryInfo.PriceType);
            logger.Debug(message.ToString());
            return message;
        }

    }

    /// <summary>
    /// 合约报价查询响应
    /// </summary>
    public class SwapContractPriceResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(SwapContractPriceResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<SwapContractPriceInfo> result = null;
            if (error == 0)
            {
                result = new List<SwapContractPriceInfo>();
                SwapContractPriceInfo cpr;
                foreach (DataRow row in message)
                {
                    cpr = new SwapContractPriceInfo();
                    cpr.ContractID = row.GetString(SwapContractPriceResponseTag.CONTRACT_ID);
                    cpr.ContractName = row.GetString(SwapContractPriceResponseTag.CONTRACT_NAME);
                    cpr.DaysCount = row.GetInt(SwapContractPriceResponseTag.CO_COUNT);
                    cpr.ContractType = row.GetString(SwapContractPriceResponseTag.CONTRACT_TYPE);
                    cpr.SwapDays = null;
                    DataGroup group = row.GetGroup(SwapContractPriceResponseTag.CO_GROUP);
                    if (group != null)
                    {
                        cpr.SwapDays = new List<SwapDay>();
                        foreach (DataRow subRow in group)
                        {
                            SwapDay sd = new SwapDay();
                            sd.OpenDay = subRow.GetDate(SwapContractPriceResponseTag.OPENDAY);
                            sd.Price = subRow.GetLong(SwapContractPriceResponseTag.PRICE);
                            cpr.SwapDays.Add(sd);
                        }
                    }
                    result.Add(cpr);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 换市合约信息查询响应
    /// </summary>
    public class SwapContractQueryResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(SwapContractQueryResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            List<SwapContractInfo> result = null;
            if (error == 0)
            {
                result = new List<SwapContractInfo>();
                SwapContractInfo sci;
                foreach (DataRow row in message)
                {
                    sci = new SwapContractInfo();
                    sci.ContractID = row.GetString(SwapContractQueryResponseTag.CONTRACT_ID);
                    sci.ContractName = row.GetString(SwapContractQueryResponseTag.CONTRACT_NAME);
                    sci.ContractType = row.GetString(SwapContractQueryResponseTag.CONTRACT_TYPE);
                    sci.Status = row.GetBool(SwapContractQueryResponseTag.STATUS);
                    sci.Price = row.GetLong(SwapContractQueryResponseTag.PRICE);
                    result.Add(sci);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// 换市合约信息修改响应
    /// </summary>
    public class SwapContractEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(SwapContractEditResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error != 0)
            {
                logger.Error("error: {0}", error);
            }
            return error;
        }
    }

    /// <summary>
    /// 查询类价格响应
    /// </summary>
    public class TypePriceResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(TypePriceResponse));

        public Object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            TypePriceInfo result = null;
            if (error != 0)
            {
                logger.Error("error: {0}", error);
            }
            else
            {
                result = new TypePriceInfo();
                foreach (DataRow row in message)
                {
                    result.Price = row.GetLong(TypePriceResponseTag.PRICE);
                }
            }
            return result;
        }
    }
}
