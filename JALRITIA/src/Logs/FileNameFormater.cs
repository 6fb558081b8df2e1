namespace JALRITIA.Logs
{
    /// <summary>
    /// 文件名称格式化
    /// </summary>
    public interface FileNameFormater
    {
        /// <summary>
        /// 格式化文件日志文件名
        /// </summary>
        string GetFileName(string fileName);
    }
}
