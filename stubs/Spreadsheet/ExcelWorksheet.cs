// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A worksheet: its cells, column widths (in 1/256 of a character) and row heights (in 1/20
    /// of a point), and the merged ranges.
    /// </summary>
    internal class ExcelWorksheet
    {
        private readonly string _Name;
        private readonly WorksheetViewOptions _ViewOptions = new WorksheetViewOptions();
        private readonly ExcelColumnCollection _Columns = new ExcelColumnCollection();
        private readonly ExcelRowCollection _Rows = new ExcelRowCollection();
        private readonly CellRange _Cells;
        internal readonly SortedDictionary<long, ExcelCell> CellsByPosition = new SortedDictionary<long, ExcelCell>();
        internal readonly List<CellRange> MergedRanges = new List<CellRange>();

        internal ExcelWorksheet(string AName)
        {
            _Name = AName;
            _Cells = new CellRange(this, 0, 0, 65535, 255);
        }

        public string Name
        {
            get { return _Name; }
        }

        public WorksheetViewOptions ViewOptions
        {
            get { return _ViewOptions; }
        }

        public ExcelColumnCollection Columns
        {
            get { return _Columns; }
        }

        public ExcelRowCollection Rows
        {
            get { return _Rows; }
        }

        /// <summary>
        /// All the cells of the sheet.
        /// </summary>
        public CellRange Cells
        {
            get { return _Cells; }
        }

        internal ExcelCell GetCell(int ARow, int AColumn)
        {
            long key = ((long)ARow << 16) | (uint)AColumn;
            ExcelCell c;
            if (!CellsByPosition.TryGetValue(key, out c))
            {
                c = new ExcelCell(ARow, AColumn);
                CellsByPosition.Add(key, c);
            }
            return c;
        }
    }
}
