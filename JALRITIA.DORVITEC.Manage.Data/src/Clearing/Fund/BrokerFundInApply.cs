/*
 * Builds the request for message type 537. Request.Create takes a new request message tagged with
 * the active market, fills one row with the member, application type, amount, currency, remark and
 * style, logs it at debug level and returns it unsent to the caller.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    public class BrokerFundInApply
    {
        public const string MESSAGE_TYPE = "537";

        public static class Request
        {
            //交易级别是会员级别，级别号为在结算系统中的会员ID
            const string MEMBER_ID = "2";
            const string BANK_ID = "3"; //出入金银行
            const string TYPE = "4";    //申请类型 S.提交/R.复核/C.撤销
            const string FUND = "5";    //出入金金额
            const string CUR_ID = "6";  //币种
            const string REMARK = "7";  //备注
            const string STYLE = "9";   //出入金方式

            public static Message Create(string memberId,  string type, long fund,
            string curId, string remark,string style)
            {
                Message msg = Packet.CreateRequestMessage(MESSAGE_TYPE,RuntimeValues.ActiveMarketId);
                DataRow row1 = msg.NewRow();
                // Each setter returns the same row, so the fields can be chained; the amount goes
                // in as a long under tag 5 and the rest as strings.
                row1.SetString(MEMBER_ID, memberId)
                .SetString(TYPE, type)
                .SetLong(FUND, fund)
                .SetString(CUR_ID, curId)
                .SetString(REMARK, remark)
                .SetString(STYLE, style);
                logger.Debug(msg.ToString());
                return msg;
            }

            /// <summary>
            /// Static initialisation runs before Create can use this field, so declaring it after
            /// the method is fine.
            /// </summary>
            private static Logger logger = LoggerManager.GetLogger(typeof(BrokerFundInApply.Request));
        }



    }
}
