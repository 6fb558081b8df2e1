using System;

namespace JALRITIA.DORVITEC.Trade.Data
{
    /// <summary>
    /// 场内仓单登记（858）
    /// </summary>
    public class ReceiptRegist
    {
        public string WreceiptId { get; set; }
        public string MemberId { get; set; }
        public string GoodsId { get; set; }
        public long WarehouseId { get; set; }
        public string CardNo { get; set; }
        public string NotificationNo { get; set; }
        public long TotalQtt { get; set; }
        public double Qtt { get; set; }
        public string Goods { get; set; }
        public string Specification { get; set; }
        public string Factory { get; set; }
        public long Agio { get; set; }
        public DateTime? ValidateDate { get; set; }
        public string Remark { get; set; }
    }
}
