using System.Collections.Generic;
using System;
using JALRITIA.Net;
using JALRITIA.Logs;


namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// Same reading as the register reply: only the first row is used, and details come from group
    /// "3".
    /// </summary>
    public class WreceiptEditResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(WreceiptEditResponse));

        public class ResultDetail
        {
            public string CargoId { get; private set; }

            public int Type { get; private set; }

            public int ErrorCode { get; private set; }

            public ResultDetail(string id, int type, int errorCode)
            {
                this.CargoId = id;
                this.Type = type;
                this.ErrorCode = errorCode;
            }
        }

        public class RegisterResult
        {
            public string WreceiptId { get; private set; }
            public double RealNum { get; private set; }

            public List<ResultDetail> result;

            public RegisterResult(string id, double num, List<ResultDetail> list)
            {
                this.WreceiptId = id;
                this.RealNum = num;
                this.result = list;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // An empty reply returns null; callers must check before casting to RegisterResult.
            if (message.IsEmpty) return null;
            DataRow row = message[0];
            DataGroup resultGroup = row.GetGroup("3");
            List<ResultDetail> details = null;
            // A missing group "3" leaves the detail list null, not empty.
            if (resultGroup != null)
            {
                details = new List<ResultDetail>();
                foreach (DataRow resultRow in resultGroup)
                {
                    details.Add(new ResultDetail(resultRow.GetString("1"),
                         resultRow.GetInt("2"),
                         resultRow.GetInt("3")));
                }
            }
            // Tag "1" is the receipt id and tag "2" the real quantity; the result type reuses the
            // RegisterResult name nested in this class.
            return new RegisterResult(row.GetString("1"), row.GetDouble("2"), details);
        }
    }
}
