// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
namespace SydeMex.WinForms
{
    public enum HorizontalAlignmentStyle
    {
        General,
        Left,
        Center,
        Right
    }
}
