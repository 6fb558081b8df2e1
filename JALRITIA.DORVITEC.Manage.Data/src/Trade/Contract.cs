/*
 * Plain data holders for a trading contract and its numbered change records. Scalar settings are
 * nullable so that a field absent from a response stays null instead of defaulting to zero or
 * false. Deposit and delivery-time changes are collected through the Add methods, which create
 * their lists on first use; the read-only properties expose those same lists, and Change orders
 * entries by sequence number alone.
 */
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade
{
    public class Contract
    {
        /// <summary>
        /// Null until AddDepositChange is first called; nothing else assigns it.
        /// </summary>
        private List<Change> depositChange;
        /// <summary>
        /// Null until AddDeliveryTimeChange is first called.
        /// </summary>
        private List<Change> deliveryTimeChange;
            
        #region 基本信息
        // 交易所ID
        public string ExchangeID { get; set; }
        // 合约ID
        public string ContractID { get; set; }
        // 合约名称
        public string ContractName { get; set; }
        // 合约类型
        public string ContractType { get; set; }
        // 商品ID
        public string GoodsID { get; set; }
        // 成立日
        public string BeginDay { get; set; }
        // 终止日
        public string EndDay { get; set; }
        // 交割日
        public string DeliveryDay { get; set; }
        // 交易时间id
        public long? TradingHourID { get; set; }
        // 合约交易权限标志
        public long? TradingPrivilegeID { get; set; }
        // 合约税率
        public float? TaxRate { get; set; }
        // 币种
        public string CurID { get; set; }
        // 合约状态定义
        public string State { get; set; }

        #endregion


        #region 价格信息
        // 合约起始价格
        public long? InitPrice { get; set; }
        // 最小价差
        public long? MinDiffPrice { get; set; }
        // 结算价格类型
        public long? BalancePriceType { get; set; }
        // 结算类型
        public string BalanceType { get; set; }
        // 交易清算价格类型
        public long? ClearingPriceType { get; set; }
        // 交割结算价格类型
        public long? DeliveryBalanceType { get; set; }
        #endregion


        #region 涨停板设置
        // 合约首涨幅数
        public long? FirstUp { get; set; }
        // 合约首跌幅数
        public long? FirstDown { get; set; }
        // 合约首涨幅标志
        public bool? FirstRatio { get; set; }
        // 合约正常涨幅
        public long? Up { get; set; }
        // 合约正常跌幅
        public long? Down { get; set; }
        // 合约正常涨跌幅类型
        public bool? Ratio { get; set; }
        // 合约结算涨幅
        public long? LastUp { get; set; }
        // 合约结算跌幅
        public long? LastDown { get; set; }
        // 合约结算涨跌幅标志
        public bool? LastRatio { get; set; }
        // 合约涨跌幅基准价定义
        public string UpdownBase { get; set; }
        #endregion


        #region 熔断参数设置
        // 合约首次熔断参数
        public long? FirstFuse { get; set; }
        // 合约第二次熔断参数
        public long? Fuse { get; set; }
        // 合约第三次熔断参数
        public long? LastFuse { get; set; }
        #endregion


        #region 交易单位信息
        // 合约带单位最大值
        public long? MaxQtt { get; set; }
        // 合约带单位最小值
        public long? MinQtt { get; set; }
        // 每手数量
        public long? EachUnit { get; set; }
        // 上报单位
        public string Unit { get; set; }
        // 价格单位
        public string PriceUnit { get; set; }
        // 报价类型
        public string PriceType { get; set; }
        // 计量单价
        public string PriceToEach { get; set; }
        // 持仓限额
        public long? PositionLimit { get; set; }
        // 最小交割手数
        public long? MinDeliveryQtt { get; set; }
        // 交割类型
        public string DeliveryType { get; set; }
        // 交割地址
        public string Address { get; set; }
        #endregion


        #region 保证金变更、交割时间变更信息
        // 保证金变更
        public List<Change> DepositChange
        {
            // Hands back the internal list itself, or null if no change was ever added, never an
            // empty list; edits made through the returned list change this contract.
            get
            {
                if(depositChange == null)
                {
                    return null;
                }
                else
                {
                    return depositChange;
                }
            }
        }
        // 交割时间变更
        public List<Change> DeliveryTimeChange 
        { 
            // Same rule as DepositChange: null before the first AddDeliveryTimeChange, otherwise
            // the live list.
            get
            {
                if (deliveryTimeChange == null)
                {
                    return null;
                }
                else
                {
                    return deliveryTimeChange;
                }
            }
        }

        /// <summary>
        /// Appends in call order with no sorting and no check for a repeated seq; calling Sort on
        /// the list orders it by Seq through Change.CompareTo.
        /// </summary>
        public void AddDepositChange(int seq, DateTime changeTime)
        {
            if (depositChange == null)
            {
                depositChange = new List<Change>();
            }

            depositChange.Add(new Change(seq, changeTime));
        }

        /// <summary>
        /// Mirrors AddDepositChange for the delivery-time list.
        /// </summary>
        public void AddDeliveryTimeChange(int seq, DateTime changeTime)
        {
            if (deliveryTimeChange == null)
            {
                deliveryTimeChange = new List<Change>();
            }

            deliveryTimeChange.Add(new Change(seq, changeTime));
        }

        #endregion
    }


    /// <summary>
    /// One numbered change point; ordering looks at Seq only, so two entries with the same Seq but
    /// different times compare as equal.
    /// </summary>
    public class Change : IComparable<Change>
    {
        #region 公共属性

        public int Seq { get; set; }
        public DateTime ChangeTime { get; set; }

        #endregion
        
        #region 构造函数

        public Change(int seq, DateTime changeTime)
        {
            Seq = seq;
            ChangeTime = changeTime;
        }

        #endregion


        #region IComparable<Change> 成员

        public int CompareTo(Change other)
        {
            // Negative when this entry sorts first: Seq 3 against 5 gives -2, so 3 comes before 5
            // in an ascending Sort.
            return Seq - other.Seq;
        }

        #endregion
    }
}
