// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Drawing;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The fill of a cell style: none, or one solid colour.
    /// </summary>
    internal class CellFill
    {
        internal Color SolidColor = Color.Empty;

        /// <summary>
        /// A transparent or empty colour leaves the cell unfilled.
        /// </summary>
        public void SetSolid(Color AColor)
        {
            SolidColor = AColor.A == 0 ? Color.Empty : AColor;
        }
    }
}
