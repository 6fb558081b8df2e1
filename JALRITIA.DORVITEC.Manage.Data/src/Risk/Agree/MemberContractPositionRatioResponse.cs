/*
 * Turns the reply describing a member's position on one side of a contract into a single Info
 * record. Convert logs the message, returns null when it is empty, and otherwise copies keys 1 to
 * 11 of the first row into the Info constructor in key order; any later rows are ignored.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class MemberContractPositionRatioResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(MemberContractPositionRatioResponse));
        /// <summary>
        /// Snapshot of available and position-held funds and receipts, fixed at construction; the
        /// rate and ratio fields are typed nullable while the others are not.
        /// </summary>
        public class Info
        {
            public string ContractId { get; private set; }
            public string MemberId { get; private set; }
            public long AvailableFund { get; private set; }
            public long AvailableWreceipt { get; private set; }
            public long PositionDeposit { get; private set; }
            public long PositionWreceipt { get; private set; }
            public long? DepositRate { get; private set; }
            public bool? DepositRatio { get; private set; }
            public long? PoundageRate { get; private set; }
            public bool? PoundageRatio { get; private set; }
            /// <summary>
            /// Read from key 11, after the rate and ratio keys 7 to 10.
            /// </summary>
            public bool BuySell { get; private set; }

            public Info(string contractId,string memberId,long availableFund,
                long availableWreceipt,long positionDeposit,long positionWreceipt,long? depositRate,
                bool? depositRatio,long? poundageRate,bool? poundageRatio,bool buySell)
            {
                this.ContractId = contractId;
                this.MemberId = memberId;
                this.AvailableFund = availableFund;
                this.AvailableWreceipt = availableWreceipt;
                this.PositionDeposit = positionDeposit;
                this.PositionWreceipt = positionWreceipt;
                this.DepositRate = depositRate;
                this.DepositRatio = depositRatio;
                this.PoundageRate = poundageRate;
                this.PoundageRatio = poundageRatio;
                this.BuySell = buySell;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            Info result = null;
            if (message.IsEmpty)
            {
                return null;
            }
            // Keys 3 to 6 give the available fund, available receipt, position deposit and
            // position receipt, in that order.
            result = new Info(
                message[0].GetString("1"),
                message[0].GetString("2"),
                message[0].GetLong("3"),
                message[0].GetLong("4"),
                message[0].GetLong("5"),
                message[0].GetLong("6"),
                message[0].GetLong("7"),
                message[0].GetBool("8"),
                message[0].GetLong("9"),
                message[0].GetBool("10"),
                message[0].GetBool("11")
                );      
            return result;
        }
    }
}
