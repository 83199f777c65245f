using System.Drawing.Imaging;
using SydeMex.Common;
using System.ComponentModel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Options for export to the image-file (indent, pixel format)
    /// </summary>
    public class TFormatOptionsImage : TFormatOptions {

        private int fIndent;
        private PixelFormat fPixelFormat;

        /// <summary>
        /// Creates a new instance of TFormatOptionsImage
        /// </summary>
        public TFormatOptionsImage():base() {
            // These start values must stay equal to the DefaultValue attributes below, because the
            // designer compares against them to decide what to serialize.
            fIndent = 16;
            fPixelFormat = PixelFormat.Format32bppPArgb;
        }

        /// <summary>
        /// Indent for atypical hierarchy
        /// </summary>
        [Description("Indent for atypical hierarchy ")]
        [DefaultValue(16)]
        public int Indent {
            get { return fIndent; }
            set { fIndent = value; }
        }

        /// <summary>
        /// PixelFormat
        /// </summary>
        [Description("PixelFormat")]
        [DefaultValue(PixelFormat.Format32bppPArgb)]
        public PixelFormat PixelFormat {
            get { return fPixelFormat; }
            set { fPixelFormat = value; }
        }

        /// <summary>
        /// Writes the fields directly. The setters do nothing more, so the result is the same.
        /// </summary>
        internal void Assign(TFormatOptionsImage AFO) {
            fIndent = AFO.Indent;
            fPixelFormat = AFO.PixelFormat;
        }
    }
}
