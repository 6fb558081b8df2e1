using System;
using System.Collections.Generic;
using System.IO;

namespace JALRITIA.Utils
{
    public class Properities : IEnumerable<KeyValuePair<string, string>>
    {
        private Dictionary<string, string> datas;
        public Properities()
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
            datas.Clear();
            using (StreamReader reader = new StreamReader(new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Lines that are blank or start with # after trimming are ignored, and are
                    // also dropped by the next Write.
                    if (!String.IsNullOrEmpty(line) && !line.Trim().StartsWith("#"))// 过滤空和#开头的行数据
                    {
                        // 开始按照等号截取
                        int index = line.IndexOf('=');
                        // Lines without = are ignored; only the first = splits the line, so values
                        // may contain more = signs.
                        if (index != -1)
                        {
                            string property = line.Substring(0, index);
                            string value = index + 1 == line.Length ? "" : line.Substring(index + 1);
                            // Keys and values are trimmed, and a repeated key keeps its last
                            // value, so " a = 1 " is stored as a=1.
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
            // Truncate requires an existing file and empties it before the dictionary is written
            // back, in dictionary order.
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
                string value;
                // A missing key returns null instead of throwing.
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
