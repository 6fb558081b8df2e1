/*
 * Stores tagged values in a SortedDictionary ordered by a comparer supplied when the map is built.
 * Numbers, bools and dates are written as strings by the Set methods and parsed back by the Get
 * methods. Nested DataGroup values are stored as objects. Every setter returns the map, so calls
 * can be chained, and every typed read goes through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

using JALRITIA.Utils;

namespace JALRITIA.Net
{
    public class FieldMap : IEnumerable<KeyValuePair<string,object>>
    {
        private SortedDictionary<string, object> data;

        internal FieldMap(IComparer<string> comparer) 
        {
            data = new SortedDictionary<string, object>(comparer);
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }

        public int Count
        {
            get
            {
                return data.Count;
            }
        }

        public bool Remove(string tag)
        {
            return data.Remove(tag);
        }

        /// <summary>
        /// Reading a missing tag gives null instead of throwing; assigning null deletes the tag, so
        /// a stored null never exists.
        /// </summary>
        public object this[string tag]
        {
            get 
            {
                object value = null;
                data.TryGetValue(tag, out value);
                return value;
            }
            set 
            {
                if (value == null)
                {
                    Remove(tag);
                    return;
                }
                data[tag] = value;
            }
        }

        public FieldMap SetString(string tag, string value)
        {
            this[tag] = value;
            return this;
        }

        public string GetString(string tag)
        {                
            // Yields null both when the tag is missing and when it holds a non-string value such
            // as a DataGroup.
            return this[tag] as string;
        }


        public FieldMap SetGroup(string tag, DataGroup value)
        {
            this[tag] = value;
            return this;
        }

        public DataGroup GetGroup(string tag)
        {
            return this[tag] as DataGroup;
        }

        /// <summary>
        /// true as 1, false as 0
        /// </summary>
        public FieldMap SetBool(string tag, bool value)
        {
            return SetInt(tag, value ? 1 : 0);
        }

        /// <summary>
        /// true, if the value is 1; or false, if the value is 0.
        /// </summary>
        public bool GetBool(string tag)
        {
            // Only a stored 1 counts as true; "2" or a missing tag (parsed as 0) gives false.
            int value = GetInt(tag);
            return value == 1;
        }

        public FieldMap SetByte(string tag, byte value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public byte GetByte(string tag, byte value)
        {
            return Convert.ToByte(this[tag] as string);
        }

        public FieldMap SetShort(string tag, short value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public short GetShort(string tag)
        {
            return Convert.ToInt16(this[tag] as string);
        }

        /// <summary>
        /// Every numeric setter stores text from Convert.ToString, and the matching getter parses
        /// it back. Both use the current culture, so for float, double and decimal the decimal
        /// separator depends on the thread culture.
        /// </summary>
        public FieldMap SetInt(string tag, int value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public int GetInt(string tag)
        {
            // Convert.ToInt32 of a null string returns 0, so a missing tag or a non-string value
            // reads as 0 rather than throwing; text that is not a number throws FormatException.
            return Convert.ToInt32(this[tag] as string);
        }

        public FieldMap SetFloat(string tag, float value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public float GetFloat(string tag)
        {
            return Convert.ToSingle(this[tag] as string);
        }

        public FieldMap SetLong(string tag, long value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public long GetLong(string tag)
        {
            return Convert.ToInt64(this[tag] as string);
        }

        public FieldMap SetDouble(string tag, double value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public double GetDouble(string tag)
        {
            return Convert.ToDouble(this[tag] as string);
        }

        public FieldMap SetDecimal(string tag, decimal value)
        {
            this[tag] = Convert.ToString(value);
            return this;
        }

        public decimal GetDecimal(string tag)
        {
            return Convert.ToDecimal(this[tag] as string);
        }

        public FieldMap SetDate(string tag, DateTime value)
        {
            // Stores the long returned by ToolUtils.CShapTicksToJavaMillisecond as text. GetDate
            // reverses it with JavaMillisecondToCShapTicks, so both methods must use the same pair
            // of conversions.
            long javaTicks = ToolUtils.CShapTicksToJavaMillisecond(value.Ticks);
            this[tag] = Convert.ToString(javaTicks);
            return this;
        }

        public DateTime GetDate(string tag)
        {
            long cshapTicks = ToolUtils.JavaMillisecondToCShapTicks(Convert.ToInt64(this[tag] as string));
            return new DateTime(cshapTicks);
        }

        #region IEnumerable<KeyValuePair<string,object>> Members

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return data.GetEnumerator();
        }


        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return data.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Writes each entry in comparer order as key=value followed by " | ", for example a=1 and
        /// b=x give "a=1 | b=x | " with a trailing separator.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> entry in this)
            {
                sb.Append(entry.Key);
                sb.Append("=");
                sb.Append(entry.Value);
                sb.Append(" | ");
            }
            return sb.ToString();
        }

    }
}
