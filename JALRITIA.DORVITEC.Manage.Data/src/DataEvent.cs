using JALRITIA.Logs;
using System;

namespace JALRITIA.DORVITEC.Manage.Data
{
    /// <summary>
    /// Per-message-type event whose handlers also get data already stored for that type when they
    /// subscribe.
    /// </summary>
    public class DataEvent
    {
        private EventHandler handler = null;
        private Datas datas = null;

        public string MessageType { get; private set; }

        internal DataEvent(string messageType, Datas datas)
        {
            MessageType = messageType;
            this.datas = datas;
        }

        /// <summary>
        /// 将handler加入到事件中
        /// 用重载逻辑的原因是如果msgType已经有数据了，
        /// 添加进来的hanlder就会立刻触发, 
        /// 不然要等msgtype有数据了才触发
        /// </summary>
        /// <param name="de"></param>
        /// <param name="handler"></param>
        /// <returns></returns>
        public static DataEvent operator +(DataEvent de, EventHandler handler)
        {
            // ForEachData passes stored items one by one and ends with one null item, on which
            // the handler is kept for later Invoke calls. For example, two stored items make the
            // handler run twice at once and then be kept.
            de.datas.ForEachData(de.MessageType,
                delegate(object o) 
                {
                    if (o == null)
                    {
                        de.handler += handler;
                    }
                    else
                    {
                        handler(de.datas, new DataEventArgs<object>(o));
                    }
                });

            return de;
        }

        /// <summary>
        /// Removal affects only handlers kept for later; runs already made at once on stored data
        /// are not undone.
        /// </summary>
        public static DataEvent operator -(DataEvent de, EventHandler handler)
        {
            de.handler -= handler;
            return de;
        }

        public void Invoke(object sender, EventArgs e)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }

    public class DataAttribute
    {
        public int SaveCount { get; private set; }
        public MessageConverter Converter { get; private set; }

        public DataAttribute(int saveCount, MessageConverter converter)
        {
            if (converter == null)
            {
                throw new ArgumentNullException();
            }

            // Any negative save count is normalised to -1, so -5 and -1 behave the same; zero and
            // positive values are kept as given.
            SaveCount = saveCount < 0 ? -1 : saveCount;
            Converter = converter;
        }
    }
}
