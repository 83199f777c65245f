using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Column widths or row heights of the grid: each value reads as at least the matching entry
    /// of the minimum array, so no column or row is drawn narrower than its content needs.
    /// </summary>
    internal class TLimitedArray
    {
        private readonly List<int> FList;
        private readonly TIntArray FMin;

        /// <summary>
        /// ACount is the initial capacity; AMin holds the minimum of each index (indexes past its
        /// end have no minimum).
        /// </summary>
        public TLimitedArray(int ACount, TIntArray AMin)
        {
            FList = new List<int>(Math.Max(ACount, 0));
            FMin = AMin;
        }

        public int this[int index]
        {
            get { return GetValue(index); }
            set { FList[index] = value; }
        }

        /// <summary>
        /// The value at index, raised to its minimum.
        /// </summary>
        internal int GetValue(int index)
        {
            int v = FList[index];
            if (FMin != null && index < FMin.Count)
                v = Math.Max(v, FMin[index]);
            return v;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        internal void Add(int AValue)
        {
            FList.Add(AValue);
        }

        internal void Clear()
        {
            FList.Clear();
        }

        public int[] ToArray()
        {
            int[] r = new int[FList.Count];
            for (int i = 0; i < r.Length; i++)
                r[i] = GetValue(i);
            return r;
        }
    }
}
