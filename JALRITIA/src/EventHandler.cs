using System;

namespace JALRITIA
{
    /// <summary>
    /// 回调处理
    /// </summary>
    public delegate void DataEventHandler<Args>(object sender, Args e);
    /// <summary>
    /// 回调处理
    /// </summary>
    /// <typeparam name="O">回调结果</typeparam>
    /// <typeparam name="I">回调参数 </typeparam>
    public delegate O DataEventHandler<O, I>(object sender, I i) where I : EventArgs;

}
