// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
namespace SydeMex.WinForms
{
    public enum VerticalAlignmentStyle
    {
        Top,
        Center,
        Bottom
    }
}
