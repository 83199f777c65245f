using System;
using SydeMex.Common.Excel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// One cell of an XML spreadsheet export: its data type ("String" or "Number"), text and a
    /// style of its own, copied from the style of its kind of cell so it can be changed freely.
    /// </summary>
    internal class ExportToExcelArgs : EventArgs
    {
        private readonly ICell FCell;
        private readonly TOLAPControlGeneral FGrid;

        public ExportToExcelArgs(ICell ACell, string ACellType, ExcelStyle AStyle, TOLAPControlGeneral AGrid)
        {
            FCell = ACell;
            FGrid = AGrid;
            CellType = ACellType;
            CellStyle = AStyle.Clone();
            Text = ACell.Value;
        }

        public ICell Cell
        {
            get { return FCell; }
        }

        public TOLAPControlGeneral Grid
        {
            get { return FGrid; }
        }

        public string CellType { get; set; }

        public ExcelStyle CellStyle { get; private set; }

        public string Text { get; set; }
    }
}
