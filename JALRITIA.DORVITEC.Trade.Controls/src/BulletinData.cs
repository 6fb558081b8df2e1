using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using JALRITIA.DORVITEC.Trade.Data;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 本地通知记录, 每个用户每天一个文件, 每条通知是BulletinInfo.ToString()的文本
    /// </summary>
    public static class BulletinData
    {
        /// <summary>
        /// 通知文件格式: 用户, 日期
        /// </summary>
        private const string FILE = "data/{0}/Bulletins/{1:yyyyMMdd}";
        /// <summary>
        /// 两条通知之间的分隔符 (通知文本内可能有换行)
        /// </summary>
        private const string SEPARATOR = "\u001e";
        private static object locker = new object();

        /// <summary>
        /// 通知类型的显示名称
        /// </summary>
        public static string ParseBulletinType(BulletinType type)
        {
            switch (type)
            {
                case BulletinType.Cancel: return "撤单";
                case BulletinType.Deal: return "成交回报";
                default: return "普通";
            }
        }

        /// <summary>
        /// 读取用户某一天的通知, 每读到一条调用一次action
        /// </summary>
        public static void Load(string userId, DateTime day, Action<BulletinInfo> action)
        {
            foreach (BulletinInfo info in Read(FileOf(userId, day)))
                action(info);
        }

        /// <summary>
        /// 保存一条通知到它当天的文件: 替换同Id的记录, 没有时追加
        /// </summary>
        public static void Modify(string userId, BulletinInfo info)
        {
            FileInfo f = FileOf(userId, info.DateTime);
            lock (locker)
            {
                List<BulletinInfo> infos = Read(f);
                int i = infos.FindIndex(b => b.Id == info.Id);
                if (i >= 0)
                    infos[i] = info;
                else
                    infos.Add(info);
                if (!f.Directory.Exists)
                    f.Directory.Create();
                File.WriteAllText(f.FullName, string.Join(SEPARATOR, infos.ConvertAll(b => b.ToString()).ToArray()), Encoding.UTF8);
            }
        }

        private static FileInfo FileOf(string userId, DateTime day)
        {
            return new FileInfo(UserConfig.HOME + string.Format(FILE, userId, day));
        }

        private static List<BulletinInfo> Read(FileInfo f)
        {
            List<BulletinInfo> infos = new List<BulletinInfo>();
            lock (locker)
            {
                if (!f.Exists)
                    return infos;
                foreach (string text in File.ReadAllText(f.FullName, Encoding.UTF8).Split(new string[] { SEPARATOR }, StringSplitOptions.RemoveEmptyEntries))
                {
                    BulletinInfo info = BulletinInfo.Parse(text);
                    if (info != null)
                        infos.Add(info);
                }
            }
            return infos;
        }
    }
}
