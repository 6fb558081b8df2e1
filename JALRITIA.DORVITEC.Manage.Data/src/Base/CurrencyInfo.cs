/*
 * Builds the request for message type 152, a currency lookup filtered optionally by id and name,
 * and turns the reply into a list of currency records. Request.Create stamps the message with the
 * active market id and writes the filters under string keys. Response.Convert reads each reply row
 * under its own key set, where keys 1 and 2 match the request's. Both sides log the full message
 * through the one static logger.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Logs;
using JALRITIA.Net;
using JALRITIA.DORVITEC.Manage.Runtime;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    public class CurrencyInfo
    {
        #region 消息类型定义
        /// <summary>
        /// 消息类型
        /// </summary>
        public const string MESSAGE_TYPE = "152";

        private static Logger logger = LoggerManager.GetLogger(typeof(CurrencyInfo));
        #endregion

        #region 数据结构
        /// <summary>
        /// The setters are internal, so code outside this assembly can only read these values;
        /// Response.Convert fills them from reply rows.
        /// </summary>
        public class Info
        {
            /// <summary>
            /// 币种Id
            /// </summary>
            public string CurId { get; internal set; }

            /// <summary>
            /// 币种名称
            /// </summary>
            public string CurName { get; internal set; }

            /// <summary>
            /// 币种单位
            /// </summary>
            public string CurUnit { get; internal set; }

            /// <summary>
            /// 货币缩写
            /// </summary>
            public string CurAb { get; internal set; }

            /// <summary>
            /// 国家
            /// </summary>
            public string Nation { get; internal set; }

            /// <summary>
            /// 国家缩写
            /// </summary>
            public string NationAb { get; internal set; }

            public override string ToString()
            {
                // Falls back to an empty string rather than null when no name is set, so a caller
                // that displays an Info never gets null from it.
                if (!string.IsNullOrEmpty(CurName))
                {
                    return CurName;
                }

                return string.Empty;
            }
        }
        #endregion

        #region 请求包
        public static class Request
        {
            //Field
            private const string CUR_ID = "1";
            private const string CUR_NAME = "2";

            /// <summary>
            /// 创建查询货币信息请求包
            /// </summary>
            public static Message Create(string curId = null, string curName = null)
            {
                Message msg = Packet.CreateRequestMessage(MESSAGE_TYPE, RuntimeValues.ActiveMarketId);

                DataRow row = msg.NewRow();
                // Empty strings are turned into null, so "" and null are passed the same way for
                // either filter.
                row.SetString(CUR_ID, string.IsNullOrEmpty(curId) ? null : curId).
                    SetString(CUR_NAME, string.IsNullOrEmpty(curName) ? null : curName);
                // When neither filter ends up in the row and the row reports itself empty, the row
                // at index 0 is removed and the request goes out with no row at all.
                if (row.IsEmpty)
                    msg.RemoveAt(0);

                logger.Debug("查询货币信息请求包:" + msg.ToString());
                return msg;
            }
        }
        #endregion

        #region 应答包
        public class Response : MessageConverter
        {
            //Field
            private const string CUR_ID = "1";
            private const string CUR_NAME = "2";
            private const string CUR_UNIT = "3";
            private const string CUR_AB = "4";
            private const string NATION = "5";
            private const string NATION_AB = "6";

            public object Convert(Message message)
            {
                logger.Debug("查询货币信息应答包:" + message.ToString());

                List<Info> list = new List<Info>();
                // One Info per reply row, with the six fields under keys 1 to 6; a reply with no
                // rows gives an empty list, not null.
                foreach (DataRow row in message)
                {
                    list.Add(new Info()
                    {
                        CurId = row.GetString(CUR_ID),
                        CurName = row.GetString(CUR_NAME),
                        CurUnit = row.GetString(CUR_UNIT),
                        CurAb = row.GetString(CUR_AB),
                        Nation = row.GetString(NATION),
                        NationAb = row.GetString(NATION_AB)
                    });
                }

                return list;
            }
        }
        #endregion
    }
}
