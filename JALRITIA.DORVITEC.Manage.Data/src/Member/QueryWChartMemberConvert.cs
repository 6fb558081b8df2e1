/*
 * Parses the paged answer that lists WChartMemberInfo records. Convert reads only the first row of
 * the message, which holds the paging values under tags 1 to 3 and a nested group under tag 4.
 * Parse then turns each row of that group into a WChartMemberInfo and appends it to the list. No
 * response code is checked here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    /// <summary>
    /// 查询微信开户应答
    /// </summary>
    public class QueryWChartMemberConvert : MessageConverter
    {
        static Logger logger = LoggerManager.GetLogger(typeof(QueryWChartMemberConvert));

        static public void Parse(DataGroup group, ref List<WChartMemberInfo> list)
        {
            WChartMemberInfo data;

            foreach (DataRow row in group)
            {
                // The tags run from 1 to 14, except that Status is tag 11 and Remark tag 10;
                // OperateTime is the only value read as a date.
                data = new WChartMemberInfo()
                {
                    MemberId = row.GetString("1"),                    
                    FullName = row.GetString("2"),
                    MobilePhone = row.GetString("3"),
                    CertificateType = row.GetString("4"),
                    CertificateNo = row.GetString("5"),
                    BankName = row.GetString("6"),
                    BankAddress = row.GetString("7"),
                    BankAccount = row.GetString("8"),
                    Address = row.GetString("9"),
                    Status = row.GetString("11"),
                    Remark = row.GetString("10"),
                    Operator = row.GetString("12"),
                    OperateTime = row.GetDate("13"),
                    Seq = row.GetString("14")
                };

                list.Add(data);

            }
        }

        public object Convert(Message message)
        {
            logger.Debug("查询微信开户会员信息应答包:" + message.ToString());

            //分页返回数据
            PageResult<WChartMemberInfo> pageResult = null;
            //数据存放List对象
            List<WChartMemberInfo> list = null;

            // A message with no rows at all gives null rather than an empty page.
            if (message.Count > 0)
            {
                DataRow row = message[0];

                DataGroup group = row.GetGroup("4");

                // The capacity is the group size, or zero when tag 4 is absent, in which case the
                // page holds an empty list.
                list = new List<WChartMemberInfo>(group == null ? 0 : group.Count);

                int start = row.GetInt("1");
                int count = row.GetInt("2");
                int total = row.GetInt("3");

                // The page is created before Parse adds items to the same list object.
                pageResult = new PageResult<WChartMemberInfo>(start, count, total, list);

                if (group != null)
                {
                    Parse(group, ref list);
                }
            }

            return pageResult;
        }

    }
}
