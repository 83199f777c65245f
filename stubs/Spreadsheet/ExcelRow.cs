// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A worksheet row; Height is in 1/20 of a point, 0 meaning the default height.
    /// </summary>
    internal class ExcelRow
    {
        public int Height;
    }
}
