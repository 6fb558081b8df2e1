/*
 * Converts the paged reply that lists traders not yet bound into a PageResult of UnBindTraderInfo
 * items. The paging counts and the trader group come from the first data row, and each group row
 * becomes one trader with an ID, a name and an alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    /// <summary>
    /// 未绑定用户查询应答
    /// </summary>
    public class UnBindTraderQueryResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(UnBindTraderQueryResponse));

        #region Response

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            if (message.IsEmpty)
            {
                return null;
            }

            // Page values come from tags 3, 4 and 2 of the first row, taken in that order as
            // total, page count and current page.
            int total = message[0].GetInt("3");
            int totalPage = message[0].GetInt("4");
            int curentPage = message[0].GetInt("2");
            DataGroup group = message[0].GetGroup("1");
            // Capacity is preset to the group's row count, or to 0 when group 1 is missing; in
            // that case the page holds an empty list rather than null.
            List<UnBindTraderInfo> infos = new List<UnBindTraderInfo>(group == null ? 0 : group.Count);
            PageResult<UnBindTraderInfo> result = new PageResult<UnBindTraderInfo>(total, totalPage, curentPage, infos);
            if (group != null)
            {
                foreach (DataRow row in group)
                {
                    infos.Add(new UnBindTraderInfo(row.GetLong("1"),
                        row.GetString("2"),
                        row.GetString("3")));
                }
            }
            return result;
        }

        public class UnBindTraderInfo
        {
            public UnBindTraderInfo(long id, string name, string alias)
            {
                Id = id;
                Name = name;
                Alias = alias;
            }

            public long Id { get; private set; }

            public string Name { get; private set; }

            public string Alias { get; private set; }

            /// <summary>
            /// Never returns null: a null or empty Name yields string.Empty, and Alias is not used
            /// as a fallback.
            /// </summary>
            public override string ToString()
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    return Name;
                }

                return string.Empty;
            }
        }
        #endregion
    }
}
