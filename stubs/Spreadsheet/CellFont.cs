// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Drawing;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The font of a cell style; Size is in 1/20 of a point and Weight is 400 for normal, 700 for
    /// bold.
    /// </summary>
    internal class CellFont
    {
        public string Name = "Arial";
        public Color Color = Color.Black;
        public int Size = 200;
        public int Weight = 400;
    }
}
