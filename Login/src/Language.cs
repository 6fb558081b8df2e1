/*
 * Defines three supported UI languages, each pairing a culture tag with a display name, and an
 * event-args type that carries the previous and new language. Parse and From map a tag or
 * CultureInfo back to one of these shared instances, and fall back to a default the caller
 * supplies.
 */
using System;
using System.Globalization;

namespace JALRITIA.DORVITEC
{
    public class LanguageArgs : EventArgs
    {
        public Language Old { get; private set; }
        public Language New { get; private set; }
        public LanguageArgs(Language old,Language _new)
        {
            Old = old;
            New = _new;
        }
    }

    public class Language
    {
        /// <summary>
        /// The private constructor allows only the three static instances, so two Language values
        /// can be compared by reference.
        /// </summary>
        private Language() { }

        public string Locale { get; private set; }

        public string Display { get; private set; }

        public CultureInfo ToCultureInfo()
        {
            return new CultureInfo(Locale);
        }
        public override string ToString()
        {
            return Display;
        }

        public static readonly Language zh_CN = new Language() { Locale = "zh-CN", Display = "简体中文" };
        public static readonly Language zh_TW = new Language() { Locale = "zh-TW", Display = "繁體中文" };
        public static readonly Language en_US = new Language() { Locale = "en-US", Display = "English(US)" };

        /// <summary>
        /// A new array is built on each access, so callers cannot alter the shared set.
        /// </summary>
        public static Language[] All { get { return new[] { zh_CN, zh_TW, en_US }; } }

        public static Language Parse(string name, Language def)
        {
            Language ret = def;
            foreach (Language lang in All)
            {
                // The match is ordinal and case-sensitive, so "zh-cn" or a null name returns def.
                if (lang.Locale.Equals(name))
                {
                    ret = lang;
                    break;
                }
            }
            return ret;
        }

        public static Language From(CultureInfo cultureInfo, Language def)
        {
            // Tags with no entry, such as "en-GB", return def.
            return Parse(cultureInfo.IetfLanguageTag, def);
        }
    }
}
