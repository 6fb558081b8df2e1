/*
 * Splits the rows of a contract deposit-position query response into two lists of
 * MemberPositionInfo, using the flag in field "4": rows where it is true go to the virtual list
 * and the rest go to the real list. Convert returns null for an empty message. Otherwise it
 * returns an object array whose element 0 is the virtual list and element 1 the real list, and
 * either list may be empty. Rows are split without reading the header's response code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Clearing.Delivery
{
    public class ContractFundPositionResponse : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(ContractFundPositionResponse));

        #region MessageConverter 成员

        public object Convert(Message message)
        {
            logger.Debug("合约定金持仓查询应答包" + message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }
            List<MemberPositionInfo> virtualPosition = null;
            List<MemberPositionInfo> realPosition = null;
            virtualPosition = new List<MemberPositionInfo>();
            realPosition = new List<MemberPositionInfo>();
            foreach (DataRow row in message)
            {
                //1=合约编号,2=会员ID,3=会员名称,4=是否做市商,5=持仓数量，6=保证金方式
                if (row.GetBool("4"))//虚拟持仓
                {
                    // Virtual rows ignore field "6" and always record DespositWay as true.
                    virtualPosition.Add(new MemberPositionInfo
                    {
                        ContractId = row.GetString("1"),
                        MemberId = row.GetString("2"),
                        MemberName = row.GetString("3"),
                        FundNum = row.GetLong("5"),
                        DespositWay = true,
                    });
                }
                else//真实持仓
                {
                    // For real rows, a null or empty field "6" makes DespositWay true, and GetBool
                    // is called only when a value is present.
                    realPosition.Add(new MemberPositionInfo
                    {
                        ContractId = row.GetString("1"),
                        MemberId = row.GetString("2"),
                        MemberName = row.GetString("3"),
                        FundNum = row.GetLong("5"),
                        DespositWay = string.IsNullOrEmpty(row.GetString("6")) ? true : row.GetBool("6"),
                    });
                }
            }
            // Callers must index the result by position: [0] is the virtual list and [1] is the
            // real list, in the order the lists were declared above.
            return new object[] { virtualPosition, realPosition };
        }

        #endregion

        /// <summary>
        /// Plain holder filled by Convert. FundNum comes from field "5", and DespositWay comes from
        /// field "6" or the true default.
        /// </summary>
        public class MemberPositionInfo
        {
            public string ContractId { get; set; }
            public string MemberId { get; set; }
            public string MemberName { get; set; }
            public long FundNum { get; set; }
            public bool DespositWay { get; set; }
        }
    }
}
