/*
 * Gives each row a tag comparer that puts tags from the given list first, in list order, and any
 * other tags after them in string order.
 */
namespace JALRITIA.Net
{
    using System;
    using System.Collections.Generic;

    public class DataRow : FieldMap
    {
        public DataRow(params string[] tagOrders) : base(new Comparator(tagOrders))
        {
        }

        private class Comparator : IComparer<string>
        {
            private List<string> tagOrders;

            public Comparator(string[] tagOrders)
            {
                this.tagOrders = new List<string>(tagOrders);
            }

            public int Compare(string x, string y)
            {
                int indexx = tagOrders.IndexOf(x);
                int indexy = tagOrders.IndexOf(y);
                if(indexx != -1 && indexy != -1)
                {
                    return indexx.CompareTo(indexy);
                }
                if(indexx == -1 && indexy == -1)
                {
                    return x.CompareTo(y);
                }
                // Only one of the two tags is in the list, and the other has index -1, so negating
                // the result puts the listed tag first; for example, with order {8,9},
                // Compare(9,55) gives -(1.CompareTo(-1)) = -1.
                return indexx.CompareTo(indexy) * -1;
            }
        }
    }
}
