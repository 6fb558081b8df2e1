/*
 * Builds request messages for adding, querying, editing and deleting clearing bank records, and
 * reads a reply back. Add, edit and query each write one row with the bank id plus every text
 * field that is non-empty, keyed by the ClearingBankTag values. Add and edit share GetBankMessage
 * and first refuse a bank without a name by returning null, while query builds the same row inline
 * with no name check and no logging. Delete writes one row per id. ClearingBankAddResponse returns
 * the reply's header response code as a boxed int and logs it when non-zero.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.Utils;
using JALRITIA.DORVITEC.Manage.Runtime;
namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Info
{
    /// <summary>
    /// Message type codes passed to Packet.CreateRequestMessage, one per operation.
    /// </summary>
    public class ClearingBankRequestType
    {
        public const string ADD = "510";
        public const string QUERY = "511";
        public const string EDIT = "512";
        public const string DELETE = "513";
    }

    /// <summary>
    /// Field keys for a bank row; each key stands for one ClearingBank property in the message.
    /// </summary>
    public class ClearingBankTag
    {
        public const string ID = "1";
        public const string NAME = "2";
        public const string ADDRESS = "3";
        public const string WEBSITE = "4";
        public const string PHONE = "5";
        public const string CONTACTOR = "6";
        public const string CONTACTOR_PHONE = "7";
        public const string REMARK = "8";
        public const string ENAME = "9";
        public const string ENAME_ABBR = "10";
        public const string CENTER_ACCOUNT_NAME = "11";
        public const string CENTER_ACCOUNT = "12";
        public const string ERROR_CODE = "100";
    }

    public class ClearingBankRequest
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingBankRequest));

        /// <summary>
        /// Fills one row for the given message type. The id is written whatever its value; each
        /// text field is written only when it is neither null nor empty, so a property set to an
        /// empty string is simply absent from the row.
        /// </summary>
        private static Message GetBankMessage(ClearingBank bank, string messageType)
        {
            Message message = Packet.CreateRequestMessage(messageType, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();

            row.SetLong(ClearingBankTag.ID, bank.Id);

            if (!string.IsNullOrEmpty(bank.Name))
            {
                row.SetString(ClearingBankTag.NAME, bank.Name);
            }
            if (!string.IsNullOrEmpty(bank.Address))
            {
                row.SetString(ClearingBankTag.ADDRESS, bank.Address);
            }
            if (!string.IsNullOrEmpty(bank.Website))
            {
                row.SetString(ClearingBankTag.WEBSITE, bank.Website);
            }
            if (!string.IsNullOrEmpty(bank.Phone))
            {
                row.SetString(ClearingBankTag.PHONE, bank.Phone);
            }
            if (!string.IsNullOrEmpty(bank.Contactor))
            {
                row.SetString(ClearingBankTag.CONTACTOR, bank.Contactor);
            }
            if (!string.IsNullOrEmpty(bank.ContactorPhone))
            {
                row.SetString(ClearingBankTag.CONTACTOR_PHONE, bank.ContactorPhone);
            }
            if (!string.IsNullOrEmpty(bank.Remark))
            {
                row.SetString(ClearingBankTag.REMARK, bank.Remark);
            }

            if (!string.IsNullOrEmpty(bank.BankNameEn))
            {
                row.SetString(ClearingBankTag.ENAME, bank.BankNameEn);
            }
            if (!string.IsNullOrEmpty(bank.BankShortNameEn))
            {
                row.SetString(ClearingBankTag.ENAME_ABBR, bank.BankShortNameEn);
            }
            if (!string.IsNullOrEmpty(bank.ClearingAccountName))
            {
                row.SetString(ClearingBankTag.CENTER_ACCOUNT_NAME, bank.ClearingAccountName);
            }
            if (!string.IsNullOrEmpty(bank.ClearingAccount))
            {
                row.SetString(ClearingBankTag.CENTER_ACCOUNT, bank.ClearingAccount);
            }
            return message;
        }

        /// <summary>
        /// Returns null, not a message, when the name is null or empty, so callers must check
        /// before sending. Example: a bank with Id 5 and Name "" gives null; with a name set it
        /// gives a message of type ADD whose row holds id 5 and that name.
        /// </summary>
        public static Message AddRequest(ClearingBank bank)
        {
            if (string.IsNullOrEmpty(bank.Name))
            {
                return null;
            }
            Message message = GetBankMessage(bank, ClearingBankRequestType.ADD);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Unlike add and edit, accepts a bank without a name; the row is built the same way, with
        /// the id always present and every other property sent only when it has text.
        /// </summary>
        public static Message QueryRequest(ClearingBank bank)
        {
            Message message = Packet.CreateRequestMessage(ClearingBankRequestType.QUERY, RuntimeValues.ActiveMarketId, null, null, null, null);
            DataRow row = message.NewRow();

            row.SetLong(ClearingBankTag.ID, bank.Id);
            if (!string.IsNullOrEmpty(bank.Name))
            {
                row.SetString(ClearingBankTag.NAME, bank.Name);
            }
            if (!string.IsNullOrEmpty(bank.Address))
            {
                row.SetString(ClearingBankTag.ADDRESS, bank.Address);
            }
            if (!string.IsNullOrEmpty(bank.Website))
            {
                row.SetString(ClearingBankTag.WEBSITE, bank.Website);
            }
            if (!string.IsNullOrEmpty(bank.Phone))
            {
                row.SetString(ClearingBankTag.PHONE, bank.Phone);
            }
            if (!string.IsNullOrEmpty(bank.Contactor))
            {
                row.SetString(ClearingBankTag.CONTACTOR, bank.Contactor);
            }
            if (!string.IsNullOrEmpty(bank.ContactorPhone))
            {
                row.SetString(ClearingBankTag.CONTACTOR_PHONE, bank.ContactorPhone);
            }
            if (!string.IsNullOrEmpty(bank.Remark))
            {
                row.SetString(ClearingBankTag.REMARK, bank.Remark);
            }

            if (!string.IsNullOrEmpty(bank.BankNameEn))
            {
                row.SetString(ClearingBankTag.ENAME, bank.BankNameEn);
            }
            if (!string.IsNullOrEmpty(bank.BankShortNameEn))
            {
                row.SetString(ClearingBankTag.ENAME_ABBR, bank.BankShortNameEn);
            }
            if (!string.IsNullOrEmpty(bank.ClearingAccountName))
            {
                row.SetString(ClearingBankTag.CENTER_ACCOUNT_NAME, bank.ClearingAccountName);
            }
            if (!string.IsNullOrEmpty(bank.ClearingAccount))
            {
                row.SetString(ClearingBankTag.CENTER_ACCOUNT, bank.ClearingAccount);
            }

            return message;
        }

        /// <summary>
        /// Same row layout and the same null result on a missing name as AddRequest; only the type
        /// code differs.
        /// </summary>
        public static Message EditRequest(ClearingBank bank)
        {
            if (string.IsNullOrEmpty(bank.Name))
            {
                return null;
            }
            Message message = GetBankMessage(bank, ClearingBankRequestType.EDIT);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Writes one row per id, in argument order, each holding only the id field; called with no
        /// ids it returns a message with no rows rather than null. Example: DeleteRequest(3, 8)
        /// yields two rows, 3 and 8.
        /// </summary>
        public static Message DeleteRequest(params long[] bankIds)
        {
            Message message = Packet.CreateRequestMessage(ClearingBankRequestType.DELETE, RuntimeValues.ActiveMarketId, null, null, null, null);
            foreach (long id in bankIds)
            {
                message.NewRow().SetLong(ClearingBankTag.ID, id);
            }
            logger.Debug(message.ToString());
            return message;
        }
    }

    public class ClearingBankAddResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ClearingBankAddResponse));

        /// <summary>
        /// Reads only the header response code and ignores any rows. The code comes back boxed as
        /// object, so callers unbox it to int; any non-zero value is also logged as an error.
        /// </summary>
        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            int error = message.Header.GetInt(Packet.RESPONSE_CODE);
            if (error != 0)
            {
                logger.Error("添加银行信息错误: {0}", error);
            }
            return error;
        }
    }
}
