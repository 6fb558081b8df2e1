using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew {
    /// <summary>
    /// 融资票据
    /// </summary>
    public class FinacingTicket {

        /// <summary>
        /// 会员ID
        /// </summary>
        public string MemberId {
            get;
            set;
        }

        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName {
            get;
            set;
        }

        /// <summary>
        /// 票据号
        /// </summary>
        public string TicketNo {
            get;
            set;
        }
        /// <summary>
        /// 票据金额
        /// </summary>
        public long? Fund {
            // Fund is nullable here, but the converters always assign it through GetLong and never
            // leave it null.
            get;
            set;
        }

        /// <summary>
        /// 出票日期
        /// </summary>
        public DateTime? Draft_Time {
            get;
            set;
        }

        /// <summary>
        /// 汇票申请人账号
        /// </summary>
        public string Drawer {
            get;
            set;
        }

        /// <summary>
        /// 汇票申请人户名
        /// </summary>
        public string DrawerName {
            get;
            set;
        }

        /// <summary>
        /// 汇票申请人身份证号码
        /// </summary>
        public string DrawerID {
            get;
            set;
        }

        /// <summary>
        /// 承兑人户名
        /// </summary>
        public string DraweeName {
            get;
            set;
        }

        /// <summary>
        /// 承兑人开户行行号
        /// </summary>
        public string DraweeBankID {
            get;
            set;
        }

        /// <summary>
        /// 承兑人开户行地址
        /// </summary>
        public string DraweeBankAddress {
            get;
            set;
        }

        /// <summary>
        /// 票据到期日
        /// </summary>
        public DateTime? ExperidTime {
            get;
            set;
        }

        /// <summary>
        /// 合同号
        /// </summary>
        public string AgreementID {
            get;
            set;
        }

        /// <summary>
        /// 收款人户名
        /// </summary>
        public string PayeeName {
            get;
            set;
        }

        /// <summary>
        /// 收款人账号
        /// </summary>
        public string PayeeID {
            get;
            set;
        }

        /// <summary>
        /// 收款人开户行行名
        /// </summary>
        public string PayeeBankName {
            get;
            set;
        }

        /// <summary>
        /// 录入员
        /// </summary>
        public string Recorder {
            get;
            set;
        }

        /// <summary>
        /// 下单员
        /// </summary>
        public string Checker {
            get;
            set;
        }

        /// <summary>
        /// 质押金额
        /// </summary>
        public long? PledgeFund {
            get;
            set;
        }

        /// <summary>
        /// 最低融资金额
        /// </summary>
        public long? MinMunFund {
            get;
            set;
        }

        /// <summary>
        /// 融资背书次数
        /// </summary>
        public string Endorsement {
            get;
            set;
        }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remark {
            get;
            set;
        }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public long? Operator {
            get;
            set;
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? OperatorTime {
            get;
            set;
        }

        /// <summary>
        /// 撤单人
        /// </summary>
        public long? CancleOperator {
            get;
            set;
        }

        /// <summary>
        /// 撤单时间
        /// </summary>
        public DateTime? CancleOperatorTime {
            get;
            set;
        }

        /// <summary>
        /// 录入编号
        /// </summary>
        public long? BillId {
            // BillId is the key that each TicketPics row copies from its parent bill.
            get;
            set;
        }

        /// <summary>
        /// 票据图片
        /// </summary>
        public List<TicketPics> Pics {
            // The converters always set this to a list, which is empty when the reply carries no
            // images.
            get;
            set;
        }
    }

    /// <summary>
    /// 票据图片
    /// </summary>
    public class TicketPics {


        /// <summary>
        /// 录入编号
        /// </summary>
        public long? BillId {
            // BillId and TicketNo are copied from the owning bill when the image is parsed.
            get;
            set;
        }

        /// <summary>
        /// 票据号
        /// </summary>
        public string TicketNo {
            get;
            set;
        }

        /// <summary>
        /// 票据图片
        /// </summary>
        public string PicBytes {
            // The image is held as the string read from the reply, not as raw bytes.
            get;
            set;
        }

        /// <summary>
        /// 图片名称
        /// </summary>
        public string PicName {
            get;
            set;
        }


    }

    /// <summary>
    /// 融资票据记录
    /// </summary>
    public class TicketRecord : FinacingTicket {

        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperateType {
            get;
            set;
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        public string CheckStatus {
            get;
            set;
        }

        /// <summary>
        /// 审核意见
        /// </summary>
        public string CheckOpinion {
            get;
            set;
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? CheckTime {
            get;
            set;
        }
    }
}
