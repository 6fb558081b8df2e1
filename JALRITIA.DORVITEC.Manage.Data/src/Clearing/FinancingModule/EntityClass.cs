/*
 * Plain data holders for the financing and margin screens, nested inside EntityClass, which has no
 * members of its own. The types carry no logic, only auto-properties, so every value is whatever
 * the caller or a converter assigns. The Import variants inherit a base entity and add only an
 * Int32 Index, so they can be passed wherever the base type is expected. The merge, detail, record
 * and history types flatten ticket and registration fields into one row, using Ticket and User
 * prefixes to tell the two sides apart.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinancingModule
{
    /// <summary>
    /// Module Name      :  客户端程序 >  清算交收 > 融资融券
    /// Module Code      :  JALRITIA.DORVITEC.Manage.Data
    /// Cording Date     :  2013-08-08
    /// </summary>
    #region 融资融券
    public class EntityClass
    {
        /// <summary>
        /// 融资融券票据头表
        /// </summary>
        public class TicketInfo
        {
            /// <summary>
            /// Int64 is not nullable, so an instance that was never filled reads 0 here rather than
            /// null. TicketUserInfo and the merged row types have a TicketId property of the same
            /// name and type.
            /// </summary>
            public Int64 TicketId { get; set; }

            public String TicketNumber { get; set; }

            public String MemberId { get; set; }

            /// <summary>
            /// Amount, FinancingAmount and MinAmount are non-nullable Int64, so "not supplied" and
            /// zero cannot be told apart. Both read as 0 on a new instance.
            /// </summary>
            public Int64 Amount { get; set; }

            /// <summary>
            /// Time and the other DateTime? properties default to null, so a missing date stays
            /// distinguishable from any real date.
            /// </summary>
            public DateTime? Time { get; set; }

            public String Drawer { get; set; }

            public String DrawerName { get; set; }

            public String DrawerAccount { get; set; }

            public String DrawerBankName { get; set; }

            public String DrawerBankCode { get; set; }

            public String DrawerBankAddress { get; set; }

            public DateTime? ExpiredTime { get; set; }

            public String AgreementCode { get; set; }

            public String PayeeName { get; set; }

            public String PayeeAccount { get; set; }

            public String PayeeBankName { get; set; }

            public String Recorder { get; set; }

            public String Checker { get; set; }

            public Int64 FinancingAmount { get; set; }

            public Int64 MinAmount { get; set; }

            public String Endorsement { get; set; }

            public String Remark { get; set; }

            public String Status { get; set; }

            public String StatusTicket { get; set; }

            /// <summary>
            /// Neither list is initialized, so both are null on a new TicketInfo until assigned.
            /// Check for null before iterating or adding to SlaveInfos or TicketUsers.
            /// </summary>
            public List<SlaveInfo> SlaveInfos { get; set; }
            public List<TicketUserInfo> TicketUsers { get; set; }

            /// <summary>
            /// Operator and CancelOperator are nullable Int64, unlike the string MemberId and
            /// Drawer fields, so an unset operator reads null rather than 0.
            /// </summary>
            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public Int64? CancelOperator { get; set; }

            public DateTime? CancelTime { get; set; }

            public String AuditOpinion { get; set; }

            public DateTime? AuditTime { get; set; }

            public DateTime? RegisterTime { get; set; }
        }
        /// <summary>
        /// A file reference made of a name plus two path strings. It is reused as the element type
        /// of TicketInfo.SlaveInfos and VoucherDetailInfo.SlaveInfos.
        /// </summary>
        public class SlaveInfo
        {
            public String FileName { get; set; }
            public String FilePath { get; set; }
            public String OriginFilePath { get; set; }
        }
        /// <summary>
        /// 融资融券票据登记入账表
        /// </summary>
        public class TicketUserInfo
        {
            /// <summary>
            /// ID is this row's own key, separate from TicketId. Several TicketUserInfo rows can
            /// carry the same TicketId and each gets its own ID.
            /// </summary>
            public Int64 ID { get; set; }

            public Int64 TicketId { get; set; }

            public String UserMemberId { get; set; }

            /// <summary>
            /// Amount here is the registered amount for one UserMemberId. It is independent of
            /// TicketInfo.Amount, and nothing in this type ties the two together.
            /// </summary>
            public Int64 Amount { get; set; }

            public String State { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public DateTime? CreateTime { get; set; }

            public DateTime? CancelTime { get; set; }
        }

        /// <summary>
        /// 融资融券票据批量导入实体
        /// </summary>
        public class TicketImportInfo : TicketInfo
        {
            /// <summary>
            /// Index is the only added member and defaults to 0 when not set. Everything else comes
            /// from TicketInfo, including the two uninitialized lists.
            /// </summary>
            public Int32 Index { get; set; }
        }

        /// <summary>
        /// 融资融券票据登记入账批量导入实体
        /// </summary>
        public class TicketUserImportInfo : TicketUserInfo
        {
            public Int32 Index { get; set; }
        }

        /// <summary>
        /// 融资融券票据附件批量导入实体
        /// </summary>
        public class SlaveImportInfo : SlaveInfo
        {
            public Int32 Index { get; set; }
        }

        /// <summary>
        /// 票据登记入账明细实体
        /// </summary>
        public class TicketUserMergeInfo
        {
            /// <summary>
            /// Ticket-prefixed properties mirror TicketInfo fields and User-prefixed ones mirror
            /// TicketUserInfo fields. One instance therefore describes one registration together
            /// with its ticket. ID sits alongside both and is not prefixed.
            /// </summary>
            public Int64 ID { get; set; }

            public String TicketMemberId { get; set; }

            public Int64 TicketId { get; set; }

            public String TicketNumber { get; set; }

            public Int64 TicketAmount { get; set; }

            public DateTime? TicketTime { get; set; }

            public DateTime? TicketExpiredTime { get; set; }

            public String TicketStatusTicket { get; set; }

            public String UserMemberId { get; set; }

            public Int64 UserAmount { get; set; }

            public DateTime? UserCreateTime { get; set; }

            public DateTime? TicketOperateTime { get; set; }

            public DateTime? TicketRegisterTime { get; set; }
        }

        /// <summary>
        /// 票据登记入账明细合计
        /// </summary>
        public class TicketUserMergeSumInfo
        {
            /// <summary>
            /// 总客户号数
            /// </summary>
            public Int64 TotalUser { get; set; }
            /// <summary>
            /// 总票据数
            /// </summary>
            public Int64 TotalTicket { get; set; }
            /// <summary>
            /// 总金额
            /// </summary>
            public Int64 TotalAmount { get; set; }
        }

        /// <summary>
        /// 单户按汇票登记明细查询总合计
        /// </summary>
        public class TicketUserSumInfo
        {
            /// <summary>
            /// One row per UserMemberId, holding totals as Int64. A member with nothing registered
            /// would read 0 for both totals, not null.
            /// </summary>
            public String UserMemberId { get; set; }

            public Int64 TotalAmount { get; set; }

            public Int64 TotalTickets { get; set; }
        }

        /// <summary>
        /// 单户按票据登记入账明细汇票
        /// </summary>
        public class TicketUserDetailInfo
        {
            public String UserMemberId { get; set; }

            public Int64 TicketId { get; set; }

            public String TicketNumber { get; set; }

            public Int64 TicketAmount { get; set; }

            public DateTime? TicketTime { get; set; }

            public DateTime? TicketExpiredTime { get; set; }

            public String TicketStatusTicket { get; set; }

            public Int64 UserAmount { get; set; }

            public DateTime? UserCreateTime { get; set; }
        }
        /// <summary>
        /// 单户按票据登记入账记录明细汇票
        /// </summary>
        public class TicketUserRecordInfo
        {
            /// <summary>
            /// Adds UserState and UserCancelTime to the merged shape, so a cancelled registration
            /// can be shown with its cancel time. UserCancelTime stays null otherwise.
            /// </summary>
            public String UserMemberId { get; set; }

            public Int64 UserAmount { get; set; }

            public DateTime? UserCreateTime { get; set; }

            public String UserState { get; set; }

            public DateTime? UserCancelTime { get; set; }

            public String TicketMemberId { get; set; }

            public Int64 TicketId { get; set; }

            public String TicketNumber { get; set; }

            public Int64 TicketAmount { get; set; }

            public DateTime? TicketOperateTime { get; set; }

            public DateTime? TicketTime { get; set; }

            public DateTime? TicketExpiredTime { get; set; }

            public String TicketStatusTicket { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public DateTime? TicketRegisterTime { get; set; }
        }

        /// <summary>
        /// 按融资融券汇票登记历史明细
        /// </summary>
        public class TicketUserHistoryInfo
        {
            /// <summary>
            /// Creation and cancellation each carry their own nullable operator and time, so one
            /// row can record both events of a registration.
            /// </summary>
            public String UserMemberId { get; set; }

            public Int64 UserAmount { get; set; }

            public Int64? UserCreateOperator { get; set; }

            public DateTime? UserCreateTime { get; set; }

            public Int64? UserCancelOperator { get; set; }

            public DateTime? UserCancelTime { get; set; }

            public String TicketNumber { get; set; }

            public String TicketStatusTicket { get; set; }

            public String TicketMemberId { get; set; }

            public Int64 TicketAmount { get; set; }

            public DateTime? TicketTime { get; set; }

            public DateTime? TicketExpiredTime { get; set; }

            public String Remark { get; set; }
        }
        #region 仓单
        /// <summary>
        /// 融资融券仓单头表
        /// </summary>
        public class VoucherInfo
        {
            /// <summary>
            /// ID is an Int64 key. CredentialNumber is kept as a string beside it, so the two are
            /// separate values.
            /// </summary>
            public Int64 ID { get; set; }

            public String MemberId { get; set; }

            public String CredentialNumber { get; set; }

            public String ExchangeId { get; set; }

            public String GoodsId { get; set; }

            /// <summary>
            /// Weight is a Double while Qtt is an Int64, so weight can be fractional but the
            /// quantity cannot. Sums of Double weights may show rounding error.
            /// </summary>
            public Double Weight { get; set; }

            public Int64 Qtt { get; set; }

            public DateTime? ExpiredTime { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public String AuditOpinion { get; set; }

            public DateTime? AuditTime { get; set; }

            public String Status { get; set; }
        }

        /// <summary>
        /// 融资融券仓单明细表
        /// </summary>
        public class VoucherMemoInfo
        {
            public Int64 MemoId { get; set; }

            public String WareHouseName { get; set; }

            public String Position { get; set; }

            public String VNumber { get; set; }

            /// <summary>
            /// Double, like VoucherInfo.Weight. Nothing in the type relates the memo weights to the
            /// header weight.
            /// </summary>
            public Double Weight { get; set; }

            public String Remark { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }
        }

        /// <summary>
        /// 融资融券仓单明细信息
        /// </summary>
        public class VoucherDetailInfo : VoucherInfo
        {
            /// <summary>
            /// 附件信息
            /// </summary>
            public List<SlaveInfo> SlaveInfos { get; set; }

            /// <summary>
            /// 库内信息
            /// </summary>
            public List<VoucherMemoInfo> MemoInfos { get; set; }
        }

        /// <summary>
        /// 融资融券仓单库内批量导入实体
        /// </summary>
        public class VoucherMemoImportInfo : VoucherMemoInfo
        {
            /// <summary>
            /// Index is the only addition over VoucherMemoInfo.
            /// </summary>
            public Int32 Index { get; set; }
        }

        /// <summary>
        /// 融资融券仓单明细批量导入实体
        /// </summary>
        public class VoucherDetailImportInfo : VoucherDetailInfo
        {
            /// <summary>
            /// This type inherits through VoucherDetailInfo, so it carries the VoucherInfo header,
            /// both uninitialized lists (SlaveInfos and MemoInfos) and this Index.
            /// </summary>
            public Int32 Index { get; set; }
        }
        #endregion

        #region 融资
        /// <summary>
        /// 融资单
        /// </summary>
        public class FinancingInfo
        {
            /// <summary>
            /// FinancingDate and CancelDate are strings, while OperateTime, CancelTime and
            /// CheckTime are DateTime?, so date formats for the first two are not fixed by this
            /// type.
            /// </summary>
            public Int64 FinancingID { get; set; }

            public String MemberId { get; set; }

            public String CurId { get; set; }

            public Int64 Amount { get; set; }

            public String FinancingType { get; set; }

            public String FinancingDate { get; set; }

            public String CancelDate { get; set; }

            public String FinancingStatus { get; set; }

            public String Remark { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public Int64? CancelOperator { get; set; }

            public DateTime? CancelTime { get; set; }

            public String CheckOpinion { get; set; }

            public DateTime? CheckTime { get; set; }

            public String MemberName { get; set; }

            /// <summary>
            /// GrantMemberId is held separately from MemberId, so a financing row names two
            /// members.
            /// </summary>
            public String GrantMemberId { get; set; }
        }

        /// <summary>
        /// 融资余量统计
        /// </summary>
        public class FinancingAmountSumInfo
        {
            /// <summary>
            /// Rate is nullable here but a plain Int64 in FinancingAllotInfo, so copying between
            /// them needs a choice for the null case.
            /// </summary>
            public String GrantMemberId { get; set; }

            public String FinancingType { get; set; }

            public Int64 TotalValue { get; set; }

            public Int64 FinancingAmount { get; set; }

            public Int64 FinancingAmountTotal { get; set; }

            public Int64? Rate { get; set; }
        }

        /// <summary>
        /// One row pairing a registration with a financing entry. FinancingID is nullable here but
        /// non-nullable in FinancingInfo, so a registration row can exist with no financing id.
        /// </summary>
        public class TicketUserFinancingInfo
        {
            public Int64 TicketUserId { get; set; }

            public String TicketNumber { get; set; }

            public String GrantMemberId { get; set; }

            public Int64 TicketAmount { get; set; }

            public String UserMemberId { get; set; }

            public Int64 UserAmount { get; set; }

            public String TicketUserState { get; set; }

            /// <summary>
            /// Null means this row has no financing id, as opposed to a real id of 0.
            /// </summary>
            public Int64? FinancingID { get; set; }

            public String CurId { get; set; }

            public Int64 Amount { get; set; }

            public String FinancingDate { get; set; }

            public String CancelDate { get; set; }

            public String FinancingStatus { get; set; }

            public String Remark { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public Int64? CancelOperator { get; set; }

            public DateTime? CancelTime { get; set; }

            public String CheckOpinion { get; set; }

            public DateTime? CheckTime { get; set; }
        }

        /// <summary>
        /// Rate, FundAvlb and FundAllot are all non-nullable Int64 and read 0 when not assigned.
        /// </summary>
        public class FinancingAllotInfo
        {
            public String MemberId { get; set; }

            public Int64 Rate { get; set; }

            public Int64 FundAvlb { get; set; }

            public Int64 FundAllot { get; set; }

            public String FinancingType { get; set; }
        }

        /// <summary>
        /// A record with AllotId as its key. It adds member names and status to the allot fields,
        /// and Rate becomes nullable.
        /// </summary>
        public class FinancingAllotRecordInfo
        {
            public Int64 AllotId { get; set; }

            public String MemberId { get; set; }

            public String MemberName { get; set; }

            public String MemberUnitName { get; set; }

            public String CurId { get; set; }

            public String FinancingType { get; set; }

            public Int64? Rate { get; set; }

            /// <summary>
            /// AllotAmountAvlb and AllotAmount are separate Int64 values. No relation between them
            /// is enforced here.
            /// </summary>
            public Int64 AllotAmountAvlb { get; set; }

            public Int64 AllotAmount { get; set; }

            public Int64? Operator { get; set; }

            public DateTime? OperateTime { get; set; }

            public String FinancingAllotStatus { get; set; }

            public String Remark { get; set; }
        }

        #endregion
    }
    #endregion
}
