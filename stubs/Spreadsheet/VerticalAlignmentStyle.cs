// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    public enum VerticalAlignmentStyle
    {
        Top,
        Center,
        Bottom
    }
}
