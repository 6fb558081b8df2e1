using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    /// <summary>
    /// Receipt data shared by the detail converters. Every value is nullable, and the converters
    /// set a field to null when the reply omits it.
    /// </summary>
    public class FinacingCredentails
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string MemberId { set; get; }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { set; get; }

        /// <summary>
        /// 仓单编号
        /// </summary>
        public string CredentailsNo { set; get; }

        /// <summary>
        /// 仓单数量为：吨
        /// </summary>
        public double? Weight { set; get; }

        /// <summary>
        /// 仓单有效期时间
        /// </summary>
        public DateTime? ExperidTime { set; get; }

        /// <summary>
        /// 仓单数量
        /// </summary>
        public long? Quantity { set; get; }
        
        /// <summary>
        /// 交易市场编码：001
        /// </summary>
        public string MarketID { set; get; }

        /// <summary>
        /// 品种编码：001001
        /// </summary>
        public string GoodsID { set; get; }

        /// <summary>
        /// 录入人
        /// </summary>
        public long? Operator { set; get; }

        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? OperatorTime { set; get; }

        /// <summary>
        /// 仓单ID
        /// </summary>
        public long? CredentailId { set; get; }

        /// <summary>
        /// 仓单图片
        /// </summary>
        public List<CredentailsPics> Pics { set; get; }

        /// <summary>
        /// 备忘录
        /// </summary>
        public List<CredentailsMemo> Memos { set; get; }
    }

    /// <summary>
    /// One picture of a receipt. PicBytes is held as a string, exactly as read from the reply with
    /// GetString, and each picture carries its receipt's ID and number.
    /// </summary>
    public class CredentailsPics
    {
       /// <summary>
        /// 仓单ID
        /// </summary>
        public long? CredentailsId { set; get; }
        /// <summary>
        /// 仓单编号
        /// </summary>
        public string CredentailsNo { set; get; }
        /// <summary>
        /// 图片字节流
        /// </summary>
        public string PicBytes { set; get; }
        /// <summary>
        /// 图片名称
        /// </summary>
        public string PicName { set; get; }
    }
}
