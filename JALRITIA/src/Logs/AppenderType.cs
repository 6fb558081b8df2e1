namespace JALRITIA.Logs
{
    /// <summary>
    /// 输出方式
    /// </summary>
    public enum AppenderType
    {
        /// <summary>
        /// 控制台
        /// </summary>
        Console,
        /// <summary>
        /// 按天分割文件，保留多少天
        /// </summary>
        Daily,
        /// <summary>
        /// 按文件大小分割，保留多少文件
        /// </summary>
        Size
    }
}
