/*
 * Holds a column position and a row range in the inherited breakIndex, firstLimit and lastLimit
 * fields. FixColumnIndexes shifts the column by an offset, and the properties expose the fields
 * under column and row names.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
    internal class VerticalPageBreak : PageBreak
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal VerticalPageBreak(int column, int firstRow, int lastRow)
            : base(column, firstRow, lastRow)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool FixColumnIndexes(int colIndex, int offset)
        {
            // Columns left of colIndex stay where they are and report true.
            if (breakIndex >= colIndex)
            {
                // Shifts by offset and keeps the result between colIndex and 255; for example,
                // breakIndex 10, colIndex 5 and offset -8 give 2, which is raised to 5.
                breakIndex = System.Math.Min(System.Math.Max(breakIndex + offset, colIndex), 255);
                if (breakIndex < colIndex)
                {
                    // Reached only when colIndex exceeds 255, because the cap then pulls the value
                    // below colIndex.
                    return false;
                }
            }
            return true;
        }

        public int Column
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return breakIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { breakIndex = value; }
        }

        public int FirstRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return firstLimit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { firstLimit = value; }
        }

        public int LastRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return lastLimit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { lastLimit = value; }
        }
    }
}
