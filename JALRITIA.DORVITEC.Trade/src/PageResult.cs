/*
 * Wraps one page of query results with its start, limit and total count, and lets callers
 * enumerate the page's items directly with foreach.
 */
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Trade
{
    /// <summary>
    /// 当查询结果为页的时候，传递的参数
    /// 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PageResult<T> : IEnumerable<T>
    {
        #region 属性
        /// <summary>
        /// 开始的标识
        /// </summary>
        /// <value></value>
        public int Start { get; set; }
        /// <summary>
        /// 限制每个页面的长度
        /// </summary>
        /// <value></value>
        public int Limit { get; set; }
        /// <summary>
        /// 页中包含的所有的项的数目
        /// </summary>
        /// <value></value>
        public int TotalSize { get; set; }

        /// <summary>
        /// 当前页面查询到的结果
        /// </summary>
        /// <value></value>
        public List<T> Results { get; private set; }
        #endregion


        /// <summary>
        /// Values are stored as given without checks, and the list reference itself is kept, so
        /// later changes to that list show through Results.
        /// </summary>
        public PageResult(int start, int limit, int totalSize, List<T> results)
        {
            Start = start;
            Limit = limit;
            TotalSize = totalSize;
            Results = results;            
        }

        #region IEnumerable<T> 成员

        public IEnumerator<T> GetEnumerator()
        {
            // Both enumerators come from Results, so a page built with a null list throws when
            // enumerated.
            return Results.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Results.GetEnumerator();
        }

        #endregion
    }
}
