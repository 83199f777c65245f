using System.Globalization;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using ISettingsText = SydeMex.CyriTia.Web.TTextFormat;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A line of text whose baseline starts at (coordX, coordY). The text format it was drawn
    /// with is kept in Tag, so printing can draw the same text with the same font.
    /// </summary>
    internal class textElement : pdfElement
    {
        public string content;
        public int fontSize;
        public pdfAbstractFont fontType;

        public textElement(string newContent, int newFontSize, pdfAbstractFont newFontType, int newCoordX, int newCoordY, pdfColor newStrokeColor, params ISettingsText[] ATF)
        {
            content = newContent;
            fontSize = newFontSize;
            fontType = newFontType;
            coordX = newCoordX;
            coordY = newCoordY;
            strokeColor = newStrokeColor;
            if (ATF != null && ATF.Length > 0)
                Tag = ATF[0];
        }

        internal override void WriteContent(StringBuilder AContent, pdfPage APage)
        {
            if (string.IsNullOrEmpty(content) || fontType == null)
                return;
            AContent.Append("BT\n");
            AContent.AppendFormat(CultureInfo.InvariantCulture, "/{0} {1} Tf\n", fontType.ResourceName, fontSize);
            if (strokeColor != null)
                AContent.Append(strokeColor.rgbString).Append(" rg\n");
            AContent.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} Td\n", coordX, coordY);
            AContent.Append('<').Append(fontType.encodeText(content)).Append("> Tj\nET\n");
        }
    }
}
