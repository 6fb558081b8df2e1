/*
 * Holds one page of results with its start, limit and total size, and lets callers enumerate the
 * page directly. The PageResultSum classes extend it with one or two summary values of their own
 * types, which are set only in their constructors.
 */
using System.Collections.Generic;

namespace JALRITIA.DORVITEC.Manage.Data
{
    public class PageResult<T> : IEnumerable<T>
    {
        /// <summary>
        /// Start, Limit and TotalSize stay settable after construction, while Results can be set
        /// only by the constructor.
        /// </summary>
        public int Start { get; set; }

        public int Limit { get; set; }

        public int TotalSize { get; set; }

        public List<T> Results { get; private set; }

        public PageResult(int start, int limit, int totalSize, List<T> results)
        {
            this.Start = start;
            this.Limit = limit;
            this.TotalSize = totalSize;
            Results = results;
        }

        /// <summary>
        /// Takes the List its callers build, declared as an IList.
        /// </summary>
        public PageResult(int start, int limit, int totalSize, IList<T> results)
            : this(start, limit, totalSize, (List<T>)results)
        {
        }

        /// <summary>
        /// Results must be non-null for enumeration, since both enumerators call its GetEnumerator
        /// directly.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return Results.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Results.GetEnumerator();
        }
    }

    public class PageResultSum<T1, T2> : PageResult<T1>
    {
        public T2 Sum { get; private set; }
        public PageResultSum(int start, int limit, int totalSize, List<T1> results, T2 sum)
            : base(start, limit, totalSize, results)
        {
            Sum = sum;
        }
    }

    public class PageResultSum<T1, T2, T3> : PageResult<T1>
    {
        public T2 Sum1 { get; private set; }

        public T3 Sum2 { get; private set; }

        public PageResultSum(int start, int limit, int totalSize, List<T1> results, T2 sum1, T3 sum2)
            : base(start, limit, totalSize, results)
        {
            Sum1 = sum1;
            Sum2 = sum2;
        }
    }
}
