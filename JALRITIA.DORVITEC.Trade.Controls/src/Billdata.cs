using JALRITIA.DORVITEC.Trade.Data;
using System;
using System.IO;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// Lists the report folders and files saved for one user.
    /// </summary>
    internal class BillData
    {
        private const string REPORTS_HOME = "data/{0}/Reports/";

        private const string FILE = "data/{0}/Reports/{1}/{2}/{3}";

        public static string GetReportsHome(string userId)
        {
            return string.Format(UserConfig.HOME + REPORTS_HOME, userId);
        }

        public static void Load(string userId, Action<CallBackData> callback)
        {
            string path = GetReportsHome(userId);
            DirectoryInfo info = new DirectoryInfo(path);

            // A user with no reports folder gets no callbacks at all.
            if (info.Exists)
            {
                int level = 0;
                Children(info, callback, ref level);
            }
        }

        /// <summary>
        /// Depth-first: each folder is reported before its contents, and all subfolders of a folder
        /// come before its files. Entries directly under the reports home have Level 0.
        /// </summary>
        private static void Children(DirectoryInfo info, Action<CallBackData> callback, ref int level)
        {
            // _level keeps the value on entry, and children receive _level + 1, so the increment
            // of level does not set their depth.
            int _level = level++;

            foreach (var dInfo in info.GetDirectories())
            {
                callback(new CallBackData
                {
                    DirectoryInfo = dInfo,
                    Level = _level
                });

                int childLevel = _level + 1;
                Children(dInfo, callback, ref childLevel);
            }

            foreach (var fInfo in info.GetFiles())
            {
                callback(new CallBackData
                {
                    FileInfo = fInfo,
                    Level = _level
                });
            }
        }

        public class CallBackData
        {

            public DirectoryInfo DirectoryInfo { get; internal set; }
            public FileInfo FileInfo { get; internal set; }
            public int Level { get; internal set; }

            /// <summary>
            /// Containing folders relative to the reports home, joined by "::"; empty at Level 0.
            /// Example: a/b/x.txt has Level 2 and gives "a::b".
            /// </summary>
            public string ParentName {
                get {

                    if (Level < 1) return string.Empty;

                    DirectoryInfo info = null;
                    string name = string.Empty;
                    if (DirectoryInfo == null)
                    {
                        name = FileInfo.Directory.Name;
                        info = FileInfo.Directory;
                    }
                    else
                    {
                        name = DirectoryInfo.Parent.Name;
                        info = DirectoryInfo.Parent;
                    }


                    // The immediate parent is already in name, so walk up Level - 1 more folders.
                    int count = Level - 1;
                    while (count-- > 0)
                    {
                        info = info.Parent;
                        name = info.Name + "::" + name;
                    }

                    return name;
                }
            }

            public string Name {
                get {
                    var name = DirectoryInfo == null ? FileInfo.Name : DirectoryInfo.Name;
                    var parent = ParentName;
                    if (parent == string.Empty)
                    {
                        return name;
                    }
                    return parent + "::" + name;
   
                }
            }

            /// <summary>
            /// Own name only, without the parent path.
            /// </summary>
            public string Text {
                get {
                    return DirectoryInfo == null ? FileInfo.Name : DirectoryInfo.Name;
                }
            }
        }
    }
}
