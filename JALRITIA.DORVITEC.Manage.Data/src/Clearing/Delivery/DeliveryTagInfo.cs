/*
 * Collects the string keys that address fields in clearing delivery messages, grouped into nested
 * static classes named after a request or a response. Every request class holds a MESSAGE_TAG
 * value beside its field keys, and the response classes hold field keys only. Within a class, key
 * values start again at "1" for the rows of a nested group, so a key only has meaning together
 * with the row level it belongs to. All members are compile-time constants, which other assemblies
 * copy in when they compile, so a changed value reaches them only after they are rebuilt.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    /// <summary> 交收信息标签
    /// 
    /// </summary>
    public class DeliveryTagInfo
    {
        /// <summary>
        /// Single-level layout: the field keys run from "1" to "5" on one row, with no nested
        /// group.
        /// </summary>
        public static class ApplyQueryRequest
        {
            /// <summary>
            /// The MESSAGE_TAG values of the request classes are all distinct, running from 612 to
            /// 626 and from 872 to 876, so no two request types share a tag.
            /// </summary>
            public const string MESSAGE_TAG = "612";
            public const string MEMBER_ID = "1";
            public const string MEMBER_NAME = "2";
            public const string CONTRACT_ID = "3";
            public const string QTT_MIN = "4";
            public const string QTT_MAX = "5";
        }

        /// <summary>
        /// The numbering differs from the request: "1" is the member in ApplyQueryRequest but the
        /// contract here. Keys for the same field therefore cannot be copied between request and
        /// response.
        /// </summary>
        public static class ApplyQueryResponse
        {
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string MEMBER_NAME = "3";
            public const string QTT = "4";
            public const string BUY_DIRECTION = "5";
            public const string STATUS = "6";
            public const string REMARK = "7";
            /// <summary>
            /// The operator fields sit at "98" and "99", apart from the running sequence.
            /// DocumentQueryResponse and IllegalQueryResponse use the same two values for their
            /// operator fields.
            /// </summary>
            public const string OPERATOR_ID = "98";
            public const string OPEARTOR_TIME = "99";
        }

        /// <summary>
        /// MATCH_LIST and MATCH_ID share the value "1". They can only coexist if MATCH_ID is used
        /// on the rows of the MATCH_LIST group, because on the top row "1" already names the list.
        /// </summary>
        public static class CancleRequest
        {
            public const string MESSAGE_TAG = "873";
            public const string MATCH_LIST = "1";
            public const string REASON = "2";
            public const string MATCH_ID = "1";
        }

        /// <summary>
        /// A match id under "1" with an error code under "2". ChangeStatusResponse and
        /// DocumnetBirthResponse use the same two-key layout.
        /// </summary>
        public static class CancleResponse
        {
            public const string MATCH_ID = "1";
            public const string ERRORCODE = "2";
        }

        /// <summary>
        /// Keys "7" and "8" are not declared, and the fee keys are declared out of numeric order:
        /// buy rate "9", sell rate "10", buy ratio "11", sell ratio "12". The value decides the
        /// field, not the declaration order, so an edit must keep each name's number.
        /// </summary>
        public static class CashDeliveryRequest
        {
            public const string MESSAGE_TAG = "623";
            public const string CONTRACT_ID = "1";
            public const string PRICE = "2";
            public const string NUM = "3";
            public const string BUY_ID = "4";
            public const string SELL_ID = "5";
            public const string REMARK = "6";
            public const string BUY_POUNDAGE_RATE = "9";
            public const string BUY_POUNDAGE_RATIO = "11";
            public const string SELL_POUNDAGE_RATE = "10";
            public const string SELL_POUNDAGE_RATIO = "12";
            public const string SELL_DESPOSIT_WAY = "13";
        }

        /// <summary>
        /// Same two-level pattern as CancleRequest: the list sits at "1" on the top row with STATUS
        /// at "2" and REMARK at "3", and MATCH_ID reuses "1" for the list's rows.
        /// </summary>
        public static class ChangeStatusRequest
        {
            public const string MESSAGE_TAG = "874";
            public const string MATCH_LIST = "1";
            public const string STATUS = "2";
            public const string REMARK = "3";
            public const string MATCH_ID = "1";
        }

        public static class ChangeStatusResponse
        {
            public const string MATCH_ID = "1";
            public const string ERRORCODE = "2";
        }

        /// <summary>
        /// Pairs with ClearingPriceResponse, which returns its single value under "1".
        /// </summary>
        public static class ClearingPriceRequest
        {
            public const string MESSAGE_TAG = "620";
            public const string CONTRACT_ID = "1";
            public const string PRICE_TYPE = "2";
        }

        public static class ClearingPriceResponse
        {
            public const string CLEARING_PRICE = "1";
        }

        public static class ContractFundPositionRequest
        {
            public const string MESSAGE_TAG = "626";
            public const string CONTRACT_ID = "1";
        }

        /// <summary>
        /// Flat layout from contract id "1" to deposit way "6". PositionQueryResponse uses the same
        /// names for "1" to "5" and puts WRECEIPT_POSITION at "6" instead.
        /// </summary>
        public static class ContractFundPositionResponse
        {
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string MEMBER_NAME = "3";
            public const string BUY_DIRECTION = "4";
            public const string FUND_POSITION = "5";
            public const string DESPOSIT_WAY = "6";
        }

        /// <summary>
        /// Identifies the contract and both parties. The four fee values come back in
        /// ContractPoundageResponse under "1" to "4".
        /// </summary>
        public static class ContractPoundageRequest
        {
            public const string MESSAGE_TAG = "621";
            public const string CONTRACT_ID = "1";
            public const string BUY_ID = "2";
            public const string SELL_ID = "3";
        }

        /// <summary>
        /// The same four fee names are numbered "9" to "12" in CashDeliveryRequest, so the keys
        /// cannot be carried over from one message to the other.
        /// </summary>
        public static class ContractPoundageResponse
        {
            public const string BUY_POUNDAGE_RATE = "1";
            public const string BUY_POUNDAGE_RATIO = "2";
            public const string SELL_POUNDAGE_RATE = "3";
            public const string SELL_POUNDAGE_RATIO = "4";
        }

        public static class ContractPriceRequest
        {
            public const string MESSAGE_TAG = "625";
            public const string CONTRACT_ID = "1";
        }

        public static class ContractPriceResponse
        {
            public const string BALANCE_PRICE = "1";
        }

        /// <summary>
        /// Paged query: CUR_POSITION and PER_PAGE are sent under "3" and "4". The response returns
        /// them under "2" and "3", after TOTAL_SIZE at "1", so the same paging field has a
        /// different key in each direction.
        /// </summary>
        public static class ContractWreceiptQueryRequest
        {
            public const string MESSAGE_TAG = "614";
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string CUR_POSITION = "3";
            public const string PER_PAGE = "4";
        }

        /// <summary>
        /// Three levels. Keys "1" to "4" belong on the top row and include the WRECEIPT_LIST group.
        /// The repeated values from WRECEIPT_ID to DELIVERY_END_NUM can only belong to the receipt
        /// rows. The keys from GOODS_CARGO_ID on can only belong to rows of the LIST_CARGO group
        /// held inside a receipt row.
        /// </summary>
        public static class ContractWreceiptQueryResponse
        {
            public const string TOTAL_SIZE = "1";
            public const string CUR_POSITION = "2";
            public const string PER_PAGE = "3";
            public const string WRECEIPT_LIST = "4";
            public const string WRECEIPT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string GOODS_ID = "3";
            public const string WAREHOUSE_ID = "4";
            public const string CARD_NO = "5";
            public const string NOTIFICATION_NO = "6";
            public const string TOTAL_QTT = "7";
            public const string PRICE_TO_EACH = "8";
            public const string AVA_NUM = "9";
            public const string QTT = "10";
            public const string GOODS = "11";
            public const string SPECIFICATION = "12";
            public const string FACTORY = "13";
            public const string AGIO = "14";
            public const string VALIDATE_DATE = "15";
            public const string LIST_CARGO = "16";
            /// <summary>
            /// Keys "17" and "18" are not declared at the receipt-row level.
            /// </summary>
            public const string RISK_FROZEN = "19";
            public const string DELIVERY_FROZEN = "20";
            public const string DELIVERY_END_NUM = "21";
            public const string GOODS_CARGO_ID = "1";
            public const string GOODS_SPECIFICATION = "2";
            public const string GOODS_BRAND_NO = "3";
            public const string GOODS_ORIGIN_AREA = "4";
            public const string GOODS_QTT = "5";
            public const string GOODS_REMARK = "6";
            public const string IS_ENABLE = "7";
        }

        /// <summary>
        /// Flat request: the match id and the settlement amounts and remark sit under "1" to "7",
        /// with no nested group.
        /// </summary>
        public static class DeliveryEndRequest
        {
            public const string MESSAGE_TAG = "875";
            public const string MATCH_ID = "1";
            public const string REAL_PAY = "2";
            public const string INVOICE_NO = "3";
            public const string DELAY_FEE = "4";
            public const string TAX_FEE = "5";
            public const string QUALITY_FEE = "6";
            public const string REMARK = "7";
        }

        /// <summary>
        /// Here the time range takes "1" and "2" and paging follows at "3" and "4". Paging keys are
        /// therefore not fixed across request types.
        /// </summary>
        public static class DocumentQueryRequest
        {
            public const string MESSAGE_TAG = "616";
            public const string TIME_START = "1";
            public const string TIME_END = "2";
            public const string CUR_POSITION = "3";
            public const string PER_PAGE = "4";
        }

        /// <summary>
        /// The top row holds paging at "1" to "3" and the DOC_INFO group at "4". DOC_ID to
        /// SELL_POUNDAGE start again at "1" for each document row, with the operator fields at "98"
        /// and "99". The G_ keys start again for the rows of LIST_GOODS.
        /// </summary>
        public static class DocumentQueryResponse
        {
            public const string TOTAL_SIZE = "1";
            public const string CUR_POSITION = "2";
            public const string PER_PAGE = "3";
            public const string DOC_INFO = "4";
            public const string DOC_ID = "1";
            public const string CONTRACT_ID = "2";
            public const string MATCH_ID = "3";
            public const string BUY_SUBMEMBER_ID = "4";
            public const string BUY_RATE = "5";
            public const string BUY_RATIO = "6";
            public const string SELL_SUBMEMBER_ID = "7";
            public const string SELL_RATE = "8";
            public const string SELL_RATIO = "9";
            public const string STATUS = "10";
            public const string REMARK = "11";
            public const string LIST_GOODS = "12";
            public const string BUY_POUNDAGE = "13";
            public const string SELL_POUNDAGE = "14";
            public const string OPERATOR = "98";
            public const string OPERATE_TIME = "99";
            public const string G_CARGO_ID = "1";
            public const string G_SPECIFICATION = "2";
            public const string G_BRAND_NO = "3";
            public const string G_ORIGIN_AREA = "4";
            public const string G_QTT = "5";
            public const string G_MATCH_NUM = "6";
            public const string G_REMARK = "7";
        }

        /// <summary>
        /// MATCH_GROUP and MATCH_ID both use "1", the same two-level pattern as CancleRequest.
        /// </summary>
        public static class DocumnetBirthRequest
        {
            public const string MESSAGE_TAG = "617";
            public const string MATCH_GROUP = "1";
            public const string REMARK = "2";
            public const string MATCH_ID = "1";
        }

        public static class DocumnetBirthResponse
        {
            public const string MATCH_ID = "1";
            public const string ERRORCODE = "2";
        }

        /// <summary>
        /// The filters fill "1" to "7", and paging moves to "8" and "9" for this request.
        /// </summary>
        public static class IllegalQueryRequest
        {
            public const string MESSAGE_TAG = "618";
            public const string CONTRACT_ID = "1";
            public const string MATCH_ID = "2";
            public const string OPP_SUBMEMBER_ID = "3";
            public const string OPP_SUBMEMBER_NAME = "4";
            public const string SUBMEMBER_ID = "5";
            public const string SUBMEMBER_NAME = "6";
            public const string STATUS = "7";
            public const string CUR_POSITION = "8";
            public const string PER_PAGE = "9";
        }

        /// <summary>
        /// Paging and the ILLEGAL_INFO group sit on the top row. The keys from MATCH_ID on start
        /// again at "1" for each record row.
        /// </summary>
        public static class IllegalQueryResponse
        {
            public const string TOTAL_SIZE = "1";
            public const string CUR_POSITION = "2";
            public const string PER_PAGE = "3";
            public const string ILLEGAL_INFO = "4";
            public const string MATCH_ID = "1";
            public const string OPP_SUBMEMBER_ID = "2";
            public const string OPP_SUBMEMBER_NAME = "3";
            public const string SUBMEMBER_ID = "4";
            public const string SUBMEMBER_NAME = "5";
            public const string PRICE = "6";
            public const string QTT = "7";
            public const string AMOUNT = "8";
            public const string CAUSE = "9";
            public const string REMARK = "10";
            public const string STATUS = "11";
            public const string OPERATOR = "98";
            public const string OPERATE_TIME = "99";
        }

        /// <summary>
        /// Uses the names of the IllegalQueryResponse record rows but has no name fields, so the
        /// numbers drift apart. For example, SUBMEMBER_ID is "3" here and "4" there, and PRICE is
        /// "4" here and "6" there.
        /// </summary>
        public static class IllegalRequest
        {
            public const string MESSAGE_TAG = "876";
            public const string MATCH_ID = "1";
            public const string OPP_SUBMEMBER_ID = "2";
            public const string SUBMEMBER_ID = "3";
            public const string PRICE = "4";
            public const string QTT = "5";
            public const string AMOUNT = "6";
            public const string CAUSE = "7";
            public const string REMARK = "8";
        }

        /// <summary>
        /// DeliveryMatch.MatchQuery builds its query with literal keys in a different arrangement,
        /// for example status at "5" and paging at "3" and "4". These constants do not describe
        /// that message.
        /// </summary>
        public static class MatchQueryRequest
        {
            public const string MESSAGE_TAG = "615";
            public const string CONTRACT_ID = "1";
            public const string BUY_SUBMEMBER_ID = "2";
            public const string BUY_NAME = "3";
            public const string SELL_SUBMEMBER_ID = "4";
            public const string SELL_NAME = "5";
            public const string MATCH_ID = "6";
            public const string STATUS = "7";
            public const string TIME_START = "8";
            public const string TIME_END = "9";
            public const string CUR_POSITION = "10";
            public const string PER_PAGE = "11";
            public const string SELECTED = "12";
            public const string END_TIME_START = "13";
            public const string END_TIME_END = "14";
            public const string IS_CASH = "15";
        }

        /// <summary>
        /// Three levels, as in ContractWreceiptQueryResponse: paging and MATCH_INFO on the top row,
        /// "1" to "39" on each match row, and the GOODS_ keys on rows of the LIST_CARGO group at
        /// "34".
        /// </summary>
        public static class MatchQueryResponse
        {
            public const string TOTAL_SIZE = "1";
            public const string CUR_POSITION = "2";
            public const string PER_PAGE = "3";
            public const string MATCH_INFO = "4";
            public const string MATCH_ID = "1";
            public const string STATUS_ID = "2";
            public const string STATUS = "3";
            public const string CONTRACT_ID = "4";
            public const string AHEAD = "5";
            public const string MATCH_QTT = "6";
            public const string QTT = "7";
            public const string PRICE = "8";
            public const string PRICE_TYPE = "9";
            public const string AGIO = "10";
            public const string BUY_SUBMEMBER_ID = "11";
            public const string BUY_NAME = "12";
            public const string BUY_RATE = "13";
            public const string BUY_RATIO = "14";
            public const string BUY_PAYMENT = "15";
            public const string BUY_REAL_PAMENT = "16";
            public const string SELL_SUBMEMBER_ID = "17";
            public const string SELL_NAME = "18";
            public const string SELL_RATE = "19";
            public const string SELL_RATIO = "20";
            public const string SELL_GOT = "21";
            public const string SELL_REAL_GOT = "22";
            public const string QUALITY_FEE = "23";
            public const string DELAY_FEE = "24";
            public const string INVOICE_NO = "25";
            public const string TAX_FEE = "26";
            public const string REMARK = "27";
            public const string MATCH_OPERATOR = "28";
            public const string MATCH_TIME = "29";
            public const string DOING_OPERATOR = "30";
            public const string DOING_TIME = "31";
            public const string CLOSE_OPERATOR = "32";
            public const string CLOSE_TIME = "33";
            public const string LIST_CARGO = "34";
            public const string ILLEGAL_ID = "35";
            public const string ILLEGAL_STATUS = "36";
            public const string EACH_UNIT = "37";
            public const string BUY_POUNDAGE = "38";
            public const string SELL_POUNDAGE = "39";
            public const string GOODS_CARGO_ID = "1";
            public const string GOODS_SPECIFICATION = "2";
            public const string GOODS_BRAND_NO = "3";
            public const string GOODS_ORIGIN_AREA = "4";
            public const string GOODS_QTT = "5";
            public const string GOODS_MATCH_NUM = "6";
            public const string GOODS_REMARK = "7";
        }

        /// <summary>
        /// DeliveryMatch.Match writes this key layout with literals: "1" to "13" on the top row,
        /// the cargo group at "14", and cargo rows keyed "1" to "3". It also adds "99", which is
        /// not declared here.
        /// </summary>
        public static class MatchRequest
        {
            public const string MESSAGE_TAG = "872";
            public const string CONTRACT_ID = "1";
            public const string MATCH_QTT = "2";
            public const string QTT = "3";
            public const string PRICE = "4";
            public const string PRICE_TYPE = "5";
            public const string AGIO = "6";
            public const string BUY_SUBMEMBER_ID = "7";
            public const string BUY_RATE = "8";
            public const string BUY_RATIO = "9";
            public const string SELL_SUBMEMBER_ID = "10";
            public const string SELL_RATE = "11";
            public const string SELL_RATIO = "12";
            public const string REMARK = "13";
            public const string CARGO_LIST = "14";
            public const string GOODS_CARGO_ID = "1";
            public const string GOODS_MATCH_NUM = "2";
            public const string GOODS_QTT = "3";
        }

        /// <summary>
        /// The order is the reverse of the other result responses: the error comes first at "1" and
        /// the match id second at "2".
        /// </summary>
        public static class MatchResponse
        {
            public const string ERROR = "1";
            public const string MATCH_ID = "2";
        }

        /// <summary>
        /// Declares only a tag, so the request carries no field keys. The response uses ID and NAME
        /// under "1" and "2".
        /// </summary>
        public static class MatchStatusRequest
        {
            public const string MESSAGE_TAG = "619";
        }

        public static class MatchStatusResponse
        {
            public const string ID = "1";
            public const string NAME = "2";
        }

        public static class PositionQueryRequest
        {
            public const string MESSAGE_TAG = "613";
            public const string CONTRACT_ID = "1";
            public const string BUY_MEMBER_ID = "2";
            public const string SELL_MEMBER_ID = "3";
        }

        public static class PositionQueryResponse
        {
            public const string CONTRACT_ID = "1";
            public const string MEMBER_ID = "2";
            public const string MEMBER_NAME = "3";
            public const string BUY_DIRECTION = "4";
            public const string FUND_POSITION = "5";
            public const string WRECEIPT_POSITION = "6";
        }
    }
}
