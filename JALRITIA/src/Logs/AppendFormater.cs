using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace JALRITIA.Logs
{
    /// <summary>
    /// 日志行格式：时间 级别 类型.方法(文件:行) - 内容
    /// </summary>
    public class AppendFormater
    {
        public bool LevelEnabled { get; set; }
        public bool TypeNameEnabled { get; set; }
        public bool MethodEnabled { get; set; }
        public bool LineEnabled { get; set; }
        public bool FileEnabled { get; set; }
        public bool SimpleFileName { get; set; }
        public bool SimpleTypeName { get; set; }
        /// <summary>
        /// 时间格式，null 时不写时间
        /// </summary>
        public string TimeFormater { get; set; }

        public string Format(DateTime time, Level level, Type type, StackFrame frame, string text, Exception e)
        {
            StringBuilder sb = new StringBuilder();
            if (TimeFormater != null)
                sb.Append(time.ToString(TimeFormater)).Append(' ');
            if (LevelEnabled)
                sb.Append(level.ToString().PadRight(5)).Append(' ');
            if (TypeNameEnabled && type != null)
                sb.Append(SimpleTypeName ? type.Name : type.FullName);
            if (MethodEnabled && frame != null && frame.GetMethod() != null)
                sb.Append('.').Append(frame.GetMethod().Name);
            string file = frame == null ? null : frame.GetFileName();
            if ((FileEnabled && file != null) || (LineEnabled && frame != null && frame.GetFileLineNumber() > 0))
            {
                sb.Append('(');
                if (FileEnabled && file != null)
                    sb.Append(SimpleFileName ? Path.GetFileName(file) : file);
                if (LineEnabled && frame.GetFileLineNumber() > 0)
                    sb.Append(':').Append(frame.GetFileLineNumber());
                sb.Append(')');
            }
            sb.Append(" - ").Append(text);
            if (e != null)
                sb.AppendLine().Append(e.ToString());
            return sb.ToString();
        }
    }
}
