/*
 * Holds an ordered list of DataRow objects that callers fill by adding rows or by building them
 * with NewRow. Rows are read and replaced by position, enumerated in insertion order, and joined
 * into one string by ToString.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace JALRITIA.Net
{
    public class DataGroup: IEnumerable<DataRow>
    {
        private List<DataRow> datas;

        public DataGroup()
        {
            datas = new List<DataRow>();
        }

        public void Add(DataRow row)
        {
            datas.Add(row);
        }

        public DataRow this[int index]
        {
            get 
            {
                return datas[index]; 
            }
            set
            {
                datas[index] = value;
            }
        }

        public void RemoveAt(int index)
        {
            datas.RemoveAt(index);
        }

        /// <summary>
        /// Builds a row from the given tag order, appends it at the end, and returns it so the
        /// caller can fill it in.
        /// </summary>
        public DataRow NewRow(params string[] tagOrders)
        {
            DataRow row = new DataRow(tagOrders);
            Add(row);
            return row;
        }

        /// <summary>
        /// Overwrites the row already at index rather than inserting, so index must be below Count;
        /// otherwise the List indexer throws ArgumentOutOfRangeException and the new row is not
        /// added.
        /// </summary>
        public DataRow NewRow(int index, params string[] tagOrders)
        {
            DataRow row = new DataRow(tagOrders);
            this[index] = row;
            return row;
        }

        public int Count
        {
            get
            {
                return datas.Count;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }

        #region IEnumerable<DataRow> Members

        public IEnumerator<DataRow> GetEnumerator()
        {
            return datas.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return datas.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Concatenates each row's own string form in list order with no separator between rows; an
        /// empty group yields an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach(DataRow row in this)
            {
                sb.Append(row);
            }
            return sb.ToString();
        }

    }
}
