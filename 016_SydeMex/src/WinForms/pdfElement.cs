using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Something drawn on a PDF page. Coordinates are in points from the bottom-left corner of
    /// the page, as PDF counts them.
    /// </summary>
    internal abstract class pdfElement
    {
        public int coordX;
        public int coordY;
        public int width;
        public int height;
        public pdfColor strokeColor;
        public pdfColor fillColor;
        /// <summary>
        /// The export object the element was drawn for (a cell or a text format); printing reads
        /// it back.
        /// </summary>
        public object Tag;

        /// <summary>
        /// Appends the page content operators that draw the element.
        /// </summary>
        internal abstract void WriteContent(StringBuilder AContent, pdfPage APage);
    }
}
