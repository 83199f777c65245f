/*
 * Holds a two-dimensional block of span cells as a list of column lists, where the outer index
 * picks the column and the inner index picks the row. The grid coordinates of the block's corners
 * are kept in FFirstCellPoint and FLastCellPoint, and GetItemByColRow uses them to turn an
 * absolute column and row into list offsets. The first and last cell, the row count and the
 * position and size readers all take their values from the first column or from cell [0][0].
 * Dispose releases each column list and drops the outer list.
 */
using System;
using System.Collections.Generic;

using SydeMex.Common;

using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    internal class TSpansDataLists: IDisposable
    {

        /// <summary>
        /// Outer list with one inner list per column. Dispose sets it to null, after which any
        /// member that reads it throws.
        /// </summary>
        private List<TSpansDataList> FSpansDataList;


        internal TSpanData FFirstCell;
        internal TSpanData FLastCell;

        /// <summary>
        /// Absolute grid column (X) and row (Y) of the block's top-left and bottom-right cells,
        /// which GetItemByColRow treats as inclusive bounds. The constructors leave both at (0,0).
        /// </summary>
        internal Point FFirstCellPoint;
        internal Point FLastCellPoint;


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        internal TSpanData GetCellFirst()
        {
            TSpanData ret = null;
            // Returns null when there are no columns or the first column is empty, the same check
            // that CellFirst makes.
            if (Count > 0 && this[0].Count > 0)
            {
                ret = this[0][0];
            }

            return ret;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        internal TSpanData GetCellLast()
        {
            TSpanData ret = null;
            if (Count > 0 && this[0].Count > 0)
            {
                // The last row index comes from the first column's length, so every column is
                // expected to hold as many cells as the first. Example: with 3 columns and 4 cells
                // in the first, this returns this[2][3].
                Point fPoint = new Point(Count - 1, this[0].Count - 1);
                ret = this[fPoint.X][fPoint.Y];
            }

            return ret;
        }



        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSpansDataLists()
        {
            FSpansDataList = new List<TSpansDataList>();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public TSpansDataLists(int ACount)
        {
            FSpansDataList = new List<TSpansDataList>(ACount);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSpansDataLists(int ACol, int ARow)
        {
            // Creates ACol column lists up front, each constructed with ARow. Setting the capacity
            // of the outer list avoids regrowth while they are added.
            FSpansDataList = new List<TSpansDataList>(ACol);
            for (int i = 0; i < ACol; i++)
            {
                this.FSpansDataList.Add(new TSpansDataList(ARow));
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Clear()
        {
            // Drops the column lists without disposing them, unlike Dispose.
            FSpansDataList.Clear();
        }


        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void Dispose()
        {
            // Disposes each column list before the outer list is dropped.
            for (int i = 0; i < this.FSpansDataList.Count; i++)
            {
                FSpansDataList[i].Dispose();
            }
            FSpansDataList = null;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSpanData GetItemByColRow(int ACol, int ARow)
        {
            int startCol = FFirstCellPoint.X;
            int startRow = FFirstCellPoint.Y;
            int endCol = FLastCellPoint.X;
            int endRow = FLastCellPoint.Y;

            // The bounds are inclusive at both corners, and a cell outside them yields null rather
            // than an exception. Example: with first (3,5) and last (6,9), (4,7) maps to
            // this[1][2] and (2,7) returns null.
            if (ACol < startCol || ACol > endCol || ARow < startRow || ARow > endRow)
                return null;

            TSpansDataList SpansDataList = this[ACol - startCol];

            TSpanData SpanData = SpansDataList[ARow - startRow];

            return SpanData;
        }


        /// <summary>
        /// Gives access to a column by zero-based list index, not by grid column. An out-of-range
        /// index throws as List&lt;T&gt; does.
        /// </summary>
        public TSpansDataList this[int index]
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FSpansDataList[index]; }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { FSpansDataList[index] = value; }
        }

        public int Count
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FSpansDataList.Count; }
        }

        /// <summary>
        /// Unlike CellFirst, this reader and WidthFirst, TopFirst and HeigtFirst do not check for
        /// an empty block. Each reads cell [0][0] as a TCustomSpan.
        /// </summary>
        public int LeftFirst { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ((TCustomSpan)this[0][0]).Left; } }


        public int WidthFirst { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ((TCustomSpan)this[0][0]).Width; } }

        /// <summary>
        /// CellFirst and CellLast repeat GetCellFirst and GetCellLast and return null for an empty
        /// block.
        /// </summary>
        public TSpanData CellFirst { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { if (Count > 0 && this[0].Count > 0) return this[0][0]; return null; } }
        public TSpanData CellLast { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { if (Count > 0 && this[0].Count > 0) { Point fPoint = new Point(Count - 1, this[0].Count - 1); return this[fPoint.X][fPoint.Y]; } return null; } }

        /// <summary>
        /// Exposes the corner coordinates that GetItemByColRow uses for its bounds.
        /// </summary>
        internal Point CellFirstPoint { 
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FFirstCellPoint; } 
        }
        internal Point CellLastPoint {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FLastCellPoint; } 
        }

        public int TopFirst
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ((TCustomSpan)this[0][0]).Top; }
        }

        public int HeigtFirst { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ((TCustomSpan)this[0][0]).Height; } }

        /// <summary>
        /// The outer list holds columns, so this returns the count of the outer list.
        /// </summary>
        public int ColCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Count; } }

        /// <summary>
        /// The row count is taken from the first column's List, so it assumes columns of equal
        /// length and throws when there are no columns.
        /// </summary>
        public int RowCount { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this[0].List.Count; } }

        /// <summary>
        /// Forwards to the two-argument lookup, so the same inclusive bounds and the null result
        /// outside them apply. The TSpanData argument does not affect the result.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TCustomSpan GetItemByColRow(int ACol, int ARow, TSpanData tSpanData)
        {
            return GetItemByColRow(ACol, ARow);

        }

    }
}
