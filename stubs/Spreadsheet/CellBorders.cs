// Stand-in for the product's spreadsheet component (see ExcelFile.cs).
using System.Drawing;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The borders of a cell style: which sides have a line, and its colour and style.
    /// </summary>
    internal class CellBorders
    {
        internal MultipleBorders Sides = MultipleBorders.None;
        internal Color LineColor = Color.Black;
        internal LineStyle LineStyle = LineStyle.None;

        public void SetBorders(MultipleBorders ASides, Color ALineColor, LineStyle ALineStyle)
        {
            Sides = ASides;
            LineColor = ALineColor;
            LineStyle = ALineStyle;
        }
    }
}
