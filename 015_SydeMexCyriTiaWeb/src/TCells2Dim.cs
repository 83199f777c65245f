/*
 * Holds a grid of cells as a list of columns, each a TCells1Dim of TCell objects indexed by row,
 * along with column and row sizes and their cumulative offsets. Callers add columns with Add and
 * read cells column first. Total width and height come from the last cumulative offsets.
 * MaximazeCellsSize copies those offsets into each cell's position, and the two lookup methods map
 * paged source column and row numbers back to grid positions.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;   
using System.Collections.Generic;
using SydeMex.CyriTia.Common;
 
namespace SydeMex.CyriTia.Web
{
    internal class TCells2Dim
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TCells2Dim()
        {
            _ColWidths = new TIntArray(0);
            _RowHeights = new TIntArray(0);
            _ColCumul = new TIntArray(0);
            _RowCumul = new TIntArray(0);
            _LocationMain = new Point();
        }
 
        /// <summary>
        /// The outer list holds columns and each inner TCells1Dim holds rows, so Cell takes the
        /// column index before the row index.
        /// </summary>
        private List<TCells1Dim> _List = new List<TCells1Dim>();

        private Point _LocationMain;
        public Point LocationMain
        {
            get 
            { 
                return _LocationMain;
            }
            set
            {
                _LocationMain = value;
            }
        }

        private Point _MainFixed;
        public Point MainFixed
        {
            get
            {
                return _MainFixed;
            }
            set
            {
                _MainFixed = value;
            }
        }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Add(TCells1Dim ADim)
        {
            _List.Add(ADim);
        }

        public int ColCount
        {
            get
            {
                return _List.Count;
            }
        }

        public int RowCount
        {
            get
            {
                // Row count is read from the first column only, so every added column is expected
                // to hold the same number of cells.
                if (ColCount == 0)
                    return 0;
                return _List[0].Count;
            }
        }
 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TCell Cell(int ACol, int ARow)
        {
            // An out-of-range column raises the List indexer's ArgumentOutOfRangeException.
            return _List[ACol][ARow];
        }

        private TIntArray _ColWidths;
        internal TIntArray ColWidths
        {
            get
            {
                return _ColWidths;
            }
            set
            {
                _ColWidths = value;
            }
        }
        private TIntArray _RowHeights;
        internal TIntArray RowHeights
        {
            get
            {
                return _RowHeights;
            }
            set
            {
                _RowHeights = value;
            }
        }

        /// <summary>
        /// Cumulative offsets indexed by a cell's Col and used as its Left; the last entry is read
        /// as the full width.
        /// </summary>
        private TIntArray _ColCumul;
        internal TIntArray ColCumul
        {
            get
            {
                return _ColCumul;
            }
            set
            {
                _ColCumul = value;
            }
        }
        /// <summary>
        /// Same as the column offsets, but indexed by Row and used as Top.
        /// </summary>
        private TIntArray _RowCumul;
        internal TIntArray RowCumul
        {
            get
            {
                return _RowCumul;
            }
            set
            {
                _RowCumul = value;
            }
        }

        public int FullWidth  
        {
            get
            {
                // Reads the final cumulative entry, so the array must already hold at least one
                // value.
                return _ColCumul[_ColCumul.Count-1];
            }
        }
        public int FullHeight  
        {
            get
            {
                return _RowCumul[_RowCumul.Count-1];
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void MaximazeCellsSize()
        { // After MakePage2Dim only!
            foreach (TCells1Dim d in _List)
                foreach (TCell c in d)
                { // Saved actual size becose Page method can correct.
                    // Each cell's own Row and Col index the cumulative arrays, so those arrays
                    // need an entry for every row and column in use.
                    c.Top = RowCumul[c.Row];
                    c.Left = ColCumul[c.Col];
                    // Set after RowTop & ColLeft becouse direct set this 
                    c.Width = c.Width; // from Cuml
                    c.Height = c.Height;
                }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Clear()
        {
            // Only the column list is emptied; sizes, cumulative offsets and locations keep their
            // values.
            _List.Clear();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int RealColToInner(int ACol)
        { // NotFound = -1
            if (ColCount == 0 || RowCount == 0)
                return -1;
            int res = 0;
            // Checks the first cell of each column and returns the position of the first match;
            // for example, if those cells start at paged columns 3, 5 and 7, ACol 5 gives 1.
            foreach (TCells1Dim dim in _List)
            {
                // Cells with no underlying Cell are passed over rather than matched.
                if (dim[0].Cell != null && dim[0].Cell.PagedStartColumn == ACol)
                    return res;
                res++;
            }
            return -1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal int RealRowToInner(int ARow)
        { // NotFound = -1
            if (ColCount == 0 || RowCount == 0)
                return -1;
            int res = 0;
            // Rows are matched against the last column only, and the result is the row index
            // inside that column.
            foreach (TCell cell in _List[_List.Count - 1])
            {
                if (cell.Cell != null && cell.Cell.PagedStartRow == ARow)
                    return res;
                res++;
            }
            return -1;
        }
    }
}
