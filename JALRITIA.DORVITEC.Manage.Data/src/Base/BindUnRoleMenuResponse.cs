/*
 * Turns the reply to a role–menu bind or unbind request into a list of BindUnResult records, one
 * per data row, each holding a role ID, a menu ID and a flag read from tags 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    /// <summary>
    /// 绑定解绑角色菜单
    /// </summary>
    public class BindUnRoleMenuResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(BindUnRoleMenuResponse));

        #region Response

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<BindUnResult> results = null;

            // The list is built only when the header response code is nonzero; a zero code leaves
            // results null, and that null is what Convert returns.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                results = new List<BindUnResult>();
                foreach (DataRow row in message)
                {
                    results.Add(new BindUnResult(row.GetLong("1"),
                        row.GetLong("2"),
                        row.GetInt("3")));
                }
            }

            return results;
        }

        /// <summary>
        /// The private setters fix a result's values once it is parsed, so callers can read them
        /// but not change them.
        /// </summary>
        public class BindUnResult
        {
            #region --构造--

            public BindUnResult(long roleId, long menuId, int flag)
            {
                RoleId = roleId;
                MenuId = menuId;
                Flag = flag;
            }
            #endregion

            #region --属性--

            public long RoleId { get; private set; }

            public long MenuId { get; private set; }

            public int Flag { get; private set; }
            #endregion
        }
        #endregion
    }
}
