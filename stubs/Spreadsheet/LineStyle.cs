// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
namespace SydeMex.WinForms
{
    /// <summary>
    /// The line of a cell border.
    /// </summary>
    public enum LineStyle
    {
        None,
        Thin,
        Medium,
        Thick
    }
}
