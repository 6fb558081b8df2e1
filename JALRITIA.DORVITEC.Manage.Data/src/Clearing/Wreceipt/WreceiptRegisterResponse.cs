using System.Collections.Generic;
using System;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Data.Clearing.Fund;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Wreceipt
{
    /// <summary>
    /// Converts the warehouse-receipt register reply into a RegisterResult, reading only the first
    /// row of the message.
    /// </summary>
    public class WreceiptRegisterResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(WreceiptRegisterResponse));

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
            logger.Debug("仓单注册/货单修改应答包:" + message);
            // An empty reply yields null rather than a result, so callers must check for null
            // before reading it.
            if (message.IsEmpty) return null;
            DataRow row = message[0];
            DataGroup resultGroup = row.GetGroup("3");
            List<ResultDetail> details = null;
            // When the reply has no group "3", details stays null rather than an empty list, so
            // callers must tell "no detail group" apart from "no detail rows".
            if (resultGroup != null)
            {
                details = new List<ResultDetail>();
                foreach (DataRow resultRow in resultGroup)
                {
                    // Each detail row carries tag "1" as the cargo id, "2" as the type and "3" as
                    // the error code, in that order to match the constructor.
                    details.Add(new ResultDetail(resultRow.GetString("1"),
                         resultRow.GetInt("2"),
                         resultRow.GetInt("3")));
                }
            }
            // Tag "1" of the first row is the receipt id and tag "2" its real quantity, read as a
            // double.
            return new RegisterResult(row.GetString("1"), row.GetDouble("2"), details);

        }
    }
}
