// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// How a worksheet is shown: whether the row and column headings are visible.
    /// </summary>
    internal class WorksheetViewOptions
    {
        public bool ShowSheetHeaders = true;
    }
}
