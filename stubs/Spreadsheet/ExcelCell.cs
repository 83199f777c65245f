// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A worksheet cell: a value (text, number, date or boolean) and its style.
    /// </summary>
    internal class ExcelCell
    {
        internal readonly int Row;
        internal readonly int Column;

        internal ExcelCell(int ARow, int AColumn)
        {
            Row = ARow;
            Column = AColumn;
        }

        public object Value { get; set; }

        public CellStyle Style { get; set; }
    }
}
