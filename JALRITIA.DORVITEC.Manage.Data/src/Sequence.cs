/*
 * Hands out increasing long values from 1, incrementing under a lock so concurrent callers never
 * share a value.
 */
namespace JALRITIA.DORVITEC.Manage.Data {
	/// <summary>
	/// 序列值生成器
	/// </summary>
	internal static class Sequence {
		private static long sequence = 0;
		
		/// <summary>
		/// 下一个序列值
		/// </summary>
		public static long Next {
			get {
				lock (sequenceLocker) {
					return ++sequence;
				}
			}
		}
		
		private static object sequenceLocker = new object();
	}
}
