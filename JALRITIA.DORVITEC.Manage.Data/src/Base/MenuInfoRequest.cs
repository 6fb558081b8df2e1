/*
 * Builds the request messages for adding, deleting, editing and listing menus (types 163 to 166)
 * and turns the matching replies into plain results. Each request method creates a message for the
 * active market through Packet.CreateRequestMessage and fills rows whose fields are keyed by the
 * strings "1", "2" and so on. It then logs the message at debug level and returns it. Each
 * response converter logs the reply and reads values back by the same numeric keys.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALRITIA.Net;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    #region 菜单管理 163 --166

    /// <summary>
    /// 菜单管理163 --166
    /// </summary>
    public class MenuInfoRequest
    {
        private static JALRITIA.Logs.Logger logger =
            JALRITIA.Logs.LoggerManager.GetLogger(typeof(MenuInfoRequest));
        /// <summary>
        /// 新增菜单
        /// </summary>
        public static Message MenuAdd(string menuName,long menuParentId, string menuIcon, long menuOrder,string menuFunction)
        {
            // One row carries the whole menu: name in field 1, parent id in 2, icon in 3, order in
            // 4 and function in 5.
            Message request = Packet.CreateRequestMessage("163", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);

            request.NewRow().SetString("1", menuName).SetLong("2", menuParentId).SetString("3", menuIcon).SetLong("4", menuOrder).SetString("5", menuFunction);
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        public static Message MenuDelete(List<string> menuIds)
        {
            Message request = Packet.CreateRequestMessage("164", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);

            // Each id becomes its own row, and strings that do not parse as long are skipped
            // without notice. For input ["12", "x", "7"] the message carries two rows, 12 and 7.
            // An empty or all-invalid list yields a request with no rows.
            long id = 0;
            foreach (string col in menuIds)
            {
                if (long.TryParse(col, out id))
                {
                    request.NewRow().SetLong("1", id);
                }
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 编辑菜单
        /// </summary>
        public static Message MenuEdit(string menuId,string menuName,string menuParentId, string menuIcon, string menuOrder,string menuFunction)
        {
            Message request = Packet.CreateRequestMessage("165", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            long id, pid, order;
            // All three numeric strings must parse. If any one fails, for example an empty
            // menuOrder, no row is added and the message is returned without data, including the
            // name, icon and function.
            if (long.TryParse(menuId, out id) && long.TryParse(menuParentId, out pid) && long.TryParse(menuOrder, out order))
            {
                // Field numbering shifts by one relative to MenuAdd because field 1 now holds the
                // menu id.
                request.NewRow().SetLong("1", id).SetString("2", menuName).SetLong("3", pid).SetString("4", menuIcon).SetLong("5", order).SetString("6", menuFunction);
            }
            logger.Debug(request.ToString());
            return request;
        }

        /// <summary>
        /// 查询菜单信息
        /// </summary>
        public static Message MenuQuery()
        {
            // The query takes no filter, so the message carries no rows.
            Message request = Packet.CreateRequestMessage("166", JALRITIA.DORVITEC.Manage.Runtime.RuntimeValues.ActiveMarketId);
            
            logger.Debug(request.ToString());
            return request;
        }
    }

   

    //新增菜单
    public class AddMenuInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(AddMenuInfoResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            //返回id
            if(!message.IsEmpty)
            {
                // The new menu id is read from field 1 of the first row and returned as a string;
                // an empty reply yields null.
                return message[0].GetLong("1").ToString();
            }
            return null;
        }
    }
    //编辑菜单
    public class EditMenuInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(EditMenuInfoResponse));

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            // Editing gives the caller no data, so null is returned whatever the reply holds.
            return null;
        }
    }
    //删除菜单信息
    public class DeleteMenuInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(DeleteMenuInfoResponse));
        public class DeleteResult
        {
            public long MenuId { get; private set; }
            public int FlagCode { get; private set; }

            public DeleteResult(long id, int flag)
            {
                MenuId = id;
                FlagCode = flag;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<DeleteResult> result = null;
            // Per-id results are collected only when the header response code is non-zero. A zero
            // code returns null, so callers must check for null before reading ids and flags.
            if (message.Header.GetInt(Packet.RESPONSE_CODE) != 0)
            {
                result = new List<DeleteResult>();
                foreach (DataRow row in message)
                {
                    result.Add(new DeleteResult(row.GetLong("1"), row.GetInt("2")));
                }
                
            }
            return result;
        }
    }
    /// <summary>
    /// 菜单信息
    /// </summary>
    public class QueryMenuInfoResponse : MessageConverter
    {
        private static JALRITIA.Logs.Logger logger = JALRITIA.Logs.LoggerManager.GetLogger(typeof(QueryMenuInfoResponse));

        public class MenuInfo
        {
            public long MenuId { get; private set; }
            public string MenuName { get; private set; }
            public long ParentId { get; private set; }
            public string Icon { get; private set; }
            public long Order { get; private set; }
            public string Function { get; private set; }

            public MenuInfo(long id, string name, long pId, string icon, long order, string function)
            {
                MenuId = id;
                MenuName = name;
                ParentId = pId;
                Icon = icon;
                Order = order;
                Function = function;
            }
        }

        public object Convert(Message message)
        {
            logger.Debug(message.ToString());
            List<MenuInfo> result = null;
            // An empty reply returns null rather than an empty list.
            if (!message.IsEmpty)
            {
                result = new List<MenuInfo>();
                foreach (DataRow row in message)
                {
                    // Fields 1 to 6 map in order to id, name, parent id, icon, order and function,
                    // the same layout MenuEdit sends.
                    result.Add(new MenuInfo(row.GetLong("1"), row.GetString("2"), row.GetLong("3"), row.GetString("4"), row.GetLong("5"), row.GetString("6")));
                }
            }
            return result;
        }
    }
        

    #endregion
}
