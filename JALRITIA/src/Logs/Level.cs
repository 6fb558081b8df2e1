using System;
namespace JALRITIA.Logs
{
	/// <summary>
	/// 日志级别
	/// </summary>
	[Flags]
	public enum Level
	{
		/// <summary>
		/// 全部
		/// </summary>
		ALL,
		/// <summary>
		/// 调试
		/// </summary>
		DEBUG,
		/// <summary>
		/// 信息
		/// </summary>
		INFO,
		/// <summary>
		/// 警告
		/// </summary>
		WARN,
		/// <summary>
		/// 异常
		/// </summary>
		ERROR
	}
}
