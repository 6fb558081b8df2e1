/*
 * Builds the menu tree from a comma-separated menu file. MenuConfig.Load parses each line into a
 * Menu and adds it to a Menus map keyed by id, carrying expand and selection state over from the
 * previous Menus. It then calls InitMenu, which links each menu to its parent and puts menus with
 * an unknown parent id under a hidden root. RootMenus exposes that top level.
 */
namespace JALRITIA.DORVITEC.Manage.Runtime
{
    using System;
    using System.Collections.Generic;
    using JALRITIA.Utils;

    public class Menu
    {
        public string ServiceId { get; private set; }
        public long Id { get; private set; }
        public string Name { get; private set; }
        public long ParentId { get; private set; }
        public string Icon { get; set; }
        public string SelectedIcon { get; set; }
        public long Order { get; set; }
        public string DllName { get; set; }
        public string Type { get; set; }

        public bool HasPermission { get; set; }
        public bool IsExpand { get; set; }
        public bool IsSelected { get; set; }
        public object TreeNode { get; set; }

        /// <summary>
        /// Children starts empty and permission off; Parent and Children are filled in later by
        /// Menus.InitMenu.
        /// </summary>
        internal Menu(string serviceId, long id, string name, long parentId)
        {
            ServiceId = serviceId;
            Id = id;
            Name = name;
            ParentId = parentId;
            HasPermission = false;
            Children = new List<Menu>();
        }

        public Menu Parent { get; internal set; }

        public List<Menu> Children { get; internal set; }

        /// <summary>
        /// True for a menu that no other menu names as its parent, once InitMenu has run.
        /// </summary>
        public bool IsLeaf { 
            get
            {
                return Children.Count == 0;
            }
        }
    }

    public class Menus
    {
        /// <summary>
        /// Hidden node with id 0, never added to the id map, that collects the top-level menus.
        /// </summary>
        private Menu root;
        public Dictionary<long, Menu> menus { get; private set; }

        internal Menus()
        {
            root = new Menu("", 0, "", 0);
            menus = new Dictionary<long, Menu>();
        }

        public Menu[] RootMenus{
            get{
                return root.Children.ToArray();
            }
        }

        /// <summary>
        /// Returns null for an unknown id, which InitMenu and MenuConfig.Load rely on.
        /// </summary>
        public Menu this[long id]
        {
            get
            {
                Menu menu;
                menus.TryGetValue(id, out menu);
                return menu;
            }
        }

        public void Add(Menu menu)
        {
            // A later menu with the same id replaces the earlier one.
            menus[menu.Id] = menu;
        }

        //初始化菜单层级
        public void InitMenu()
        {
            Menu parentMenu;
            // Children lists are appended to and never cleared. A menu whose ParentId is missing
            // from the map, 0 included, goes under root. Sibling order follows dictionary
            // enumeration, not the Order property.
            foreach (Menu menu in menus.Values)
            {
                parentMenu = this[menu.ParentId];
                if(parentMenu==null){
                    parentMenu = root;
                }
                menu.Parent = parentMenu;
                parentMenu.Children.Add(menu);
            }
        }
    }

    class MenuConfig
    {
        /// <summary>
        /// Line format: serviceId, id, parentId, name, then optionally icon, selected icon, order
        /// and dll#type. Example: "S1, 12, 3, Orders, a.png, b.png, 2, Orders.dll#Orders.View"
        /// gives id 12 under parent 3, Order 2, DllName "Orders.dll" and Type "Orders.View". Lines
        /// with fewer than three commas are skipped, and a non-numeric id or parent id makes
        /// Convert.ToInt64 throw out of Load.
        /// </summary>
        public static Menus Load(string menuFilePath, Menus old)
        {
            Menus menus = new Menus();
            using (ConfigLineReader reader = new ConfigLineReader(menuFilePath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line) || line.StartsWith("#"))
                        continue;
                    int index = line.IndexOf(',');
                    if (index == -1)
                    {
                        continue;
                    }
                    String serviceId = line.Substring(0, index).Trim();
                    int index2 = line.IndexOf(',', index + 1);
                    if (index2 == -1)
                    {
                        continue;
                    }
                    long id = Convert.ToInt64(line.Substring(index + 1, index2 - index - 1).Trim());
                    index = line.IndexOf(',', index2 + 1);
                    if (index == -1)
                    {
                        continue;
                    }
                    long parentId = Convert.ToInt64(line.Substring(index2 + 1, index - index2 - 1).Trim());
                    index2 = line.IndexOf(',', index + 1);
                    if (index2 == -1)
                    {
                        index2 = line.Length;
                    }
                    String name = line.Substring(index + 1, index2 - index - 1).Trim();
                    Menu menu = new Menu(serviceId, id, name, parentId);
                    menus.Add(menu);
                    // Keeps the tree's expand and selection state across a reload, matched by id.
                    if (old != null)
                    {
                        Menu oldMenu = old[id];
                        if (oldMenu != null)
                        {
                            menu.IsExpand = oldMenu.IsExpand;
                            menu.IsSelected = oldMenu.IsSelected;
                        }
                    }

                    // When name was the last field, index2 equals the line length and the optional
                    // fields are skipped. Each optional field needs a comma after it to be read.
                    index = index2 < line.Length ? line.IndexOf(',', index2 + 1) : -1;
                    if (index == -1)
                    {
                        continue;
                    }
                    menu.Icon = line.Substring(index2 + 1, index - index2 - 1).Trim();

                    index2 = line.IndexOf(',', index + 1);
                    if (index2 == -1)
                    {
                        continue;
                    }

                    menu.SelectedIcon = line.Substring(index + 1, index2 - index - 1).Trim();

                    index = line.IndexOf(',', index2 + 1);
                    if (index == -1)
                    {
                        continue;
                    }
                    long order;
                    // An unparsable order leaves Order at 0 instead of dropping the line.
                    if (long.TryParse(line.Substring(index2 + 1, index - index2 - 1).Trim(), out order))
                    {
                        menu.Order = order;
                    }

                    String para = line.Substring(index + 1).Trim();
                    // Without a '#', the trailing text is ignored and DllName and Type stay null.
                    index = para.IndexOf('#');
                    if (index == -1)
                    {
                        continue;
                    }
                    menu.DllName = para.Substring(0, index);
                    menu.Type = para.Substring(index + 1);
                }
            }
            menus.InitMenu();
            return menus;
        }
    }
}
