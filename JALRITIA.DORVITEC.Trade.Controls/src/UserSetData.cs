using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 用户设置数据, 每个用户一个文件, 读过的设置缓存在内存中
    /// </summary>
    public static class UserSetData
    {
        /// <summary>
        /// 用户设置文件格式
        /// </summary>
        private const string FILE = "data/{0}/UserSettings";
        /// <summary>
        /// 缓存 用户设置信息
        /// </summary>
        private static Dictionary<string, UserSet> dic = new Dictionary<string, UserSet>();

        /// <summary>
        /// 取用户设置, 第一次取时从文件读取, 没有文件时为默认设置
        /// </summary>
        public static UserSet GetUserSet(string userId)
        {
            UserSet set;
            lock (dic)
            {
                if (!dic.TryGetValue(userId, out set))
                {
                    var f = new FileInfo(UserConfig.HOME + String.Format(FILE, userId));
                    set = f.Exists ? UserSet.Parse(File.ReadAllText(f.FullName, Encoding.UTF8)) : new UserSet();
                    dic[userId] = set;
                }
            }
            return set;
        }

        /// <summary>
        /// 保存用户设置到文件并替换缓存
        /// </summary>
        public static void Save(string userId, UserSet set)
        {
            var f = new FileInfo(UserConfig.HOME + String.Format(FILE, userId));
            if (!f.Directory.Exists)
            {
                f.Directory.Create();
            }
            File.WriteAllText(f.FullName, set.ToString(), Encoding.UTF8);
            lock (dic)
            {
                dic[userId] = set;
            }
        }
    }
}
