/*
 * Parses the paged reply of a role–menu query into a PageResult of RoleMenu entries. Convert reads
 * only the first data row: its group 4 holds one row per role, and each role row's group 5 holds
 * the menus assigned to that role, which become MenuInfo objects. The paging numbers come from
 * fields 1 to 3 of that same first row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    public class QueryMenuRoleResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryMenuRoleResponse));

        #region Response

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());

            PageResult<RoleMenu> result = null;

            // An empty message yields null rather than an empty page.
            if (!message.IsEmpty)
            {
                DataRow row = message[0];

                DataGroup menusG = row.GetGroup("4");

                List<RoleMenu> ruleMenus = null;
                // When group 4 is absent the role list stays null, but a PageResult is still built
                // from the paging fields.
                if (menusG != null)
                {
                    ruleMenus = new List<RoleMenu>();
                    foreach (DataRow r in menusG)
                    {
                        List<MenuInfo> list = new List<MenuInfo>();
                        DataGroup lG = r.GetGroup("5");
                        foreach (DataRow l in lG)
                        {
                            list.Add(new MenuInfo(l.GetLong("1"),
                                l.GetString("2"),
                                l.GetLong("3")));
                        }
                        // Role tag 4 is checked for null before GetDate, so a role with no
                        // operator time gets a null OperatorTime instead of a date read from a
                        // missing field.
                        ruleMenus.Add(new RoleMenu(r.GetLong("1"),
                            r.GetString("2"),
                            r.GetLong("3"),
                            r["4"] == null ? null : new DateTime?(r.GetDate("4")),
                            list));
                    }
                }

                // The tags are passed in the order 2, 3, 1, not numerically; keep this order when
                // editing the call, because the constructor takes its three ints by position.
                result = new PageResult<RoleMenu>(row.GetInt("2"),
                    row.GetInt("3"), row.GetInt("1"), ruleMenus);
            }

            return result;
        }

        /// <summary>
        /// 角色菜单信息
        /// </summary>
        public class RoleMenu
        {
            #region --构造--

            /// <summary>
            /// The id argument becomes OperatorId, and menuList keeps the passed list reference as
            /// is, so a null list from the caller stays null.
            /// </summary>
            public RoleMenu(long roleId, string name, long id, DateTime? dt, List<MenuInfo> list)
            {
                RoleId = roleId;
                RoleName = name;
                OperatorId = id;
                OperatorTime = dt;
                menuList = list;
            }
            #endregion

            #region --属性--
            /// <summary>
            /// 角色ID
            /// </summary>
            public long RoleId { get; private set; }
            /// <summary>
            /// 角色名称
            /// </summary>
            public string RoleName { get; private set; }
            /// <summary>
            /// 操作人
            /// </summary>
            public long OperatorId { get; private set; }
            /// <summary>
            /// 操作时间
            /// </summary>
            public DateTime? OperatorTime { get; private set; }
            /// <summary>
            /// 菜单列表
            /// </summary>
            public List<MenuInfo> menuList;
            #endregion

        }
        /// <summary>
        /// 菜单信息
        /// </summary>
        public class MenuInfo
        {
            #region --构造--

            public MenuInfo(long id, string name, long pId)
            {
                MenuId = id;
                MenuName = name;
                ParentMenuId = pId;
            }
            #endregion

            #region --属性--

            public long MenuId { get; private set; }

            public string MenuName { get; private set; }

            public long ParentMenuId { get; private set; }
            #endregion

        }

        #endregion
    }
}
