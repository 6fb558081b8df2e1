/*
 * Wraps a few Windows shell and user32 calls: reading a file's icon, and adding custom items to a
 * form's system menu and running their handlers. SystemMenuCollections records items in the order
 * they are added and also indexes them by id. Ordinary items get ids from 1001 upward, and
 * separators get id 0. InitSystemMenu inserts the recorded items into the form's system menu, so
 * items must be added before it runs. OnWndProc is fed the form's window messages, maps the
 * WM_SYSCOMMAND id back to its item and invokes its handler.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace EvvoVo.Trading.Strategy
{
    /// <summary>
    /// Mirrors the native shell file-info structure. Field order and the fixed string sizes of 260
    /// and 80 must match it, because GetIcon passes Marshal.SizeOf of this struct as the size
    /// argument.
    /// </summary>
    public struct SHFILEINFO
    {
        internal IntPtr hIcon;
        internal IntPtr iIcon;
        uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        string szTypeName;
    }

    internal class Win32
    {
        //标志字
        const uint SHGFI_ICON = 0x000000100;
        //标志FILEINFO结构中包含大图标
        const uint SHGFI_LARGEICON = 0x000000000;
        //标志FILEINFO结构中包含小图标
        const uint SHGFI_SMALLICON = 0x000000001;

        [DllImport("shell32.dll")]
        static extern IntPtr SHGetFileInfo(string pszPath,
            uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("shell32.dll")]
        static extern uint ExtractIconEx(string lpszFile,
            int nIconIndex, int[] phiconLarge, int[] phiconSmall, uint nIcons);



        /// <summary>
        /// Passing only SHGFI_ICON asks for the large icon, because SHGFI_LARGEICON is zero. The
        /// return value of SHGetFileInfo is not checked, so the result depends only on what was
        /// written into hIcon.
        /// </summary>
        public static Icon GetIcon(string fullName)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            //获取图标句柄
            SHGetFileInfo(fullName, 0, ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                SHGFI_ICON
                );

            return Icon.FromHandle(shinfo.hIcon);
        }


        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);
        [DllImport("user32.dll")]
        static extern bool InsertMenu(IntPtr hMenu, int wPosition, int wFlags, int wIDNewItem, string lpNewItem);

        public const int WM_SYSCOMMAND = 0x112;
        public const int MF_SEPARATOR = 0x00000800;
        public const int MF_BYPOSITION = 0x400;
        public const int MF_STRING = 0x0;

        
        public const int MF_REMOVE = 0x1000;
        /// <summary>
        /// Inserts each item by position, from position 5 downward in list order, using the item's
        /// own style flags. Where user32 or its entry points cannot be loaded, the exceptions are
        /// swallowed and the form gets no extra items.
        /// </summary>
        public static void InitSystemMenu(Form form, SystemMenuCollections menus)
        {
            try
            {
            IntPtr hMenu = Win32.GetSystemMenu(form.Handle, false);
            int i = 5;
            foreach (SystemMenu item in menus)
            {
                Win32.InsertMenu(hMenu, i++, item.Style, item.MenuId, item.MenuName);
            }
            }
            catch (DllNotFoundException) { }        // no user32 (Mono on Linux): no system menu items
            catch (EntryPointNotFoundException) { }
        }
        /// <summary>
        /// Every WM_SYSCOMMAND is looked up by its WParam. System commands whose ids were never
        /// added find no item and are ignored, and separators have no handler.
        /// </summary>
        public static void OnWndProc(SystemMenuCollections menus, ref Message msg)
        {

            if (msg.Msg == Win32.WM_SYSCOMMAND)//处理windows消息
            {
                SystemMenu menu = menus[msg.WParam.ToInt32()];
                if (menu != null && menu.EventHandler != null)
                    menu.EventHandler();
            }

        }
    }

    internal class SystemMenuCollections:IEnumerable<SystemMenu>
    {
        Dictionary<int, SystemMenu> dic;
        List<SystemMenu> menus;
        /// <summary>
        /// Ids are assigned by pre-increment, so the first ordinary item gets 1001, the next 1002,
        /// and so on.
        /// </summary>
        int userMessageCode = 1000;//位置为用户自定义消息码开始

        public SystemMenuCollections()
        {
            menus = new List<SystemMenu>();
            dic = new Dictionary<int, SystemMenu>();
        }

        /// <summary>
        /// All separators share id 0, so the dictionary keeps only the last one. That is harmless
        /// because they carry no handler.
        /// </summary>
        public void AddSeparator()
        {
            lock (menus)
            {
                SystemMenu item = new SystemMenu()
                {
                    Style = Win32.MF_SEPARATOR | Win32.MF_BYPOSITION,
                    MenuId = 0,
                    MenuName = string.Empty,
                    EventHandler = null
                };
                menus.Add(item);
                dic[item.MenuId] = item;
            }
        }
        public void Add(string menuName,MethodInvoker handler)
        {
            lock (menus)
            {
                SystemMenu item = new SystemMenu()
                {
                    Style = Win32.MF_BYPOSITION,
                    MenuId = (userMessageCode = userMessageCode + 1),
                    MenuName = menuName,
                    EventHandler = handler
                };
                menus.Add(item);
                dic[item.MenuId] = item;
            }
        }
        /// <summary>
        /// Returns null for an id that was never added. It does not throw.
        /// </summary>
        public SystemMenu this[int menuId]
        {
            get
            {
                SystemMenu item;
                lock (dic)
                {
                    dic.TryGetValue(menuId, out item);
                }
                return item;

            }
        }
        /// <summary>
        /// Enumerates in insertion order, which sets the order in which InitSystemMenu places
        /// items.
        /// </summary>
        public IEnumerator<SystemMenu> GetEnumerator()
        {
            return menus.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
    /// <summary>
    /// One system menu entry, holding the insert flags, the command id that comes back in
    /// WM_SYSCOMMAND, its caption and its click handler.
    /// </summary>
    internal class SystemMenu
    {
        public int Style { get; internal set; }
        public int MenuId { get; internal set; }
        public string MenuName { get; internal set; }
        public MethodInvoker EventHandler { get; internal set; }
    }
}
