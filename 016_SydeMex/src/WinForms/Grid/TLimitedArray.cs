using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Column widths or row heights of the grid: each value reads as at least the matching entry
    /// of the minimum array, so no column or row is drawn narrower than its content needs. Read
    /// as a plain TIntArray it gives the values as they were set.
    /// </summary>
    internal class TLimitedArray : TIntArray
    {
        private readonly TIntArray FMin;

        /// <summary>
        /// ACount is the initial capacity; AMin holds the minimum of each index (indexes past its
        /// end have no minimum).
        /// </summary>
        public TLimitedArray(int ACount, TIntArray AMin)
            : base(Math.Max(ACount, 0))
        {
            FMin = AMin;
        }

        public new int this[int index]
        {
            get { return GetValue(index); }
            set { List[index] = value; }
        }

        /// <summary>
        /// The value at index, raised to its minimum.
        /// </summary>
        internal int GetValue(int index)
        {
            int v = List[index];
            if (FMin != null && index < FMin.Count)
                v = Math.Max(v, FMin[index]);
            return v;
        }

        public int[] ToArray()
        {
            int[] r = new int[Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = GetValue(i);
            return r;
        }
    }
}
