/*
 * One strategy's id, name, type and ref id. It is used both to build requests and to read replies,
 * and it sorts by name.
 */
using System;

namespace JALRITIA.DORVITEC.Manage.Data.Member
{
    public class StrategyDetail : IComparable<StrategyDetail>
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public long Id { get; private set; }

        /// <summary>
        /// 方案名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 方案类型
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// 方案引用ID
        /// </summary>
        public long RefId { get; private set; }

        public StrategyDetail(long id, string name, string type, long refId)
        {
            Id = id;
            Name = name;
            Type = type;
            RefId = refId;
        }

        /// <summary>
        /// Orders by Name with the culture-sensitive string.CompareTo. A null Name on this
        /// instance, or a null argument, throws NullReferenceException.
        /// </summary>
        public int CompareTo(StrategyDetail info)
        {
            return this.Name.CompareTo(info.Name);
        }
    }
}
