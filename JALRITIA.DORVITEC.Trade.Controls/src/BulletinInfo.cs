/*
 * Holds one bulletin and converts it to and from a single string. ToString joins its eight fields
 * with NUL characters, and Parse splits such a string to rebuild the object, replacing the
 * counter-assigned Id with the stored one.
 */
using System;

namespace JALRITIA.DORVITEC.Trade.Controls
{
    /// <summary>
    /// 提供公告信息
    /// </summary>
    public class BulletinInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; internal set; }
        /// <summary>
        /// 公告类型
        /// </summary>
        public BulletinType BulletinType { get; private set; }
        /// <summary>
        /// 产生公告的交易点ID
        /// </summary>
        public string ExchangeId { get; private set; }
        /// <summary>
        /// 产生公告的交易合约Id
        /// </summary>
        public string ContractId { get; private set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; private set; }
        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; private set; }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime DateTime { get; private set; }
        /// <summary>
        /// 是否已经阅读
        /// </summary>
        public bool IsRead { get; set; }

        public BulletinInfo(BulletinType type, string exchangeId, string contractId, string title, string text, DateTime time, bool read)
        {
            // The Id comes from the shared static counter as text. Parse also goes through this
            // constructor and then overwrites the Id.
            this.Id = sequence.Next.ToString();
            this.BulletinType = type;
            this.ExchangeId = exchangeId;
            this.ContractId = contractId;
            this.Title = title;
            this.Text = text;
            this.DateTime = time;
            this.IsRead = read;
        }

        public override string ToString()
        {
            // This field order fixes the indexes that Parse reads: the enum as its integer, the
            // time as raw ticks, and IsRead as "1" or "0". A NUL inside Title or Text adds fields,
            // so Parse returns null for that string.
            return string.Format("{0}\0{1}\0{2}\0{3}\0{4}\0{5}\0{6}\0{7}", Id, (int)BulletinType, ExchangeId, ContractId, Title, Text, DateTime.Ticks.ToString(), IsRead ? "1" : "0");
        }

        public static BulletinInfo Parse(string text)
        {
            string[] pairs = text.Split(new string[] { "\0" }, StringSplitOptions.None);
            // A count other than eight returns null, but a non-numeric type or tick field makes
            // int.Parse or long.Parse throw.
            if (pairs.Length != 8) { return null; }

            BulletinInfo info = new BulletinInfo((BulletinType)int.Parse(pairs[1]), pairs[2], pairs[3], pairs[4], pairs[5], new DateTime(long.Parse(pairs[6])), pairs[7].Equals("1"));
            // Keeps only what follows the first space. With no space, IndexOf gives -1, so the
            // whole field is kept: "42" stays "42".
            info.Id = pairs[0].Substring(pairs[0].IndexOf(' ') + 1);
            return info;
        }

        private static Sequene sequence = new Sequene();
    }
}
