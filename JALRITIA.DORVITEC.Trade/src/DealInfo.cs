using System;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 成交信息
    /// </summary>
    public class DealInfo
    {
        /// <summary>
        /// 成交编号
        /// </summary>
        public String DealId { get; private set; }

        /// <summary>
        /// 交易所代码
        /// </summary>
        public String ExchangeId { get; private set; }

        /// <summary>
        /// 合约代码
        /// </summary>
        public String ContractId { get; private set; }

        /// <summary>
        /// 交易账号
        /// </summary>
        public String ClientId { get; private set; }

        /// <summary>
        /// 清算账号
        /// </summary>
        public String ClearingClientId { get; private set; }

        /// <summary>
        /// 买卖标志
        /// </summary>
        public Boolean BuyDirection { get; private set; }

        /// <summary>
        /// 开平标志 
        /// </summary>
        public OffsetFlag OffsetFlag { get; private set; }

        /// <summary>
        /// 成交类型
        /// </summary>
        public OrderType DealType { get; private set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateType OperateType { get; private set; }

        /// <summary>
        /// 成交价格
        /// </summary>
        public long DealPrice { get; private set; }

        /// <summary>
        /// 成交数量
        /// </summary>
        public long DealQtt { get; private set; }

        /// <summary>
        /// 保证金
        /// </summary>
        public long Deposit { get; private set; }

        /// <summary>
        /// 货款
        /// </summary>
        public long Receipt { get; private set; }

        /// <summary>
        /// 手续费
        /// </summary>
        public long Poundage { get; private set; }

        /// <summary>
        /// 开仓费用
        /// </summary>
        public long OpenCost { get; private set; }

        /// <summary>
        /// 平仓盈亏
        /// </summary>
        public long Balance { get; private set; }

        /// <summary>
        /// 点差值
        /// </summary>
        public long Spread { get; private set; }

        /// <summary>
        /// 明细流水号
        /// </summary>
        public String DetailSeq { get; private set; }

        /// <summary>
        /// 成交时间
        /// </summary>
        public DateTime DealTime { get; private set; }

        /// <summary>
        /// 委托单号
        /// </summary>
        public String OrderId { get; private set; }

        /// <summary>
        /// 对手委托单号
        /// </summary>
        public String OppOrderId { get; private set; }

        /// <summary>
        /// 成交美元汇率
        /// </summary>
        public Double ExchangeRate { get; private set; }

        /// <summary>
        /// The parameters follow the field order of the deal-list reply, which is how DealList_60
        /// passes them.
        /// </summary>
        internal DealInfo(
            String dealId,      //成交编号       	
            String exchangeId,  //交易所代码     	
            String contractId,  //合约代码       	
            String clientId,    //交易账号       	
            String clearingClientId,  //清算账号       	
            Boolean buyDirection,     //买卖标志       	
            OffsetFlag offsetFlag,    //开平标志       	
            OrderType dealType,      //成交类型       	
            OperateType operateType,  //操作类型       	
            Int64 dealPrice,   //成交价格       	
            Int64 dealQtt,     //成交数量       	
            Int64 deposit,     //保证金         	
            Int64 receipt,     //货款           	
            Int64 poundage,    //手续费         	
            Int64 openCost,    //开仓费用       	
            Int64 balance,     //平仓盈亏       	
            Int64 spread,      //点差值         	
            String detailSeq,  //明细流水号     	
            DateTime dealTime, //成交时间       	
            String orderId,    //委托单号       	
            String oppOrderId, //对手委托单号    	
            Double exchangeRate //成交美元汇率    	
            )
        {
            DealId = dealId;
            ExchangeId = exchangeId;
            ContractId = contractId;
            ClientId = clientId;
            ClearingClientId = clearingClientId;
            BuyDirection = buyDirection;
            OffsetFlag = offsetFlag;
            DealType = dealType;
            OperateType = operateType;
            DealPrice = dealPrice;
            DealQtt = dealQtt;
            Deposit = deposit;
            Receipt = receipt;
            Poundage = poundage;
            OpenCost = openCost;
            Balance = balance;
            Spread = spread;
            DetailSeq = detailSeq;
            DealTime = dealTime;
            OrderId = orderId;
            OppOrderId = oppOrderId;
            // Every property has a private setter, so a DealInfo does not change after it is
            // built.
            ExchangeRate = exchangeRate;
        }
    }
}
