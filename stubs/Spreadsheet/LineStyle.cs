// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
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
