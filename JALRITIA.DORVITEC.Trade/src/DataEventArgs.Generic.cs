namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 表示响应事件的事件参数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataEventArgs<T> : DataEventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="data"></param>
        public DataEventArgs(T data)
            : base(data)
        {
            // The typed copy is kept so handlers can read Data without casting the base class's
            // object value.
            this.Data = data;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; private set; }
    }
}
