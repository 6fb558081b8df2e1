using System;
using System.Globalization;

namespace JALRITIA.DORVITEC.Trade
{
	/// <summary>
	/// 表示语言改变事件参数
	/// </summary>
	public class LanguageArgs : EventArgs
	{
        public Language Old { get; private set; }
		public Language New { get; private set; }

		/// <summary>
		/// 初始化语言改变事件参数
		/// </summary>
		/// <param name="old">旧语言</param>
		/// <param name="new">新语言</param>
        public LanguageArgs(Language old, Language @new)
		{
			Old = old;
			New = @new;
		}
	}

	/// <summary>
	/// 表示一种支持的语言
	/// </summary>
	public class Language
	{
		/// <summary>
		/// 获取此语言指示的
		/// </summary>
		public string Locale { get; private set; }

		/// <summary>
		/// 获取此语言原始显示名
		/// </summary>
		public string Display { get; private set; }

		/// <summary>
		/// The constructor is private so the three static instances are the only languages that
		/// exist, and reference equality works between them.
		/// </summary>
		private Language()
		{
		}

		/// <summary>
		/// 中文简体
		/// </summary>
		public static readonly Language zh_CN = new Language
		{
			Locale = "zh-CN",
			Display = "简体中文"
		};

		/// <summary>
		/// 中文繁體
		/// </summary>
		public static readonly Language zh_TW = new Language
		{
			Locale = "zh-TW",
			Display = "繁體中文"
		};

		/// <summary>
		/// 英文
		/// </summary>
		public static readonly Language en_US = new Language
		{
			Locale = "en-US",
			Display = "English(US)"
		};

		/// <summary>
		/// 转换为CultureInfo实例
		/// </summary>
		/// <returns></returns>
		public CultureInfo ToCultureInfo()
		{
			return new CultureInfo(this.Locale);
		}

		public override string ToString()
		{
			return Display;
		}

		/// <summary>
		/// 获取所有支持的语言
		/// </summary>
		public static Language[] All
		{
			// A new array is returned on every call, so callers may change it without affecting
			// the set of languages.
			get { return new Language[]{ zh_CN, zh_TW, en_US }; }
		}

		/// <summary>
		/// 语言名将对应的语言实例
		/// </summary>
		/// <param name="name">语言名</param>
		/// <param name="def">默认值</param>
		/// <returns>指定名的语言实例</returns>
		public static Language Parse(string name, Language def)
		{
			//根据名字映射语言，如果不支持，则返回默认值
			foreach (var l in All)
			{
				// Matching is exact and case-sensitive on the locale; "zh-cn" or a null name falls
				// back to def.
				if (l.Locale.Equals(name))
				{
					return l;
				}
			}
			return def;
		}

		/// <summary>
		/// 根据CultureInfo对象映射语言
		/// </summary>
		/// <param name="cultureInfo">文化信息</param>
		/// <param name="def">默认值</param>
		/// <returns>CultureInfo对应的语言实例</returns>
		public static Language From(CultureInfo cultureInfo, Language def)
		{
			// Only cultures whose IETF tag is exactly one of the three locales map to a language;
			// "en-GB" returns def.
			return Parse(cultureInfo.IetfLanguageTag, def);
		}
	}
}
