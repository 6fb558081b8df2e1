/*
 * Converts a menu response message into a flat list of menu items, reading six string columns from
 * each row by key. Nesting is not built here and is left to the caller through ParentId.
 */
using JALRITIA.Net;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.DORVITEC.Login
{
    static class Menus
    {
        public const string MessageType = "5";
        public static List<MenuItem> ResponseMenu(Message message)
        {
            // A null result, not an empty list, means a non-zero response code, so callers must
            // check for null. A successful response with no rows gives an empty list.
            List<MenuItem> list = null;
            // Relies on a conversion from Message to DataGroup so that the rows can be enumerated.
            DataGroup response = message;
            if (message.Header.GetInt(Packet.RESPONSE_CODE) == 0)
            {
                list = new List<MenuItem>();
                foreach (DataRow fs in response)
                {
                    // Each row becomes one item, and its values are read by the Response keys.
                    MenuItem details = new MenuItem();
                    details.MenuId = fs.GetString(Response.MENU_ID);
                    details.MenuName = fs.GetString(Response.MENU_NAME);
                    details.ParentId = fs.GetString(Response.PARENT_ID);
                    details.Icon = fs.GetString(Response.ICON);
                    details.Order = fs.GetString(Response.ORDER);
                    details.Function = fs.GetString(Response.FUNCTION);
                    list.Add(details);
                }
            }
            return list;
        }

        public class MenuItem
        {
            public string MenuId { get; set; }
            public string MenuName { get; set; }
            public string ParentId { get; set; }
            public string Icon { get; set; }
            /// <summary>
            /// Order is kept as text, so sorting by it is lexical: "10" sorts before "2".
            /// </summary>
            public string Order { get; set; }
            public string Function { get; set; }
        }

        public class Response
        {
            public const string MENU_ID = "1";
            public const string MENU_NAME = "2";
            public const string PARENT_ID = "3";
            public const string ICON = "4";
            public const string ORDER = "5";
            public const string FUNCTION = "6";
        }
    }
}
