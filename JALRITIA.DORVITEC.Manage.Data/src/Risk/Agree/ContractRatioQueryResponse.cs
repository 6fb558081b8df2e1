/*
 * Turns a contract rate reply into one ContractRatioInfo holding buy and sell deposit and poundage
 * rates with their ratio flags, the good id, a tax rate and a deposit way. Convert logs the
 * message, returns null when it is empty, and otherwise reads keys 1 to 12 of the first row, in
 * key order, into the constructor; further rows are ignored.
 */
using System;
using System.Text;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class ContractRatioQueryResponse : MessageConverter
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(ContractRatioQueryResponse));
        /// <summary>
        /// Fixed after construction; it holds a single deposit way for the contract, whereas the
        /// open and close requests take a separate deposit way per side.
        /// </summary>
        public class ContractRatioInfo
        {
            public string ContractId { get; private set; }
            public long BuyDepositRate { get; private set; }
            public bool BuyDepositRatio { get; private set; }
            public long SellDepositRate { get; private set; }
            public bool SellDepositRatio { get; private set; }
            public long BuyPoundageRate { get; private set; }
            public bool BuyPoundageRatio { get; private set; }
            public long SellPoundageRate { get; private set; }
            public bool SellPoundageRatio { get; private set; }
            public string GoodId { get; private set; }
            /// <summary>
            /// The only float field, read from key 11 with GetFloat.
            /// </summary>
            public float TaxRate { get; private set; }
            public string DepositWay { get; private set; }

            public ContractRatioInfo(string id,long buyDepositeRate,bool buyDepositRatio,long sellDepositeRate,
                bool sellDepositRatio,long buypoundageRate,bool buypoundageRatio,long sellpoundageRate,bool sellpoundageRatio,
                string goodId,float taxRate,string depositWay)
            {
                this.ContractId = id;
                this.BuyDepositRate = buyDepositeRate;
                this.BuyDepositRatio = buyDepositRatio;
                this.SellDepositRate = sellDepositeRate;
                this.SellDepositRatio = sellDepositRatio;
                this.BuyPoundageRate = buypoundageRate;
                this.BuyPoundageRatio = buypoundageRatio;
                this.SellPoundageRate = sellpoundageRate;
                this.SellPoundageRatio = sellpoundageRatio;
                this.GoodId = goodId;
                this.TaxRate = taxRate;
                this.DepositWay = depositWay;
            }
        }

        public object Convert(Message message) 
        { 
            logger.Debug(message.ToString());
            ContractRatioInfo result = null;
            if (message.IsEmpty)
            {
                return null;
            }
            // Argument order equals key order: a rate followed by its ratio flag for buy deposit,
            // sell deposit, buy poundage and sell poundage, keys 2 to 9.
            result = new ContractRatioInfo(
                message[0].GetString("1"),
                message[0].GetLong("2"),
                message[0].GetBool("3"),
                message[0].GetLong("4"),
                message[0].GetBool("5"),
                message[0].GetLong("6"),
                message[0].GetBool("7"),
                message[0].GetLong("8"),
                message[0].GetBool("9"),
                message[0].GetString("10"),
                message[0].GetFloat("11"),
                message[0].GetString("12")
                );
            return result;
        }
    }
}
