/*
 * Binds key chords to plugin methods and keeps paired shortcut maps for tab pages. ExtendsCall
 * reads its chord table once in the static constructor. OnKeyDown turns a key event into the same
 * Keys value and looks it up, and Info.Invoke loads the assembly, creates the class and calls the
 * method with the form, sender, data and event objects. ConfigurationLoader is the shared step
 * that reads a properties file and hands it to a callback.
 */
namespace JALRITIA.DORVITEC.Trade
{
    using JALRITIA.DORVITEC.Trade.Controls;
    using JALRITIA.DORVITEC.Trade.Data;
    using JALRITIA.Net;
    using JALRITIA.Utils;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Maps a key chord to a plugin method read from DORVITEC.Extends.properties, one
    /// "chord=dll,class,method" entry per line.
    /// </summary>
    internal static class ExtendsCall
    {
        private const string fileName = "DORVITEC.Extends.properties";
        private static Dictionary<Keys, Info> es = new Dictionary<Keys, Info>();

        static ExtendsCall()
        {
            if (File.Exists(UserConfig.HOME + "DORVITEC.Extends.properties"))
            {
                Properities properities = new Properities();
                try
                {
                    // A read failure is ignored, so the loop below runs over whatever entries the
                    // object holds.
                    properities.ReLoad(UserConfig.HOME + "DORVITEC.Extends.properties");
                }
                catch
                {
                }
                // Keys are chord text such as "Ctrl+F5", parsed by KeysConverter. A chord it
                // cannot parse throws and only that entry is skipped, and a repeated chord keeps
                // the last entry read.
                KeysConverter converter = new KeysConverter();
                foreach (KeyValuePair<string, string> pair in properities)
                {
                    string[] parts = pair.Value.Split(new char[] { ',' });
                    // Values with fewer than three comma parts are ignored, and parts beyond the
                    // third are unused.
                    if (parts.Length >= 3)
                    {
                        try
                        {
                            es[(Keys) converter.ConvertFrom(pair.Key)] = new Info { Dll = UserConfig.HOME + parts[0].Trim(), Class = parts[1].Trim(), Method = parts[2].Trim() };
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        public static bool OnKeyDown(KeyEventArgs e, Form owner, ISender sender, IDatas datas, ControlEvents events)
        {
            if (es.Count > 0)
            {
                // Modifier flags are OR-ed onto KeyCode so the value equals what KeysConverter
                // produced; for example, Ctrl pressed with F5 gives Keys.F5 | Keys.Control.
                Keys keyData = e.KeyCode;
                if (e.Alt)
                {
                    keyData |= Keys.Alt;
                }
                if (e.Shift)
                {
                    keyData |= Keys.Shift;
                }
                if (e.Control)
                {
                    keyData |= Keys.Control;
                }
                Info info = null;
                if (es.TryGetValue(keyData, out info))
                {
                    try
                    {
                        info.Invoke(new object[] { owner, sender, datas, events });
                        // True means the plugin ran without throwing. Any failure, from a missing
                        // assembly to an exception inside the plugin, is swallowed and the method
                        // returns false.
                        return true;
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }

        public class Info
        {
            public string Class { get; set; }

            public string Dll { get; set; }

            public string Method { get; set; }

            public object Invoke(params object[] parameters)
            {
                // Dll already carries the HOME prefix from the static constructor.
                Assembly assembly = Assembly.LoadFrom(this.Dll);
                // Class must be the full type name; an unknown name gives null, and the next call
                // then throws, which OnKeyDown catches. A new instance is made on every call, so
                // the type needs a public parameterless constructor and keeps no state between key
                // presses.
                Type type = assembly.GetType(this.Class);
                object instance = Activator.CreateInstance(type);
                // GetMethod finds a public method by name only, so the target must accept the four
                // arguments in the order OnKeyDown passes them.
                MethodInfo method = type.GetMethod(this.Method);
                return method.Invoke(instance, parameters);
            }
        }
    }

    internal static class ConfigurationLoader
    {
        public static void LoadConfig(string fileName, Action<Properities> callback)
        {
            Properities properities = new Properities();
            // Errors from reading the file are not caught here; each caller decides whether to
            // swallow or rethrow them.
            properities.ReLoad(fileName);
            callback(properities);
        }
    }

    internal class Shortcutses
    {
        private object locker = new object();
        private Dictionary<Keys, Shortcuts> dic;
        private Dictionary<TabPage, Shortcuts> pageMap;

        public Shortcutses()
        {
            this.pageMap = new Dictionary<TabPage, Shortcuts>();
            this.dic = new Dictionary<Keys, Shortcuts>();
        }

        public void ForEach(Action<Shortcuts> action)
        {
            lock (this.locker)
            {
                // The action runs while the lock is held, so it must not set entries on this
                // object, since that would change the dictionary during enumeration. A Shortcuts
                // stored under several keys is visited once per key.
                using (Dictionary<Keys, Shortcuts>.ValueCollection.Enumerator enumerator = this.dic.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        action(enumerator.Current);
                    }
                }
            }
        }

        public Shortcuts this[TabPage page]
        {
            get
            {
                Shortcuts shortcuts = null;
                lock (this.locker)
                {
                    this.pageMap.TryGetValue(page, out shortcuts);
                }
                return shortcuts;
            }
            set
            {
                lock (this.locker)
                {
                    // Setting by page also files the value under its own Keys. A key previously
                    // stored for the same page stays in the key map.
                    this.pageMap[page] = value;
                    this.dic[value.Keys] = value;
                }
            }
        }

        public Shortcuts this[Keys keys]
        {
            get
            {
                Shortcuts shortcuts = null;
                lock (this.locker)
                {
                    this.dic.TryGetValue(keys, out shortcuts);
                }
                return shortcuts;
            }
            set
            {
                lock (this.locker)
                {
                    // Setting by key also files the value under its own TabPage, so both maps can
                    // reach it. A null value throws here before either map changes.
                    this.pageMap[value.TabPage] = value;
                    this.dic[keys] = value;
                }
            }
        }
    }

    internal class Shortcuts
    {
        public Shortcuts(string name, Keys keys, TabPage tabPage)
        {
            this.Name = name;
            this.Keys = keys;
            this.TabPage = tabPage;
        }

        public string Name { get; private set; }

        public Keys Keys { get; private set; }

        public TabPage TabPage { get; private set; }
    }
}
