using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Trade.Strategy
{
    /// <summary>
    /// 交易策略
    /// </summary>
    public class TradingStrategy
    {
        /// <summary>
        /// 权限类型 权限编号
        /// </summary>
        public const string PERMISSION = "1";

        /// <summary>
        /// 保证金类型 保证金编号
        /// </summary>
        public const string DEPOSIT = "2";

        /// <summary>
        /// 费用类
        /// </summary>
        public const string FEE = "3";

        /// <summary>
        /// 交易策略编号
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 交易策略名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Null until the first AddItem call; callers of Items must allow for null.
        /// </summary>
        private Dictionary<string, long> items;

        public Dictionary<string, long> Items
        {
            get { return items; }
        }
        
        /// <summary>
        /// 费用策略类
        /// </summary>
        public FeeStrategy FeeStrategy { get; set; }
        
        /// <summary>
        /// 权限策略类
        /// </summary>
        public PermissionStrategy PermissionStrategy { get; set; }

        /// <summary>
        /// 保证金策略类
        /// </summary>
        public DepositStrategy DepositStrategy { get; set; }

        /// <summary>
        /// 向交易管理策略添加关联编号
        /// </summary>
        /// <param name="type"></param>
        /// <param name="refID"></param>
        public void AddItem(string type, long refID)
        {
            // Duplicate types throw, because Dictionary.Add is used.
            if (items == null)
                items = new Dictionary<string, long>();
            items.Add(type, refID);
        }
    }
}
