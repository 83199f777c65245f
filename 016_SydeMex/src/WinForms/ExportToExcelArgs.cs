using System;
using System.Globalization;
using SydeMex.Common.Excel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// One cell of an XML spreadsheet export: its data type ("String" or "Number"), text and a
    /// style of its own, copied from the style of its kind of cell so it can be changed freely.
    /// </summary>
    internal class ExportToExcelArgs : EventArgs
    {
        public ExportToExcelArgs(ICell ACell, string ACellType, ExcelStyle AStyle, TOLAPControlGeneral AGrid)
        {
            CellType = ACellType;
            CellStyle = AStyle.Clone();
            // a number as a spreadsheet reads one, as the export writes a data cell it gives no handler
            Text = ACellType == "Number" ? Convert.ToDouble(((IDataCell)ACell).Data).ToString(CultureInfo.InvariantCulture.NumberFormat) : ACell.Value;
        }

        public string CellType { get; set; }

        public ExcelStyle CellStyle { get; private set; }

        public string Text { get; set; }
    }
}
