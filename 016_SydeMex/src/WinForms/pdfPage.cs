using System.Collections.Generic;
using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A page of a PDF document and the elements drawn on it, in drawing order.
    /// </summary>
    internal class pdfPage
    {
        public int width;
        public int height;
        public List<pdfElement> elements = new List<pdfElement>();

        public pdfPage(int newWidth, int newHeight)
        {
            width = newWidth;
            height = newHeight;
        }

        public void addText(textElement AText)
        {
            elements.Add(AText);
        }

        public void addElement(pdfElement AElement)
        {
            elements.Add(AElement);
        }

        /// <summary>
        /// The content stream of the page.
        /// </summary>
        internal string getContent()
        {
            StringBuilder sb = new StringBuilder();
            foreach (pdfElement e in elements)
                e.WriteContent(sb, this);
            return sb.ToString();
        }
    }
}
