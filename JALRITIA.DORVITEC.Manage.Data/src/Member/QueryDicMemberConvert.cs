/*
 * Turns a member-id query response into a dictionary. Each member id found in the list group of
 * the first row becomes a key with an empty string value. Duplicate ids collapse into one key. A
 * message with no rows, or with a missing or empty group, yields an empty dictionary, never null.
 */
using System;
using JALRITIA.DORVITEC.Manage.Runtime;
using JALRITIA.Logs;
using JALRITIA.Net;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryDicMemberConvert : MessageConverter
    {
        private static Logger logger = LoggerManager.GetLogger(typeof(QueryDicMemberConvert));

        /// <summary>
        /// The group key and the per-row id key share the value "1". One is read from the header
        /// row and the other from each list row, so they do not clash.
        /// </summary>
        public const String MEMBER_ID_LIST = "1";
        public const String MEMBER_ID = "1";
     

        public object Convert(Message message)
        {
            logger.Debug("查询所有微信会员的会员编码信息应答包:" + message.ToString());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (message.Count > 0)
            {
                DataGroup datalist = message[0].GetGroup(MEMBER_ID_LIST);

                if (datalist != null&&datalist.Count>0)
                {
                    foreach (DataRow sub in datalist)
                    {
                        dic[sub.GetString(MEMBER_ID)] = "";

                    }
                }
 
            }
            return dic;
        }

    }
}
