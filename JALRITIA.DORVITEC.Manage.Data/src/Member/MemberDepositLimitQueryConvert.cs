/*
 * Converts the reply to the member deposit limit query into a page of MemberDepositLimit items.
 * The first row carries the paging values under "1" to "3" and a nested group under "4", and each
 * row of that group becomes one item. A message with no rows yields null.
 */
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class MemberDepositLimitQueryConvert : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(MemberDepositLimitQueryConvert));

        /// <summary>
        /// Appends one item per group row to the given list; a null or empty group adds nothing.
        /// </summary>
        public static void Parse(DataGroup group, ref List<MemberDepositLimit> list)
        {
            if (group != null && group.Count > 0)
            {
                foreach (DataRow item in group)
                {
                    MemberDepositLimit item2 = new MemberDepositLimit
                    {
                        MemberId = item.GetString("1"),
                        FullNmae = item.GetString("2"),
                        FundTotal = item.GetLong("3"),
                        FundLeft = item.GetLong("4"),
                        Fund = item.GetLong("5")
                    };
                    list.Add(item2);
                }
            }
        }

        public object Convert(Message message)
        {
            logger.Debug("查询微信会员入金限制信息应答包:" + message);
            PageResult<MemberDepositLimit> pageResult = null;
            if (message.Count > 0)
            {
                // A missing group still gives a page, with an empty list.
                DataGroup group = message[0].GetGroup("4");
                List<MemberDepositLimit> list = new List<MemberDepositLimit>((group == null) ? 0 : group.Count);
                int curPosition = message[0].GetInt("1");
                int perPage = message[0].GetInt("2");
                int totalCount = message[0].GetInt("3");
                pageResult = new PageResult<MemberDepositLimit>(curPosition, perPage, totalCount, list);
                // Parse runs after the PageResult is built and adds to the same list object that
                // was passed to its constructor.
                MemberDepositLimitQueryConvert.Parse(group, ref list);
            }
            return pageResult;
        }
    }
}
