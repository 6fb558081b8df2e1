/*
 * Turns the market operator tree reply into a flat list of MarketNodeInfo, one per row. The tree
 * shape is carried only by each node's ParentId and ParentType, and the caller builds the tree
 * from them. An empty message gives null rather than an empty list.
 */
using JALRITIA.Logs;
using JALRITIA.Net;
using System;
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class QueryMarketTreeViewResponse : MessageConverter
    {
        #region MessageConverter 成员

        public object Convert(JALRITIA.Net.Message message)
        {
            logger.Debug(message.ToString());
            if (message.IsEmpty)
            {
                return null;
            }

            List<MarketNodeInfo> list = new List<MarketNodeInfo>();

            foreach (JALRITIA.Net.DataRow data in (JALRITIA.Net.DataGroup)message)
            {
                // Field 4 is read as an int into Type and field 6 as a bool into IsRoot; the other
                // fields are strings.
                list.Add(new MarketNodeInfo(
                    data.GetString("1"),
                    data.GetString("2"),
                    data.GetString("3"),
                    data.GetInt("4"),
                    data.GetString("5"),
                    data.GetBool("6")));
            }

            return list;
        }

        #endregion

        public static Logger logger = LoggerManager.GetLogger(typeof(QueryMarketTreeViewResponse));

        #region 市场操作员树节点信息
        public class MarketNodeInfo
        {
            #region 属性
            public string ID { get; private set; }

            public string Name { get; private set; }

            public string ParentId { get; private set; }

            public int Type { get; private set; }

            public string ParentType { get; private set; }

            public bool IsRoot { get; private set; }
            #endregion

            public MarketNodeInfo(string id, string name, string parentId, int type, string parentType, bool isRoot)
            {
                ID = id;
                Name = name;
                // A null or empty parent id becomes the text "root", so a row with field 3 empty
                // gets ParentId "root". IsRoot comes separately from field 6 and is not derived
                // from this value.
                ParentId = string.IsNullOrEmpty(parentId) ? "root" : parentId;
                Type = type;
                ParentType = parentType;
                IsRoot = isRoot;
            }

        }
        #endregion
    }
}
