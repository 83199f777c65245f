// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The look of a cell: alignment, font, fill, borders and number format.
    /// </summary>
    internal class CellStyle : ICellStyle
    {
        private readonly CellFont _Font = new CellFont();
        private readonly CellFill _FillPattern = new CellFill();
        private readonly CellBorders _Borders = new CellBorders();

        public HorizontalAlignmentStyle HorizontalAlignment { get; set; }
        public VerticalAlignmentStyle VerticalAlignment { get; set; }
        public int Indent { get; set; }
        public string NumberFormat { get; set; }
        public bool ShrinkToFit { get; set; }
        public bool WrapText { get; set; }

        public CellFont Font
        {
            get { return _Font; }
        }

        public CellFill FillPattern
        {
            get { return _FillPattern; }
        }

        public CellBorders Borders
        {
            get { return _Borders; }
        }
    }
}
