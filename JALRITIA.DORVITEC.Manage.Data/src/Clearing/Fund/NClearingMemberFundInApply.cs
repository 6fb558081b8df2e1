/*
 * Builds the request for message type 543 in the same way as the broker fund-in request, but with
 * no style field. Request.Create adds one row to a request message tagged with the active market,
 * fills member, application type, amount, currency and remark, logs it and returns it unsent.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class NClearingMemberFundInApply
    {
        public const string MESSAGE_TYPE = "543";

        public static class Request
        {
            //交易级别是会员级别，级别号为在结算系统中的会员ID
            const string MEMBER_ID = "2";
            const string BANK_ID = "3"; //出入金银行
            const string TYPE = "4";    //申请类型 S.提交/R.复核/C.撤销
            const string FUND = "5";    //出入金金额
            const string CUR_ID = "6";  //币种
            const string REMARK = "7";  //备注
            
            public static Message Create(string memberId, string type, long fund,
            string curId, string remark)
            {
                Message msg = Packet.CreateRequestMessage(MESSAGE_TYPE,RuntimeValues.ActiveMarketId);
                DataRow row = msg.NewRow();
                row.SetString(MEMBER_ID, memberId)
                .SetString(TYPE, type)
                .SetLong(FUND, fund)
                .SetString(CUR_ID, curId)
                .SetString(REMARK, remark);
                logger.Debug(msg.ToString());
                return msg;
            }
        }

        /// <summary>
        /// This field is declared on the outer class but named after Request; the nested class can
        /// reach it because nested types may use their enclosing type's private members.
        /// </summary>
        private static Logger logger = LoggerManager.GetLogger(typeof(NClearingMemberFundInApply.Request));

    }
}
