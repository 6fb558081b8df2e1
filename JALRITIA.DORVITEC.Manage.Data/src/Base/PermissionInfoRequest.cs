/*
 * Builds request messages for role-menu permission work: a paged role-menu query, a batch of
 * role-menu bind or unbind changes, and a paged query filtered by an optional alias. Each method
 * creates a request for the active market id, fills rows under numbered field tags, logs it at
 * debug level and returns it without sending it.
 */
using System.Collections.Generic;
using JALRITIA.Net;
using JALRITIA.Logs;

namespace JALRITIA.DORVITEC.Manage.Data.Base
{
    public class PermissionInfoRequest
    {
        /// <summary>
        /// Value for one row of a bind or unbind batch; the setters are internal, so code outside
        /// this assembly fills it only through the constructor.
        /// </summary>
        public class RoleMenuChange
        {
            public long RoleId { get; internal set; }

            public long MenuId { get; internal set; }

            public int OperatorType { get; internal set; }

            public RoleMenuChange(long roleId, long menuId, int type)
            {
                RoleId = roleId;
                MenuId = menuId;
                OperatorType = type;
            }
        }

        private static Logger logger = LoggerManager.GetLogger(typeof(PermissionInfoRequest));
        
        public static Message RoleMenuQuery(int curPosition, int perPage)
        {
            Message request = Packet.CreateRequestMessage("167", Runtime.RuntimeValues.ActiveMarketId);
            DataRow row = request.NewRow();
            row.SetInt("1", curPosition).SetInt("2", perPage);
            logger.Debug(request.ToString());

            return request;
        }

        public static Message RoleMenuBindUn(List<RoleMenuChange> list)
        {
            Message request = Packet.CreateRequestMessage("168", Runtime.RuntimeValues.ActiveMarketId);
            // One row per change, so three changes give three rows; an empty list gives a request
            // with no rows.
            foreach (RoleMenuChange change in list)
            {
                DataRow row = request.NewRow();
                row.SetLong("1", change.RoleId).SetLong("2", change.MenuId).SetInt("3", change.OperatorType);
            }

            logger.Debug(request.ToString());

            return request;
        }

        public static Message UnBindTraderQuery(string alias, int start, int limit)
        {
            Message request = Packet.CreateRequestMessage("169", Runtime.RuntimeValues.ActiveMarketId);

            DataRow row = request.NewRow();
            // Field 1 is left out for a null or empty alias, so the request then carries only the
            // paging fields 2 and 3.
            if (!string.IsNullOrEmpty(alias))
            {
                row.SetString("1", alias);
            }
            row.SetInt("2", start).SetInt("3", limit);

            logger.Debug(request.ToString());

            return request;
        }
    }
}
