// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A rectangle of cells of a worksheet, from (FirstRow, FirstColumn) to (LastRow,
    /// LastColumn) inclusive.
    /// </summary>
    internal class CellRange
    {
        private readonly ExcelWorksheet _Sheet;
        internal readonly int FirstRow, FirstColumn, LastRow, LastColumn;
        private bool _Merged;

        internal CellRange(ExcelWorksheet ASheet, int AFirstRow, int AFirstColumn, int ALastRow, int ALastColumn)
        {
            _Sheet = ASheet;
            FirstRow = AFirstRow;
            FirstColumn = AFirstColumn;
            LastRow = ALastRow;
            LastColumn = ALastColumn;
        }

        /// <summary>
        /// The cell at the given row and column, counted from the range's first cell.
        /// </summary>
        public ExcelCell this[int ARow, int AColumn]
        {
            get { return _Sheet.GetCell(FirstRow + ARow, FirstColumn + AColumn); }
        }

        /// <summary>
        /// The range with the given corners, counted from the sheet's first cell.
        /// </summary>
        public CellRange GetSubrangeAbsolute(int AFirstRow, int AFirstColumn, int ALastRow, int ALastColumn)
        {
            return new CellRange(_Sheet, AFirstRow, AFirstColumn, ALastRow, ALastColumn);
        }

        /// <summary>
        /// Merged cells show as one cell holding the first cell's value.
        /// </summary>
        public bool Merged
        {
            get { return _Merged; }
            set
            {
                if (value && !_Merged)
                    _Sheet.MergedRanges.Add(this);
                else if (!value && _Merged)
                    _Sheet.MergedRanges.Remove(this);
                _Merged = value;
            }
        }

        /// <summary>
        /// Sets the style of every cell of the range.
        /// </summary>
        public CellStyle Style
        {
            set
            {
                for (int r = FirstRow; r <= LastRow; r++)
                    for (int c = FirstColumn; c <= LastColumn; c++)
                        _Sheet.GetCell(r, c).Style = value;
            }
        }
    }
}
