using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// What TDrawRouting needs to paint one item: its settings, where it lies, the text and image
    /// it shows and the measures of that text.
    /// </summary>
    internal interface IDrawData : ISettings
    {
        /// <summary>
        /// The outer rectangle of the item.
        /// </summary>
        Rectangle Rect { get; set; }

        /// <summary>
        /// The outline of the last painted background; painting replaces it.
        /// </summary>
        GraphicsPath GraphicsPath { get; set; }

        /// <summary>
        /// When true, painting clips the border and lights to the background's outline.
        /// </summary>
        bool ClipInPaint { get; set; }

        /// <summary>
        /// The room between Rect and the content: decreases, text gap, border lines and margins.
        /// </summary>
        Padding Constrains { get; }

        /// <summary>
        /// Rect less Constrains: where the text and image go.
        /// </summary>
        Rectangle ContentRectangle { get; }

        string DrawingText { get; set; }
        Image Image { get; set; }

        /// <summary>
        /// The size of DrawingText laid out in the width of ContentRectangle.
        /// </summary>
        Size StringLimit { get; }

        /// <summary>
        /// The size of DrawingText on one line.
        /// </summary>
        Size StringOnce { get; }
    }
}
