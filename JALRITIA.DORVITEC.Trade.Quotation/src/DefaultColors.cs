using System.Drawing;

namespace JALRITIA.DORVITEC.Trade.Quotation
{
	/// <summary>
	/// 默认颜色
	/// </summary>
	public class DefaultColors : IColors
	{
		/// <summary>
		/// 获取或设置红色
		/// </summary>
		public static Color Red
		{
			get;
			private set;
		}

		/// <summary>
		/// 获取或设置白色
		/// </summary>
		public static Color White
		{
			get;
			private set;
		}

		/// <summary>
		/// 获取或设置绿色
		/// </summary>
		public static Color Green
		{
			get;
			private set;
		}

		/// <summary>
		/// 获取或设置金色
		/// </summary>
		public static Color Gold
		{
			get;
			private set;
		}

		/// <summary>
		/// 初始化
		/// </summary>
		static DefaultColors()
		{
			// The setters are private, so these values are fixed once the type is first touched
			// and every instance shares them.
			Red = Color.FromArgb(255, 60, 57);
			White = Color.FromArgb(231, 231, 231);
			Green = Color.FromArgb(0, 231, 0);
			Gold = Color.FromArgb(255, 255, 0);
		}

		/// <summary>
		/// 获取指定的颜色值
		/// </summary>
		public Color this[Colors colors]
		{
			get
			{
				// Any value other than the four named colours, including an undefined cast, falls
				// back to White rather than throwing.
				switch (colors)
				{
					case Colors.Red:
						return Red;
					case Colors.White:
						return White;
					case Colors.Green:
						return Green;
					case Colors.Gold:
						return Gold;
					default:
						return White;
				}
			}
		}
	}
}
