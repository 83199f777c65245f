// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A worksheet column; Width is in 1/256 of a character, 0 meaning the default width.
    /// </summary>
    internal class ExcelColumn
    {
        public int Width;
    }
}
