/*
 * Queries financing allotments for a member (message type 1236) and maps the paged reply into
 * FinacingAllotInfo records. Request.Create writes the member id, member name, page start and page
 * limit into one row. Response.Convert reads the paging values from each top-level reply row and
 * maps every row of that row's group "1" into a FinacingAllotInfo. The records come back in a
 * PageResult. FinacingAllotInfo is a plain property bag holding totals, available and used amounts
 * for the financing, ticket and voucher quotas.
 */
using System.Collections.Generic;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Fund
{
    //融资分配 model
    public class FinacingAllotInfo
    {
        /// <summary>
        /// 会员代码
        /// </summary>
        public string MemberId { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string MemberName { get; set; }
        /// <summary>
        /// 营业部名称
        /// </summary>
        public string OfficeName { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string CurId { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        public long Rate { get; set; }
        /// <summary>
        /// 融资额度总数量
        /// </summary>
        public long FinacingAmountTotal { get; set; }
        /// <summary>
        /// 融资额度总可用额度
        /// </summary>
        public long FinacingAmountTotalAva { get; set; }
        /// <summary>
        /// 融资额度总使用数量
        /// </summary>
        public long FinacingAmountTotalAlready { get; set; }
        /// <summary>
        /// 融资票据额度总数量
        /// </summary>
        public long TicketAmountTotal { get; set; }
        /// <summary>
        /// 融资票据额度总可用额度
        /// </summary>
        public long TicketAmountTotalAva { get; set; }
        /// <summary>
        /// 融资票据额度总使用数量
        /// </summary>
        public long TicketAmountTotalAlready { get; set; }
        /// <summary>
        /// 证券用户额度总数量
        /// </summary>
        public long VoucherAmountTotal { get; set; }
        /// <summary>
        /// 证券用户额度总可用额度
        /// </summary>
        public long VoucherAmountTotalAva { get; set; }
        /// <summary>
        /// 证券用户额度总使用数量
        /// </summary>
        public long VoucherAmountTotalAlready { get; set; }
        /// <summary>
        /// 操作操作员
        /// </summary>
        public long OperatorId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public System.DateTime OperatorTime { get; set; }
    }
    /// <summary>
    /// 分配查询业务
    /// </summary>
    public class FundFincingAllotQuery
    {
        /// <summary>
        /// Message type code written into the outgoing request by Request.Create.
        /// </summary>
        public const string MESSAGE_TYPE = "1236";
        public FundFincingAllotQuery() { }
        /// <summary>
        /// 分配查询请求业务类
        /// </summary>
        public static class Request
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(FundFincingAllotQuery.Request));
            /// <summary>
            /// Request tags "1" and "2" sit on the top-level request row. The Response constants
            /// with the same values refer to fields inside the reply's result group rows.
            /// </summary>
            private const string MEMBER_ID = "1";
            private const string MEMBER_NAME = "2";
            /// <summary>
            /// These match the Response constants START and LIMIT ("100", "101"), so the paging
            /// values the request sends are read back under the same tags.
            /// </summary>
            private const string PAGE_START = "100";
            private const string PAGE_LIMIT = "101";
            public static Message Create(string memerId,string membername,int pageStart,int pageLimit)
            {
                Message message = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId, null, null, null, null);
                DataRow row = message.NewRow();
                // Each setter returns the row, so the four fields are written in one chain onto
                // the row created just above.
                row.SetString(MEMBER_ID, memerId).SetString(MEMBER_NAME, membername).SetInt(PAGE_START, pageStart).SetInt(PAGE_LIMIT, pageLimit);

                logger.Debug(message.ToString());
                return message;
            }
        }

        /// <summary>
        /// 分配查询相应类
        /// </summary>
        public class Response : MessageConverter
        {
            private static Logger logger = LoggerManager.GetLogger(typeof(FundFincingAllotQuery.Response));
            /// <summary>
            /// START, LIMIT, TOTAL_SIZE and RESULT_GROUP are read from each top-level reply row.
            /// The constants from MEMBER_ID onward are read from rows inside that group, so
            /// RESULT_GROUP and MEMBER_ID can share "1" without clashing.
            /// </summary>
            private const string START = "100";
            private const string LIMIT = "101";
            private const string TOTAL_SIZE = "102";
            private const string RESULT_GROUP = "1";
            private const string MEMBER_ID = "1";
            private const string MEMBER_NAME = "2";
            private const string OFFICE_NAME = "3";
            private const string CUR_ID = "4";
            /// <summary>
            /// Tag "5" has no constant here, and Convert reads no field at that position.
            /// </summary>
            private const string RATE = "6";
            private const string FINACINGAMOUNT_TOTAL = "7";
            /// <summary>
            /// In the wire order the used amount (8) comes before the available amount (9). The
            /// same holds for the ticket tags (11, 12) and the voucher tags (14, 15). This is the
            /// reverse of how the model declares the Ava and Already properties, so take care when
            /// adding fields.
            /// </summary>
            private const string FINACINGAMOUNT_TOTAL_ALREADY = "8";
            private const string FINACINGAMOUNT_TOTAL_AVA = "9";
            private const string TICKETAMOUNT_TOTAL = "10";
            private const string TICKETAMOUNT_TOTAL_ALREADY = "11";
            private const string TICKETAMOUNT_TOTAL_AVA = "12";
            private const string VOUCHERAMOUNT_TOTAL = "13";
            private const string VOUCHERAMOUNT_TOTAL_ALREADY = "14";
            private const string VOUCHERAMOUNT_TOTAL_AVA = "15";
            private const string OPERATOR_ID = "16";
            private const string OPERATOR_TIME = "17";
            public object Convert(Message message)
            {
                logger.Debug(message.ToString());
                // Any non-zero code skips parsing and returns null.
                int returnCode = message.Header.GetInt(Packet.RESPONSE_CODE);
                PageResult<FinacingAllotInfo> result = null;
                if (returnCode == 0)
                {
                    // Each top-level row builds a new PageResult and replaces the previous one.
                    // With two reply rows only the second is returned, and a successful reply with
                    // no rows still returns null.
                    foreach (Net.DataRow row in message)
                    {
                        int start = row.GetInt(START);
                        int limit = row.GetInt(LIMIT);
                        int totalSize = row.GetInt(TOTAL_SIZE);
                        List<FinacingAllotInfo> fincingInfoList = new List<FinacingAllotInfo>();
                        Net.DataGroup dataGroup = row.GetGroup(RESULT_GROUP);
                        foreach (Net.DataRow tempRow in dataGroup)
                        {
                            FinacingAllotInfo fincingInfo = new FinacingAllotInfo();
                            fincingInfo.MemberId = tempRow.GetString(MEMBER_ID);
                            fincingInfo.MemberName = tempRow.GetString(MEMBER_NAME);
                            fincingInfo.CurId = tempRow.GetString(CUR_ID);
                            fincingInfo.OfficeName = tempRow.GetString(OFFICE_NAME);
                            // Rate is read as a raw long, and no scaling is applied here.
                            fincingInfo.Rate = tempRow.GetLong(RATE);
                            fincingInfo.FinacingAmountTotal = tempRow.GetLong(FINACINGAMOUNT_TOTAL);
                            fincingInfo.FinacingAmountTotalAlready = tempRow.GetLong(FINACINGAMOUNT_TOTAL_ALREADY);
                            fincingInfo.FinacingAmountTotalAva = tempRow.GetLong(FINACINGAMOUNT_TOTAL_AVA);
                            fincingInfo.TicketAmountTotal = tempRow.GetLong(TICKETAMOUNT_TOTAL);
                            fincingInfo.TicketAmountTotalAlready = tempRow.GetLong(TICKETAMOUNT_TOTAL_ALREADY);
                            fincingInfo.TicketAmountTotalAva = tempRow.GetLong(TICKETAMOUNT_TOTAL_AVA);
                            fincingInfo.VoucherAmountTotal = tempRow.GetLong(VOUCHERAMOUNT_TOTAL);
                            fincingInfo.VoucherAmountTotalAlready = tempRow.GetLong(VOUCHERAMOUNT_TOTAL_ALREADY);
                            fincingInfo.VoucherAmountTotalAva = tempRow.GetLong(VOUCHERAMOUNT_TOTAL_AVA);
                            fincingInfoList.Add(fincingInfo);  
                        }
                        // Paging values come from the reply row, and the list holds one
                        // FinacingAllotInfo per group row, in group order.
                        result = new PageResult<FinacingAllotInfo>(start, limit, totalSize, fincingInfoList);
                    }
                }
                return result;
            }
        }
    }
}
