using System.Drawing;
using System.Globalization;
using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A picture placed with its lower-left corner at (coordX, coordY) and scaled to width by
    /// height points.
    /// </summary>
    internal class imageElement : pdfElement
    {
        public Image image;
        /// <summary>
        /// The name under which the page's resources list the picture, e.g. "Im1".
        /// </summary>
        internal string ResourceName;

        public imageElement(Image newImage, int newCoordX, int newCoordY, int newWidth, int newHeight)
        {
            image = newImage;
            coordX = newCoordX;
            coordY = newCoordY;
            width = newWidth;
            height = newHeight;
        }

        internal override void WriteContent(StringBuilder AContent, pdfPage APage)
        {
            if (image == null || ResourceName == null)
                return;
            AContent.AppendFormat(CultureInfo.InvariantCulture, "q\n{0} 0 0 {1} {2} {3} cm\n/{4} Do\nQ\n",
                width, height, coordX, coordY, ResourceName);
        }
    }
}
