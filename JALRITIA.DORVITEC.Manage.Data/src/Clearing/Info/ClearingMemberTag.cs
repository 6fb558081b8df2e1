/*
 * Maps clearing-member fields to the short string keys used to read and write message rows. A key
 * is unique only within one kind of row. The string "1" serves as member id, range start, member
 * limit, id start and level id, so the right constant depends on which request or reply is being
 * built. A second class holds the keys for member rating entries.
 */
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    public class ClearingMemberTag
    {
        public const string MEMBER_ID               = "1";

        public const string TRADE_MEMBER_ID         = "2";

        public const string AGENT_CLEARING_MEMBER_ID = "3";

        public const string COMPANY_CODE            = "4";

        public const string FULL_NAME               = "5";

        public const string SHORT_NAME              = "6";

        public const string OFFICE_ADDRESS          = "7";

        public const string MAIL_ADDRESS            = "8";

        public const string POST_CODE               = "9";

        public const string BANK_ID                 = "10";

        public const string BANK_ACCOUNT            = "11";

        public const string ACCOUNT_NAME            = "12";

        public const string LEGAL_PERSON_NAME       = "13";

        public const string LEGAL_PERSON_ENAME      = "14";

        public const string LP_CERCERTIFICATE       = "15";

        public const string LEGAL_PERSON_CERCERTIFICATE_NO = "16";

        public const string LEGAL_PERSON_MOBILE     = "17";

        public const string LEGAL_PERSON_TELEPHONE  = "18";

        public const string LEGAL_PERSON_MAIL       = "19";

        public const string LEGAL_PERSON_QQ         = "20";

        public const string LEGAL_PERSON_FAX        = "21";

        public const string CONTACT_PERSON          = "22";

        public const string CONTACT_BIRTHDAY        = "23";

        public const string CONTACT_TELEPHONE       = "24";

        public const string CONTACT_MOBILE          = "25";

        public const string CONTACT_FAXNO           = "26";

        public const string CONTACT_EMAIL           = "27";

        public const string CONTACT_ADDRESS         = "28";

        public const string CONTACT_POST_CODE       = "29";

        public const string TAX_NO                  = "30";

        public const string LIENCE_TIME             = "31";

        public const string REGISTERED_CAPITAL      = "32";

        public const string BUSINESS_SCOPE          = "33";

        public const string MEMBER_LEVEL_ID          = "34";

        public const string REGION_ID               = "35";

        public const string SERVANT                 = "36";

        public const string CREATE_TIME             = "37";

        public const string VALIDITY                = "38";

        public const string REMARK                  = "39";

        public const string VALID                   = "40";

        public const string GROUP_ID                = "41";

        public const string ESTIMATES               = "42";

        /// <summary>
        /// GROUP_NAME takes "50" rather than the next free number, and SUB_MEMBER below takes "43",
        /// so the order of declaration does not follow the key values.
        /// </summary>
        public const string GROUP_NAME              = "50";

        public const string SUB_MEMBER              = "43";



        /// <summary>
        /// The range keys share "1" and "2" with MEMBER_ID and TRADE_MEMBER_ID, so a row that used
        /// both sets would carry the same key twice.
        /// </summary>
        public const string START_MEMBER_ID         = "1";

        public const string END_MEMBER_ID           = "2";

        public const string MEMBER_LIMIT            = "1";

        public const string MEMBER_ID_START         = "1";

        /// <summary>
        /// The upper bound here is "52", while END_MEMBER_ID uses "2", so the two start/end pairs
        /// do not use the same key for their upper bound.
        /// </summary>
        public const string MEMBER_ID_END           = "52";




        /// <summary>
        /// 会员等级标记
        /// </summary>
        public const string LEVEL_ID                = "1";

        /// <summary>
        /// The level keys reuse "1" to "3", the same strings as MEMBER_ID through
        /// AGENT_CLEARING_MEMBER_ID.
        /// </summary>
        public const string LEVEL_NAME              = "2";

        public const string VALUE                   = "3";




        /// <summary>
        /// FLAG has the same key as VALID, so within a single row the two name one value.
        /// </summary>
        public const string FLAG = "40";
        /// <summary>
        /// MEMBER_TYPE and the office and licence keys sit at "99" and up, apart from the
        /// low-numbered block above.
        /// </summary>
        public const string MEMBER_TYPE = "99";
        public const string OFFICE_NAME = "100";
        public const string BUSINESSLICENCE = "101";
    }

    /// <summary>
    /// 会员评级标记
    /// </summary>
    public class MemberEstimateTag
    {
        /// <summary>
        /// Rating entries carry only a title under "1" and content under "2". These keys are
        /// separate from ClearingMemberTag but reuse its low numbers.
        /// </summary>
        public const string TITLE   = "1";
        public const string CONTENT = "2";
    }
}
