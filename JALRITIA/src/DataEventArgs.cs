using System;

namespace JALRITIA
{
    /// <summary>
    /// 带一个数据的事件参数
    /// </summary>
    public class DataEventArgs<T> : EventArgs
    {
        public DataEventArgs(T data)
        {
            this.Data = data;
        }

        /// <summary>
        /// 数据
        /// </summary>
        public T Data { get; private set; }
    }

    /// <summary>
    /// 带两个数据的事件参数
    /// </summary>
    public class DataEventArgs<T1, T2> : EventArgs
    {
        public DataEventArgs(T1 data1, T2 data2)
        {
            this.Data1 = data1;
            this.Data2 = data2;
        }

        public T1 Data1 { get; private set; }

        public T2 Data2 { get; private set; }
    }

    /// <summary>
    /// 带三个数据的事件参数
    /// </summary>
    public class DataEventArgs<T1, T2, T3> : EventArgs
    {
        public DataEventArgs(T1 data1, T2 data2, T3 data3)
        {
            this.Data1 = data1;
            this.Data2 = data2;
            this.Data3 = data3;
        }

        public T1 Data1 { get; private set; }

        public T2 Data2 { get; private set; }

        public T3 Data3 { get; private set; }
    }

    /// <summary>
    /// 带四个数据的事件参数
    /// </summary>
    public class DataEventArgs<T1, T2, T3, T4> : EventArgs
    {
        public DataEventArgs(T1 data1, T2 data2, T3 data3, T4 data4)
        {
            this.Data1 = data1;
            this.Data2 = data2;
            this.Data3 = data3;
            this.Data4 = data4;
        }

        public T1 Data1 { get; private set; }

        public T2 Data2 { get; private set; }

        public T3 Data3 { get; private set; }

        public T4 Data4 { get; private set; }
    }
}
