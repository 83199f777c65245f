using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Represents the visual view setting for the DockablePanel
    /// </summary>
    public class TDockPanelHideButtonSettings : TSettings
    {
        private StringFormat StrFormat;

        private StringFormat StrFormat90;

        private int FImageGapTop = 2;

        private int FImageGapLeft = 4;

        private int FImageGapRight = 2;

        private int FImageGapBottom = 2;

        private Brush FBrushTabBackground;
        private Brush FBrushTabText;
        private Pen FPenTabBorder;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TDockPanelHideButtonSettings()
        {
            // Decreases holds the tab gaps: Left is TabGapLeft, Top is TabGapTop and Right is
            // TabGapBetween. Bottom is not exposed through a gap property.
            Decreases = new Padding(3, 4, 8, 0);
            Radiuses = new TRadiuses(0, 5, 0, 5);
            TextGap = new Padding(2);
            // In a constructor these fields are always null, so both formats are always created
            // here.
            if (StrFormat == null)
            {
                StrFormat = new StringFormat();
                StrFormat.Alignment = StringAlignment.Near;
                StrFormat.LineAlignment = StringAlignment.Center;
                StrFormat.FormatFlags = StringFormatFlags.NoWrap;
            }
            // RightToLeft is read while the object is being built, so these direction flags
            // reflect only its value at construction. Later changes do not rebuild the formats.
            if (RightToLeft == RightToLeft.Yes)
            {
                StrFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            else
            {
                StrFormat.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
            }

            if (StrFormat90 == null)
            {
                StrFormat90 = new StringFormat();
                StrFormat90.Alignment = StringAlignment.Near;
                StrFormat90.LineAlignment = StringAlignment.Center;
                // The vertical format draws text along the side for tabs that hide against a left
                // or right edge.
                StrFormat90.FormatFlags = StringFormatFlags.DirectionVertical | StringFormatFlags.NoWrap;
            }
            if (RightToLeft == RightToLeft.Yes)
            {
                StrFormat90.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            else
            {
                StrFormat90.FormatFlags &= ~StringFormatFlags.DirectionRightToLeft;
            }

            // The tab font follows the system menu font at the moment of construction.
            Font = SystemInformation.MenuFont;
        }

        /// <summary>
        /// Returns the string format when the text orientation is horizontal.
        /// </summary>
        [Browsable(false)]
        internal StringFormat StringFormatTabHorizontal
        {
            get
            {
                return StrFormat;
            }
            set
            {
                StrFormat = value;
            }
        }
        /// <summary>
        /// Returns the string format when the text orientation is vertical.
        /// </summary>
        [Browsable(false)]
        internal StringFormat StringFormatTabVertical
        {
            get
            {
                return StrFormat90;
            }
            set
            {
                StrFormat90 = value;
            }
        }

        /// <summary>
        /// Returns the height of cick image.
        /// </summary>
        [Browsable(false)]
        [Category("Tool button")]
        internal int ImageHeight
        {
            get
            {
                if (Image == null)
                {
                    return 0;
                }
                else
                {
                    return Image.Height;
                }
            }
        }

        /// <summary>
        /// Returns the width of click image.
        /// </summary>
        [Browsable(false)]
        [Category("Tool button")]
        internal int ImageWidth
        {
            get
            {
                if (Image == null)
                {
                    return 0;
                }
                else
                {
                    return Image.Width;
                }
            }
        }

        /// <summary>
        /// The image upper figure indent in pixels.
        /// </summary>
        [Category("Tool button")]
        internal int ImageGapTop
        {
            get
            {
                return FImageGapTop;
            }
            set
            {
                FImageGapTop = value;
            }
        }

        /// <summary>
        /// The left figure indent in pixels.
        /// </summary>
        [Category("Tool button")]
        internal int ImageGapLeft
        {
            get
            {
                return FImageGapLeft;
            }
            set
            {
                FImageGapLeft = value;
            }
        }

        /// <summary>
        /// The right figure indent in pixels.
        /// </summary>
        [Category("Tool button")]
        internal int ImageGapRight
        {
            get
            {
                return FImageGapRight;
            }
            set
            {
                FImageGapRight = value;
            }
        }

        /// <summary>
        /// The image lower figure indent in pixels.
        /// </summary>
        [Category("Tool button")]
        internal int ImageGapBottom
        {
            get
            {
                return FImageGapBottom;
            }
            set
            {
                FImageGapBottom = value;
            }
        }

        /// <summary>
        /// The upper figure indent from the text to the boundary of Tab in pixels
        /// </summary>
        internal int TabGapTop
        {
            get
            {
                return Decreases.Top;
            }
            set
            {
                // Padding is a value type, so a single side is changed by building a new Padding
                // with the other three sides copied unchanged.
                Decreases = new Padding(Decreases.Left, value, Decreases.Right, Decreases.Bottom);
            }
        }
        /// <summary>
        /// The left figure indent from the text to the boundary of Tab in pixels
        /// </summary>
        internal int TabGapLeft
        {
            get
            {
                return Decreases.Left;
            }
            set
            {
                Decreases = new Padding(value, Decreases.Top, Decreases.Right, Decreases.Bottom);
            }
        }

        /// <summary>
        /// Returns the gap between two Tab's in pixels
        /// </summary>
        internal int TabGapBetween
        {
            get
            {
                return Decreases.Right;
            }
            set
            {
                Decreases = new Padding(Decreases.Left, Decreases.Top, value, Decreases.Bottom);
            }
        }

        /// <summary>
        /// Gets the brush to paint the pane.
        /// </summary>
        [Browsable(false)]
        internal Brush BrushTabBackground
        {
            get
            {
                // The brush is created lazily and cached. The Background setter clears it when the
                // colour changes, so the next read builds it again in the new colour.
                if (FBrushTabBackground == null)
                {
                    FBrushTabBackground = new SolidBrush(Background);
                }
                return FBrushTabBackground;
            }
        }

        /// <summary>
        /// Gets the pen to paint the pane border.
        /// </summary>
        [Browsable(false)]
        internal Pen PenTabBorder
        {
            get
            {
                if (FPenTabBorder == null)
                {
                    FPenTabBorder = new Pen(BorderColor);
                }
                return FPenTabBorder;
            }
        }

        /// <summary>
        /// Gets the brush to paint the pane text.
        /// </summary>
        [Browsable(false)]
        internal Brush BrushTabText
        {
            get
            {
                if (FBrushTabText == null)
                {
                    FBrushTabText = new SolidBrush(ForeColor);
                }
                return FBrushTabText;
            }
        }

        /// <summary>
        /// Background color of the selected element.
        /// </summary>
        public override Color Background
        {
            get
            {
                return base.Background;
            }
            set
            {
                // The cache is dropped only on a real change, so setting the same colour keeps the
                // existing brush.
                if (base.Background != value)
                {
                    FBrushTabBackground = null;
                }
                base.Background = value;
            }
        }

        /// <summary>
        /// Color of border of the selected element.
        /// </summary>
        public override Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                // Dropping the cached pen makes PenTabBorder build a new pen in the new border
                // colour on its next read.
                if (base.BorderColor != value)
                {
                    FPenTabBorder = null;
                }
                base.BorderColor = value;
            }
        }

        /// <summary>
        /// Color of font of the selected element.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                // Dropping the cached brush makes BrushTabText build a new brush in the new text
                // colour on its next read.
                if (base.ForeColor != value)
                {
                    FBrushTabText = null;
                }
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// Assigns the other property to the current.
        /// </summary>
        /// <param name="o">Another object.</param>
        public override void Assign(object o)
        {
            base.Assign(o);

            TDockPanelHideButtonSettings b = o as TDockPanelHideButtonSettings;
            if (b == null)
            {
                return;
            }

            // The string formats are shared by reference and not copied, so after Assign both
            // objects point to the same StringFormat instances.
            this.StrFormat = b.StrFormat;
            this.StrFormat90 = b.StrFormat90;
            this.FImageGapBottom = b.FImageGapBottom;
            this.FImageGapLeft = b.FImageGapLeft;
            this.FImageGapRight = b.FImageGapRight;
            this.FImageGapTop = b.FImageGapTop;
        }
    }
}
