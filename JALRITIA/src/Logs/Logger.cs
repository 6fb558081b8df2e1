/*
 * Declares the logging contract: Debug, Info, Warn and Error each accept a format string with
 * parameters or plain text, and Warn and Error also accept text with an exception.
 */
using System;

namespace JALRITIA.Logs
{
    /// <summary>
    /// 日志类
    /// </summary>
    public interface Logger
    {
        void Debug(string format, params object[] paramerters);

        void Debug(string text);

        void Info(string format, params object[] paramerters);

        void Info(string text);

        void Warn(string format, params object[] paramerters);

        void Warn(string text);

        void Warn(string text, Exception e);

        void Error(string format, params object[] paramerters);

        void Error(string text);

        void Error(string text, Exception e);
    }
}
