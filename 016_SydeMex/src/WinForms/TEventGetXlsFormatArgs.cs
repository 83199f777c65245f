/*
 * The handler sees the exported cell's text and reads or replaces the number format of the
 * CellStyle passed in. Format writes straight into that style object with no check.
 */
using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of TOLAPExportBase.OnGetXlsFormat: the handler may change the number format of
    /// an exported spreadsheet cell.
    /// </summary>
    public class TEventGetXlsFormatArgs : EventArgs
    {
        private CellStyle _CellStyle;
        private ICell _Cell;
        private TCell _CellView;
        private ExcelCell _ExcelCell;

        public ICell Cell
        {
            get { return _Cell; }
        }

        internal TEventGetXlsFormatArgs(TCell ACell, CellStyle ACellStyle, ExcelCell AExcelCell)
        {
            _CellView = ACell;
            _Cell = _CellView.Cell;
            _CellStyle = ACellStyle;
            _ExcelCell = AExcelCell;
        }

        public string Text
        {
            get { return _CellView.Text; }
        }

        public string Format
        {
            get { return _CellStyle.NumberFormat; }
            set { _CellStyle.NumberFormat = value; }
        }
    }
}
