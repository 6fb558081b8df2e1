/*
 * Keeps per-user settings for eight trade sound events, each an enable flag plus a sound file
 * name, and caches one SoundData per user id in a static dictionary. Get loads the shared defaults
 * from SoundSettingsDefault under UserConfig.HOME on first use. It then reads
 * data/{userId}/SoundSettings, parses it with Parse (which falls back to the defaults), and builds
 * Sound objects with InitSound. Save writes the ToString text, which is the same format Parse
 * reads, and replaces the cached entry. SaveSoundFile copies a chosen audio file into data/Sounds/
 * so that a setting can refer to it.
 */
using JALRITIA.DORVITEC.Trade.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>  
    /// 声音设置数据。
    /// </summary>
    public class SoundData
    {
        /// <summary>
        /// 声音设置文件格式
        /// </summary>
        private const string FILE = "data/{0}/SoundSettings";
        /// <summary>
        /// 声音存储文件夹
        /// </summary>
        public const string SOUND_DIR = "data/Sounds/";
        /// <summary>
        /// 声音文件格式
        /// </summary>
        private const string SOUND = "data/Sounds/{0}";
        /// <summary>
        /// 缓存 声音设置信息
        /// </summary>
        private static Dictionary<string, SoundData> dic = new Dictionary<string, SoundData>();

        /// <summary>
        /// 默认设置文件
        /// </summary>
        private const string FILE_DEFAULT = "SoundSettingsDefault";
        /// <summary>
        /// 是否存在默认设置文件
        /// </summary>
        private static bool HasDefault = false;
        /// <summary>
        /// 默认设置
        /// </summary>
        private static SoundData DefaultSound = null;

        /// <summary>
        /// 市场公告
        /// </summary>
        public bool IsMarketBulletin { get; internal set; }
        /// <summary>
        /// 市场公告声音
        /// </summary>
        public string MarketBulletin { get; internal set; }
        /// <summary>
        /// 市场公告声音File
        /// </summary>
        public Sound MarketBulletinSound { get; private set; }

        /// <summary>
        /// 委托成功
        /// </summary>
        public bool IsOrderSuccess { get; internal set; }
        /// <summary>
        /// 委托成功声音
        /// </summary>
        public string OrderSuccess { get; internal set; }
        /// <summary>
        /// 委托成功声音File
        /// </summary>
        public Sound OrderSuccessSound { get; private set; }


        /// <summary>
        /// 委托失败
        /// </summary>
        public bool IsOrderFail { get; internal set; }
        /// <summary>
        /// 委托失败声音
        /// </summary>
        public string OrderFail { get; internal set; }
        /// <summary>
        /// 委托失败声音File
        /// </summary>
        public Sound OrderFailSound { get; private set; }


        /// <summary>
        ///成交公告
        /// </summary>
        public bool IsDealBulletin { get; internal set; }
        /// <summary>
        /// 成交公告声音
        /// </summary>
        public string DealBulletin { get; internal set; }
        /// <summary>
        /// 成交公告声音File
        /// </summary>
        public Sound DealBulletinSound { get; private set; }

        /// <summary>
        /// 撤单声音
        /// </summary>
        public bool IsCancelBulletin { get; internal set; }
        /// <summary>
        /// 撤单声音
        /// </summary>
        public string CancelBulletin { get; internal set; }
        /// <summary>
        /// 撤单声音File
        /// </summary>
        public Sound CancelBulletinSound { get; private set; }

        /// <summary>
        /// 他人委托公告
        /// </summary>
        public bool IsOtherOrderBulletin { get; internal set; }
        /// <summary>
        /// 他人委托公告声音
        /// </summary>
        public string OtherOrderBulletin { get; internal set; }
        /// <summary>
        /// 他人委托公告声音File
        /// </summary>
        public Sound OtherOrderBulletinSound { get; private set; }


        /// <summary>
        /// 他人成交公告
        /// </summary>
        public bool IsOtherDealBulletin { get; internal set; }
        /// <summary>
        /// 他人成交公告声音
        /// </summary>
        public string OtherDealBulletin { get; internal set; }
        /// <summary>
        /// 他人成交公告声音File
        /// </summary>
        public Sound OtherDealBulletinSound { get; private set; }

        /// <summary>
        /// 他人撤单声音
        /// </summary>
        public bool IsOtherCancelBulletin { get; internal set; }
        /// <summary>
        /// 他人撤单声音
        /// </summary>
        public string OtherCancelBulletin { get; internal set; }
        /// <summary>
        /// 他人撤单声音File
        /// </summary>
        public Sound OtherCancelBulletinSound { get; private set; }


        /// <summary>
        /// Writes the eight entries in a fixed order: market, order success, order fail, deal,
        /// cancel, then the others' order, deal and cancel. Each entry is a one-character flag
        /// followed by the file name, and entries are separated by NUL characters. Parse reads the
        /// entries back by position, so this order must match its array indexes.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The flag is written as "1" or "0" with no separator before the name. For example,
            // true with "data/Sounds/a.wav" becomes "1data/Sounds/a.wav". A null name appends
            // nothing, which leaves just "1".
            sb.Append(IsMarketBulletin ? "1" : "0");
            sb.Append(MarketBulletin);
            // NUL is the field separator, so a file name that contained a NUL would shift every
            // later entry.
            sb.Append("\0");
            sb.Append(IsOrderSuccess ? "1" : "0");
            sb.Append(OrderSuccess);
            sb.Append("\0");
            sb.Append(IsOrderFail ? "1" : "0");
            sb.Append(OrderFail);
            sb.Append("\0");
            sb.Append(IsDealBulletin ? "1" : "0");
            sb.Append(DealBulletin);
            sb.Append("\0");
            sb.Append(IsCancelBulletin ? "1" : "0");
            sb.Append(CancelBulletin);
            sb.Append("\0");
            sb.Append(IsOtherOrderBulletin ? "1" : "0");
            sb.Append(OtherOrderBulletin);
            sb.Append("\0");
            sb.Append(IsOtherDealBulletin ? "1" : "0");
            sb.Append(OtherDealBulletin);
            sb.Append("\0");
            sb.Append(IsOtherCancelBulletin ? "1" : "0");
            sb.Append(OtherCancelBulletin);
            // No separator follows the last entry, so eight entries split into exactly eight
            // parts, which is the count Parse checks for.
            return sb.ToString();
        }
        /// <summary>
        /// Fills this instance from text written by ToString. IsDefaultSount is true only when
        /// parsing the default file, which turns off the fallback to DefaultSound. It returns true
        /// when either branch completes and false on a wrong part count for the default file or on
        /// any exception.
        /// </summary>
        private bool Parse(string str, bool IsDefaultSount)
        {
            try
            {
                // Uses StringSplitOptions.None so that empty entries keep their positions. An
                // empty file splits into a single empty part, which goes to the fallback branch.
                var arr = str.Split(new string[] { "\0" }, StringSplitOptions.None);
                // Only a full eight-part record is read entry by entry.
                if (arr.Length == 8)
                {
                    // An empty part has no first character, so indexing it throws. The catch then
                    // returns false, and fields assigned before that point keep their new values.
                    IsMarketBulletin = arr[0][0] == '1';
                    // The name is everything after the one-character flag.
                    MarketBulletin = arr[0].Substring(1);
                    // An empty name for a user falls back to the default entry, taking both its
                    // flag and its name, but only when the default file existed. Parsing the
                    // default itself never falls back.
                    if (!IsDefaultSount && String.IsNullOrEmpty(MarketBulletin) && HasDefault)
                    {
                        IsMarketBulletin = DefaultSound.IsMarketBulletin;
                        MarketBulletin = DefaultSound.MarketBulletin;
                    }
                    // The name is resolved by plain concatenation onto UserConfig.HOME. A name
                    // that does not exist as a file there, including an empty name (HOME alone is
                    // a directory), clears the entry and turns it off. The same applies to a name
                    // taken from the default.
                    if (!File.Exists(UserConfig.HOME + MarketBulletin))
                    {
                        MarketBulletin = string.Empty;
                        IsMarketBulletin = false;
                    }
                    // The remaining seven entries repeat the same steps: read the flag and name,
                    // fall back to the default when empty, then check that the file exists.
                    IsOrderSuccess = arr[1][0] == '1';
                    OrderSuccess = arr[1].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(OrderSuccess) && HasDefault)
                    {
                        IsOrderSuccess = DefaultSound.IsOrderSuccess;
                        OrderSuccess = DefaultSound.OrderSuccess;
                    }
                    if (!File.Exists(UserConfig.HOME + OrderSuccess))
                    {
                        OrderSuccess = string.Empty;
                        IsOrderSuccess = false;
                    }
                    IsOrderFail = arr[2][0] == '1';
                    OrderFail = arr[2].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(OrderFail) && HasDefault)
                    {
                        IsOrderFail = DefaultSound.IsOrderFail;
                        OrderFail = DefaultSound.OrderFail;
                    }
                    if (!File.Exists(UserConfig.HOME + OrderFail))
                    {
                        OrderFail = string.Empty;
                        IsOrderFail = false;
                    }
                    IsDealBulletin = arr[3][0] == '1';
                    DealBulletin = arr[3].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(DealBulletin) && HasDefault)
                    {
                        IsDealBulletin = DefaultSound.IsDealBulletin;
                        DealBulletin = DefaultSound.DealBulletin;
                    }
                    if (!File.Exists(UserConfig.HOME + DealBulletin))
                    {
                        DealBulletin = string.Empty;
                        IsDealBulletin = false;
                    }
                    IsCancelBulletin = arr[4][0] == '1';
                    CancelBulletin = arr[4].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(CancelBulletin) && HasDefault)
                    {
                        IsCancelBulletin = DefaultSound.IsCancelBulletin;
                        CancelBulletin = DefaultSound.CancelBulletin;
                    }
                    if (!File.Exists(UserConfig.HOME + CancelBulletin))
                    {
                        CancelBulletin = string.Empty;
                        IsCancelBulletin = false;
                    }
                    IsOtherOrderBulletin = arr[5][0] == '1';
                    OtherOrderBulletin = arr[5].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(OtherOrderBulletin) && HasDefault)
                    {
                        IsOtherOrderBulletin = DefaultSound.IsOtherOrderBulletin;
                        OtherOrderBulletin = DefaultSound.OtherOrderBulletin;
                    }
                    if (!File.Exists(UserConfig.HOME + OtherOrderBulletin))
                    {
                        OtherOrderBulletin = string.Empty;
                        IsOtherOrderBulletin = false;
                    }
                    IsOtherDealBulletin = arr[6][0] == '1';
                    OtherDealBulletin = arr[6].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(OtherDealBulletin) && HasDefault)
                    {
                        IsOtherDealBulletin = DefaultSound.IsOtherDealBulletin;
                        OtherDealBulletin = DefaultSound.OtherDealBulletin;
                    }
                    if (!File.Exists(UserConfig.HOME + OtherDealBulletin))
                    {
                        OtherDealBulletin = string.Empty;
                        IsOtherDealBulletin = false;
                    }
                    IsOtherCancelBulletin = arr[7][0] == '1';
                    OtherCancelBulletin = arr[7].Substring(1);
                    if (!IsDefaultSount && String.IsNullOrEmpty(OtherCancelBulletin) && HasDefault)
                    {
                        IsOtherCancelBulletin = DefaultSound.IsOtherCancelBulletin;
                        OtherCancelBulletin = DefaultSound.OtherCancelBulletin;
                    }
                    if (!File.Exists(UserConfig.HOME + OtherCancelBulletin))
                    {
                        OtherCancelBulletin = string.Empty;
                        IsOtherCancelBulletin = false;
                    }
                    
                    // This return covers only a well-formed eight-part record.
                    return true;
                }
                else if (arr.Length != 8 && !IsDefaultSount)
                {
                    // A malformed or empty user file copies every entry from DefaultSound. This
                    // branch does not check HasDefault. When the default file was missing,
                    // DefaultSound is a blank instance with null names, so each existence check
                    // fails and each entry ends up empty and off.
                    IsMarketBulletin = DefaultSound.IsMarketBulletin;
                    MarketBulletin = DefaultSound.MarketBulletin;
                    if (!File.Exists(UserConfig.HOME + MarketBulletin))
                    {
                        MarketBulletin = string.Empty;
                        IsMarketBulletin = false;
                    }
                    IsOrderSuccess = DefaultSound.IsOrderSuccess;
                    OrderSuccess = DefaultSound.OrderSuccess;
                    if (!File.Exists(UserConfig.HOME + OrderSuccess))
                    {
                        OrderSuccess = string.Empty;
                        IsOrderSuccess = false;
                    }
                    IsOrderFail = DefaultSound.IsOrderFail;
                    OrderFail = DefaultSound.OrderFail;
                    if (!File.Exists(UserConfig.HOME + OrderFail))
                    {
                        OrderFail = string.Empty;
                        IsOrderFail = false;
                    }
                    IsDealBulletin = DefaultSound.IsDealBulletin;
                    DealBulletin = DefaultSound.DealBulletin;
                    if (!File.Exists(UserConfig.HOME + DealBulletin))
                    {
                        DealBulletin = string.Empty;
                        IsDealBulletin = false;
                    }
                    IsCancelBulletin = DefaultSound.IsCancelBulletin;
                    CancelBulletin = DefaultSound.CancelBulletin;
                    if (!File.Exists(UserConfig.HOME + CancelBulletin))
                    {
                        CancelBulletin = string.Empty;
                        IsCancelBulletin = false;
                    }
                    IsOtherOrderBulletin = DefaultSound.IsOtherOrderBulletin;
                    OtherOrderBulletin = DefaultSound.OtherOrderBulletin;
                    if (!File.Exists(UserConfig.HOME + OtherOrderBulletin))
                    {
                        OtherOrderBulletin = string.Empty;
                        IsOtherOrderBulletin = false;
                    }
                    IsOtherDealBulletin = DefaultSound.IsOtherDealBulletin;
                    OtherDealBulletin = DefaultSound.OtherDealBulletin;
                    if (!File.Exists(UserConfig.HOME + OtherDealBulletin))
                    {
                        OtherDealBulletin = string.Empty;
                        IsOtherDealBulletin = false;
                    }
                    IsOtherCancelBulletin = DefaultSound.IsOtherCancelBulletin;
                    OtherCancelBulletin = DefaultSound.OtherCancelBulletin;
                    if (!File.Exists(UserConfig.HOME + OtherCancelBulletin))
                    {
                        OtherCancelBulletin = string.Empty;
                        IsOtherCancelBulletin = false;
                    }
                    // A malformed default file skips both branches and returns false, leaving
                    // DefaultSound with false flags and null names.
                    return true;
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Must run after the names and flags are final. Each Sound receives the file name and the
        /// inverse of its enable flag. Load calls this after Parse, but Save does not call it.
        /// </summary>
        public void InitSound()
        {
            MarketBulletinSound = new Sound(MarketBulletin, !IsMarketBulletin);
            OrderSuccessSound = new Sound(OrderSuccess, !IsOrderSuccess);
            OrderFailSound = new Sound(OrderFail, !IsOrderFail);
            DealBulletinSound = new Sound(DealBulletin, !IsDealBulletin);
            CancelBulletinSound = new Sound(CancelBulletin, !IsCancelBulletin);
            OtherOrderBulletinSound = new Sound(OtherOrderBulletin, !IsOtherOrderBulletin);
            OtherDealBulletinSound = new Sound(OtherDealBulletin, !IsOtherDealBulletin);
            OtherCancelBulletinSound = new Sound(OtherCancelBulletin, !IsOtherCancelBulletin);
        }
        /// <summary>
        /// Copies the file at the file path into data/Sounds/ under UserConfig.HOME, named tofile.
        /// It returns the full target path, or null when the source file does not exist.
        /// </summary>
        public static string SaveSoundFile(string file, string tofile)
        {
            var f = new FileInfo(file);
            if (f.Exists)
            {
                // Appends the source extension unless tofile already contains it. For example,
                // "a.wav" with tofile "ding" gives data/Sounds/ding.wav, and tofile "ding.wav" is
                // kept as is.
                var fn = UserConfig.HOME + (String.Format(SOUND, tofile.Contains(f.Extension) ? tofile : tofile + f.Extension));
                var inf = new FileInfo(fn);
                if (!inf.Directory.Exists)
                {
                    // The Hidden and System attributes are set only when this call creates the
                    // folder. An existing folder keeps its attributes.
                    inf.Directory.Create();
                    inf.Directory.Attributes = FileAttributes.Hidden | FileAttributes.System;
                }
                try
                {
                    // Overwrites any file with the same name. A copy error is swallowed, and the
                    // target path is still returned.
                    f.CopyTo(inf.FullName, true);
                }
                catch { }
                return inf.FullName;
            }
            return null;
        }
        /// <summary>
        /// DefaultSound must exist before Load runs, because Parse reads it for the fallbacks.
        /// After LoadDefault it is never null, even when no default file exists.
        /// </summary>
        public static SoundData Get(string userId)
        {
            if (DefaultSound == null)
            {
                LoadDefault();
            }
            SoundData soundData;
            // The lookup and the Load both happen inside the lock, so concurrent calls for a new
            // user id load that user's file once and share one cached instance.
            lock (dic)
            {
                if (!dic.TryGetValue(userId, out soundData))
                {
                    // The file is read only on the first request for a user. Later calls return
                    // the cached object until Save replaces it.
                    dic[userId] = soundData = Load(userId);
                }
            }
            return soundData;
        }
        /// <summary>
        /// Writes the settings as UTF-8 text in the ToString format, creating the folder and file
        /// when absent. It then stores data itself as the cached value for userId, so the next Get
        /// returns this object rather than re-reading the file.
        /// </summary>
        public static void Save(string userId, SoundData data)
        {
            var f = new FileInfo(UserConfig.HOME + String.Format(FILE, userId));
            if (!f.Directory.Exists)
            {
                f.Directory.Create();
            }
            if (!f.Exists)
            {
                f.Create().Close();
            }
            File.WriteAllText(f.FullName, data.ToString(), Encoding.UTF8);
            lock (dic)
            {
                dic[userId] = data;
            }
        }
        /// <summary>
        /// A missing settings file is created empty before reading. Its empty text takes the
        /// fallback branch in Parse, so the user gets the default sounds. The parse result is not
        /// checked, and InitSound runs either way.
        /// </summary>
        private static SoundData Load(string userId)
        {
            var f = new FileInfo(UserConfig.HOME + String.Format(FILE, userId));
            if (!f.Directory.Exists)
            {
                f.Directory.Create();
            }
            if (!f.Exists)
            {
                f.Create().Close();
            }
            var str = File.ReadAllText(f.FullName, Encoding.UTF8);
            var result = new SoundData();
            result.Parse(str, false);
            result.InitSound();
            return result;
        }
        /// <summary>
        /// Always assigns a new DefaultSound first, so Get does not call this again. HasDefault
        /// becomes true only when the default file exists, and Parse's per-entry fallbacks depend
        /// on that.
        /// </summary>
        private static void LoadDefault()
        {
            DefaultSound = new SoundData();
            var f = new FileInfo(UserConfig.HOME + FILE_DEFAULT);
            if (!f.Exists)
            {
                return;
            }
            HasDefault = true;
            var str = File.ReadAllText(f.FullName, Encoding.UTF8);
            // Parses with IsDefaultSount set to true, so empty entries stay empty instead of
            // referring back to the instance being filled.
            DefaultSound.Parse(str, true);
        }
    } 
}
