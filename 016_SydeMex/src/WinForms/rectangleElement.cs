using System.Globalization;
using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A rectangle from (X, Y) to (X1, Y1), outlined in the stroke colour and filled with the fill
    /// colour; a transparent colour leaves that part out.
    /// </summary>
    internal class rectangleElement : pdfElement
    {
        public rectangleElement(int X, int Y, int X1, int Y1, pdfColor newStrokeColor, pdfColor newFillColor)
        {
            coordX = X;
            coordY = Y;
            width = X1 - X;
            height = Y1 - Y;
            strokeColor = newStrokeColor;
            fillColor = newFillColor;
        }

        internal override void WriteContent(StringBuilder AContent, pdfPage APage)
        {
            bool fill = fillColor != null && !fillColor.IsTransparent;
            bool stroke = strokeColor != null && !strokeColor.IsTransparent;
            if (!fill && !stroke)
                return;
            AContent.Append("q\n");
            if (stroke)
                AContent.Append(strokeColor.rgbString).Append(" RG 0.5 w\n");
            if (fill)
                AContent.Append(fillColor.rgbString).Append(" rg\n");
            AContent.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3} re {4}\nQ\n",
                coordX, coordY, width, height, fill && stroke ? "B" : (fill ? "f" : "S"));
        }
    }
}
