using System.Drawing;
using System.Globalization;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// An RGB colour of the PDF writer; a fully transparent colour paints nothing.
    /// </summary>
    internal class pdfColor
    {
        private readonly Color _Color;

        public pdfColor(Color AColor)
        {
            _Color = AColor;
        }

        internal Color Color
        {
            get { return _Color; }
        }

        internal bool IsTransparent
        {
            get { return _Color.A == 0; }
        }

        /// <summary>
        /// The three components as PDF numbers from 0 to 1, e.g. "1 0.502 0".
        /// </summary>
        internal string rgbString
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###}",
                    _Color.R / 255.0, _Color.G / 255.0, _Color.B / 255.0);
            }
        }
    }
}
