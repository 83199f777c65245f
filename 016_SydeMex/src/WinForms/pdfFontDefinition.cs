#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Vertical metrics of a font in thousandths of the font size, as a PDF font descriptor gives
    /// them; the descender is negative.
    /// </summary>
    internal class pdfFontDefinition
    {
        public int ascender;
        public int descender;
        public int capHeight;
        public int italicAngle;
        public int[] fontBBox = new int[4];
        public string fontName;
    }
}
