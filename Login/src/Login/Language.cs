/*
 * Provides a fixed set of three interface languages, each pairing a culture tag with a display
 * name. It also maps a tag or a culture back to one of them, with a caller-given default when none
 * matches.
 */
using System;
using System.Globalization;

namespace JALRITIA.DORVITEC.Login
{
    /// <summary>
    /// Event data holding the language in use before and after a switch.
    /// </summary>
    public class LanguageArgs : EventArgs
    {
        public Language Old { get; private set; }
        public Language New { get; private set; }
        public LanguageArgs(Language old, Language _new)
        {
            this.Old = old;
            this.New = _new;
        }
    }
    public class Language
    {
        /// <summary>
        /// 简体中文
        /// </summary>
        public static readonly Language zh_CN = new Language { Locale = "zh-CN", Display = "简体中文" };
        /// <summary>
        /// 繁體中文
        /// </summary>
        public static readonly Language zh_TW = new Language { Locale = "zh-TW", Display = "繁體中文" };
        /// <summary>
        /// 英语（美）
        /// </summary>
        public static readonly Language en_US = new Language { Locale = "en-US", Display = "English(US)" };
        /// <summary>
        /// With a private constructor, the three static fields are the only instances, so a lookup
        /// returns one of those same objects.
        /// </summary>
        private Language()
        {
        }
        public String Locale { get; private set; }
        public String Display { get; private set; }

        public CultureInfo ToCultureInfo()
        {
            return new CultureInfo(Locale);
        }

        public override string ToString()
        {
            return Display;
        }

        public static Language[] All
        {
            get
            {
                // Builds a new array on each call, so a caller that changes it does not affect
                // later lookups.
                return new Language[] { zh_CN, zh_TW, en_US };
            }
        }

        public static Language Parse(String name, Language def)
        {
            // Matches Locale exactly and case-sensitively: "zh-CN" finds zh_CN, while "zh-cn",
            // null or "fr-FR" fall through to def.
            foreach (Language l in All)
            {
                if (l.Locale.Equals(name))
                {
                    return l;
                }
            }
            return def;
        }

        public static Language From(CultureInfo cultureInfo, Language def)
        {
            // Only cultures whose IETF tag is exactly one of the three match; en-GB, for example,
            // gives def.
            return Parse(cultureInfo.IetfLanguageTag, def);
        }
    }
}
