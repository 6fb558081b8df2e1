/*
 * Keeps per-user, per-day read or unread flags for notices in small key=value text files.
 * NoticeManagement builds the day's file path, makes sure it exists, and uses FileProperities to
 * load the whole file into a dictionary, change entries and rewrite it. Each Save is a
 * read-modify-write cycle, so ids already in that day's file are kept. Flags are stored as "1" for
 * read and "0" for unread.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JALRITIA.DORVITEC.Trade
{
    public class NoticeRecoderInfo
    {
        /// <summary>
        /// 通知标识
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead { get; set; }
    }
    public static class NoticeManagement
    {
        /// <summary>
        /// The placeholders are user id, year plus month (yyyyMM) and two-digit day (dd), appended
        /// to UserConfig.HOME; user "u1" on day 5 of a month ends in
        /// data/u1/Notice/&lt;yyyyMM&gt;/05.
        /// </summary>
        private const string NOTICE_FILE = "data/{0}/Notice/{1}/{2}";
        private static string GetFileName(string userid, DateTime date, bool isCreate)
        {
            string fileName = Data.UserConfig.HOME + string.Format(NOTICE_FILE, userid, date.Date.ToString("yyyyMM"), date.Date.ToString("dd"));
            FileInfo f = new FileInfo(fileName);
            if (!f.Directory.Exists)
            {
                if (isCreate)
                {
                    f.Directory.Create();
                }
            }
            if (!f.Exists)
            {
                if (isCreate)
                {
                    // Closing the new stream at once releases its handle so the later ReLoad and
                    // Write can open the file; with isCreate false nothing is created but the path
                    // is still returned.
                    f.Create().Close();
                }
            }
            return fileName;
        }

        /// <summary>
        /// 加载通知记录
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static FileProperities Load(string userid, DateTime date)
        {
            string fileName = GetFileName(userid, date, true);
            FileProperities properities = new FileProperities();
            properities.ReLoad(fileName);
            return properities;
        }

        /// <summary>
        /// 根据id获取通知记录
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="date"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static NoticeRecoderInfo GetNoticeInfo(string userid, DateTime date, string id)
        {
            NoticeRecoderInfo info = null;

            FileProperities properities = Load(userid, date);
            // A missing id and an id stored with an empty value both give null; only the value "1"
            // counts as read, and any other value counts as unread.
            if (!string.IsNullOrEmpty(properities[id]))
            {
                info = new NoticeRecoderInfo() { Id = id, IsRead = properities[id]=="1"?true:false };
            }
            return info;
        }

        public static void Save(string userId, DateTime date, NoticeRecoderInfo info)
        {
            if (info != null)
            {
                string fileName = GetFileName(userId, date, true);
                FileProperities properities = new FileProperities();
                // Reloading first keeps every other id of the day in the dictionary, which matters
                // because Write rewrites the whole file from it.
                properities.ReLoad(fileName);
                properities[info.Id.ToString()] = info.IsRead ? "1" : "0";
                properities.Write(fileName);
            }
        }
        public static void Save(string userId,DateTime date,NoticeRecoderInfo[] infos)
        {
            // A null or empty array writes nothing and creates no file; null entries are skipped,
            // a repeated id keeps its last flag, and the file is written once for the batch.
            if (infos != null && infos.Length > 0)
            {
                string fileName = GetFileName(userId, date, true);
                FileProperities properities = new FileProperities();
                properities.ReLoad(fileName);
                for (var i = 0; i < infos.Length; i++)
                {
                    if (infos[i] != null)
                    {
                        properities[infos[i].Id.ToString()] = infos[i].IsRead ? "1" : "0";
                    }
                }
                properities.Write(fileName);
            }
        }
    }

    public class FileProperities : IEnumerable<KeyValuePair<string, string>>
    {
        private Dictionary<string, string> datas;
        public FileProperities()
        {
            datas = new Dictionary<string, string>();
        }

        #region IO
        /// <summary>
        /// 从文件中读取
        /// </summary>
        /// <param name="filePath"></param>
        public void ReLoad(string filePath)
        {
            // Clearing first makes the dictionary hold only this file's entries, and OpenOrCreate
            // below turns a missing file into an empty one instead of failing.
            datas.Clear();
            using (StreamReader reader = new StreamReader(new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!String.IsNullOrEmpty(line) && !line.Trim().StartsWith("#"))// 过滤空和#开头的行数据
                    {
                        // 开始按照等号截取
                        int index = line.IndexOf('=');
                        // Splitting at the first '=' lets values contain '=', so "a = x=y" gives
                        // key "a" and value "x=y"; lines without '=' are dropped, and a later line
                        // with the same key overwrites an earlier one.
                        if (index != -1)
                        {
                            string property = line.Substring(0, index);
                            string value = index + 1 == line.Length ? "" : line.Substring(index + 1);
                            datas[property.Trim()] = value.Trim();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 写入到文件中
        /// </summary>
        /// <param name="filePath"></param>
        public void Write(string filePath)
        {
            // Truncate needs the file to exist and empties it, so each call writes the full
            // dictionary; comment lines and lines dropped by ReLoad do not survive.
            using (StreamWriter writer = new StreamWriter(new FileStream(filePath, FileMode.Truncate, FileAccess.ReadWrite, FileShare.ReadWrite)))
            {
                foreach (var item in datas)
                {
                    writer.WriteLine(item.Key + "=" + item.Value);
                }
            }
        }
        #endregion


        #region 对象接口
        /// <summary>
        /// 访问器
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string this[string key]
        {
            get
            {
                // TryGetValue leaves value null when the key is missing, so the getter returns
                // null instead of throwing.
                string value;
                datas.TryGetValue(key, out value);
                return value;
            }
            set
            {
                datas[key] = value;
            }
        }
        #endregion

        #region IEnumerable<KeyValuePair<string,string>> 成员

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            // Hands out the dictionary's own enumerator, so changing entries while enumerating
            // throws.
            return datas.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return datas.GetEnumerator();
        }

        #endregion
    }

}
