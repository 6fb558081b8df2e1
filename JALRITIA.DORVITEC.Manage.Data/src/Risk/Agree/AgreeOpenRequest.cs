/*
 * Builds the request messages used around opening a position by agreement: lookups for contract
 * rates, for a member's position on one contract side and for that member's position details, the
 * agreed-open request itself, and a query of the open log. Each static method creates a request
 * under its own numeric code for the active market, fills a single row with numbered fields, logs
 * it at debug level and returns it without sending it. Nullable or optional inputs are written
 * only when they carry a value, leaving the key absent otherwise.
 */
using System;
using JALRITIA.Net;
using JALRITIA.Logs;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Risk.Agree
{
    public class AgreeOpenRequest
    {
        public static Logger logger = LoggerManager.GetLogger(typeof(AgreeOpenRequest));

        /// <summary>
        /// Key 3 is omitted when buyOpen is null, so the request then carries only the contract id
        /// and type.
        /// </summary>
        public static Message ContractRateQuery(string contractId, int type, bool? buyOpen)
        {
            Message message = Packet.CreateRequestMessage("684", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            dr.SetString("1", contractId).SetInt("2", type);
            if (buyOpen.HasValue)
            {
                dr.SetBool("3", buyOpen.Value);
            }
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Parameter order is not key order: contract id goes to key 1, currency to key 2 and
        /// member id to key 3.
        /// </summary>
        public static Message MemberContractPositionQuery(string memberId, string curId, string contractId,
            bool buySell,int type)
        {
            Message message = Packet.CreateRequestMessage("685", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            dr.SetString("1", contractId).SetString("2", curId).SetString("3", memberId).SetBool("4", buySell).SetInt("5",type );
            logger.Debug(message.ToString());
            return message;
        }

        public static Message MemberPositionDetailQuery(string memberId, string contractId ,bool buySell)
        {
            Message message = Packet.CreateRequestMessage("686", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            // Contract id is key 1 and member id key 2, the reverse of the parameter order.
            dr.SetString("1", contractId).SetString("2", memberId).SetBool("3", buySell);
            logger.Debug(message.ToString());
            return message;
        }

        /// <summary>
        /// Unlike the close request there are no detail fields and no buy receipt count, so keys 1
        /// to 21 run without gaps and remark takes key 22.
        /// </summary>
        public static Message AgreeOpenPosition(string contractId, string goodId,float taxFee, string curId, long price, long num,
            string buyId,long buydepositNum,long buyDepositRate,bool buyDepositRatio,string buyDepositWay,
            long buyPoundageRate,bool buyPoundageRatio,string sellId,long selldepositNum,long sellwreceiptNum,
            long sellDepositRate,bool sellDepositRatio,string sellDepositWay,long sellPoundageRate,bool sellPoundageRatio,
            string remark
            )
        {
            Message message = Packet.CreateRequestMessage("877", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            dr.SetString("1", contractId).SetString("2", goodId).SetFloat("3", taxFee).SetString("4", curId)
                .SetLong("5", price).SetLong("6", num).SetString("7",buyId).SetLong("8",buydepositNum)
                .SetLong("9",buyDepositRate).SetBool("10",buyDepositRatio).SetString("11",buyDepositWay)
                .SetLong("12",buyPoundageRate).SetBool("13",buyPoundageRatio).SetString("14",sellId)
                .SetLong("15",selldepositNum).SetLong ("16",sellwreceiptNum).SetLong("17",sellDepositRate)
                .SetBool("18",sellDepositRatio).SetString("19",sellDepositWay).SetLong("20",sellPoundageRate)
                .SetBool("21",sellPoundageRatio);
            // Remark is set after the chain only when non-empty; the other 21 keys are always
            // written.
            if (!string.IsNullOrEmpty(remark))
            {
                dr.SetString("22", remark);
            }
            logger.Debug(message.ToString());
            return message;
        }

        public static Message AgreeLogQuery(string contractId,string buyId,string buyNAME,
            string sellId,string sellName,DateTime? timeStart,DateTime? timeEnd ,int curPosition, int perPage)
        {
            // Code 707 is the open-log counterpart of 708 in AgreeCloseRequest; filters 1 to 7 are
            // optional, while paging keys 8 and 9 are always sent.
            Message message = Packet.CreateRequestMessage("707", RuntimeValues.ActiveMarketId);
            DataRow dr = message.NewRow();
            if (!string.IsNullOrEmpty (contractId ))
            {
                dr.SetString("1", contractId);
            }
            if (!string.IsNullOrEmpty (buyId ))
            {
                dr.SetString("2", buyId);
            }
            if (!string.IsNullOrEmpty(buyNAME))
            {
                dr.SetString("3", buyNAME);
            }
            if (!string.IsNullOrEmpty(sellId))
            {
                dr.SetString("4", sellId);
            }
            if (!string.IsNullOrEmpty(sellName))
            {
                dr.SetString("5",sellName);
            }
            if (timeStart.HasValue)
            {
                dr.SetDate("6", timeStart.Value);
            }
            if (timeEnd.HasValue)
            {
                dr.SetDate("7", timeEnd.Value);
            }
            dr.SetInt("8", curPosition);
            dr.SetInt("9",perPage);
            logger.Debug(message.ToString());
            return message;
        }       
    }
}
