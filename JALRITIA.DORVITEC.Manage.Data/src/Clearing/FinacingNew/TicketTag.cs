using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.FinacingNew
{
    public class TicketTag
    {
        /// <summary>
        /// Several tags share a number, for example "4" for both DRAFT_TIME and DRAFT_TIME_START,
        /// and "5" for DRAFT_TIME_END, DRAWER and TOTALPIC. Tags are scoped per message or group,
        /// so pick the one matching the message being built.
        /// </summary>
        public const string MEMBER_ID = "1";

        public const string MEMBER_NAME = "32";
        public const string TICKET_NUMBER = "2";
        public const string FUND = "3";
        public const string DRAFT_TIME = "4";

        public const string DRAFT_TIME_START = "4";
        public const string DRAFT_TIME_END = "5";

        public const string DRAWER = "5";
        public const string DRAWER_NAME = "6";
        public const string DRAWER_ID = "7";
        public const string DRAWEE_NAME = "8";
        public const string DRAWEE_BANK_ID = "9";
        public const string DRAWEE_BANK_ADDRESS = "10";
        public const string EXPIRED_TIME = "11";
        public const string AGREEMENT_ID = "12";
        public const string PAYEE_NAME = "13";
        public const string PAYEE_ID = "14";
        public const string PAYEE_BANK_NAME = "15";
        public const string RECORDER = "16";
        public const string CHECKER = "17";
        public const string PLEDGE_FUND = "18";
        public const string MINMUM_FUND = "19";
        public const string ENDORSEMENT = "20";
        public const string REMARK = "21";
        public const string OPERATOR = "22";
        public const string OPERATE_TIME = "23";
        public const string CANCEL_OPERTAOR = "24";
        public const string CANCEL_TIME = "25";
        public const string BILL_ID = "27";
        public const string BILL_ATTACHMENT = "26";

        // 操作类型 质押健 解质押 解质押成功 解质押失败 申请新增 新增审核通过 新增审核不通过
        // 申请修改 修改审核通过 修改审核不通过 申请删除 删除审核通过 删除审核不通过
        public const string OPERATE_TYPE = "28";
        // 审核状态1 （待复核）成功 失败；2 （待审核）成功 失败  （成功状态+备注： 经办人是否可以申请 修改 删除）
        public const string CHECK_STATUS = "29";
        // 复核意见
        public const string CHECK_OPINION = "30";
        // 状态时间
        public const string CHECK_TIME = "31";


        /// <summary>
        /// "30" and "31" are also CHECK_OPINION and CHECK_TIME; these cancel-time range tags apply
        /// to query messages.
        /// </summary>
        public const string CANCLE_TIME_START = "30";
        public const string CANCLE_TIME_END = "31";

        /// <summary>
        /// File tags "1" and "2" are used inside a group, where they don't clash with the row tags
        /// of the same number.
        /// </summary>
        public const string FILESBYTES = "2";
        public const string FILESNAME = "1";

        /// <summary>
        /// Paging tags: the start offset, the page size and the total count returned.
        /// </summary>
        public const string START = "100";
        public const string LIMIT = "101";
        public const string TOTALSIZE = "102";

        public const string GROUP = "1";

        public const string ERRORCODE = "1";

        public const string TOTALPIC = "5";
        public const string CUR_PIC = "6";

        /// <summary>
        /// PIC_GROUP shares "28" with OPERATE_TYPE, so the picture group is read by group and not
        /// as a row field.
        /// </summary>
        public const string PIC_GROUP = "28";
        public const string PIC_NAME = "1";
        public const string PIC_DATA = "2";
    }
}
