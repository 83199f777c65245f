/*
 * Holds the layout numbers for document tabs on top of TSettings: maximum tab width, gaps around
 * buttons, tabs and icons, icon size, and text format flags. Defaults come partly from field
 * initializers and partly from the constructor. The right-to-left flag is folded into the format
 * once, at construction. Assign copies the numeric fields from another instance after base.Assign.
 */
using SydeMex.Common;
using System.Windows.Forms;
using System.Drawing;

namespace SydeMex.Common
{
    public class TDockPanelDocSettings: TSettings
    {
        private int FButGapTop;
        private int FButGapBott;
        private int FButGapBetw;
        private int FButGapRight = 3;
        private int FTabGapTop = 3;
        private int FTabGapLeft = 3;
        private int FTabGapRight = 3;
        private int FIcoGapBott = 2;
        private int FIcoGapLeft = 8;
        private int FIcoGapRight;
        private int FIcoHeight = 16;
        private int FIcoWidth =16;
        private int FDocTabWidth = 200;
        private int TextGapVert = 1;
        private TextFormatFlags FTextFormat;

        public TDockPanelDocSettings() : base()
        { 
            // Text is centered both ways on a single line, shortened with a path-style ellipsis,
            // and drawn within the Graphics object's existing clip region.
            FTextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.PathEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping;
            FTabGapTop = 4;
            FButGapTop = 4;
            FButGapBott = 4;
            FButGapRight = 3;
            FTabGapTop = 3;
            FTabGapLeft = 3;
            FTabGapRight = 3;
            FIcoGapBott = 2;
            FIcoGapLeft = 8;
            FDocTabWidth = 200;
            // RightToLeft is checked only here. A later change to RightToLeft leaves FTextFormat
            // as it was, because the TextFormat getter returns the stored flags unchanged.
            if (RightToLeft == RightToLeft.Yes)
                FTextFormat |= TextFormatFlags.RightToLeft;
            AlignLine = StringAlignment.Center;
            AlignText = StringAlignment.Center;
            AllowHyphernation = false;
            // Decreases is set to 2 left, 4 top, 2 right and 0 bottom.
            Decreases = new Padding(2, 4, 2, 0);
        }

        #region Document
        /// <summary>
        /// Defaults to 200.
        /// </summary>
        internal int DocumentTabMaxWidth
        {
            get { return FDocTabWidth; }
            set { FDocTabWidth = value; }
        }

        internal int DocumentButtonGapTop
        {
            get { return FButGapTop; }
            set { FButGapTop = value; }
        }

        internal int DocumentButtonGapBottom
        {
            get { return FButGapBott; }
            set { FButGapBott = value; }
        }

        internal int DocumentButtonGapBetween
        {
            get { return FButGapBetw; }
            set { FButGapBetw = value; }
        }

        internal int DocumentButtonGapRight
        {
            get { return FButGapRight; }
            set { FButGapRight = value; }
        }

        internal int DocumentTabGapTop
        {
            get { return FTabGapTop; }
            set { FTabGapTop = value; }
        }

        internal int DocumentTabGapLeft
        {
            get { return FTabGapLeft; }
            set { FTabGapLeft = value; }
        }

        internal int DocumentTabGapRight
        {
            get { return FTabGapRight; }
            set { FTabGapRight = value; }
        }

        internal int DocumentIconGapBottom
        {
            get { return FIcoGapBott; }
            set { FIcoGapBott = value; }
        }

        internal int DocumentIconGapLeft
        {
            get { return FIcoGapLeft; }
            set { FIcoGapLeft = value; }
        }

        internal int DocumentIconGapRight
        {
            get { return FIcoGapRight; }
            set { FIcoGapRight = value; }
        }

        internal int DocumentIconWidth
        {
            get { return FIcoWidth; }
            set { FIcoWidth = value; }
        }

        /// <summary>
        /// The icon is 16 by 16 by default. It sits 8 from the left and 2 from the bottom, with 0
        /// on its right.
        /// </summary>
        internal int DocumentIconHeight
        {
            get { return FIcoHeight; }
            set { FIcoHeight = value; }
        }

        /// <summary>
        /// This property has no field of its own and cannot be set here. It reads the right side of
        /// the inherited TextGap.
        /// </summary>
        internal int DocumentTextGapRight
        {
            get { return TextGap.Right; }
        }
        #endregion

        /// <summary>
        /// Unlike the caption settings, reading this adds no flags. The value returned is exactly
        /// what was stored.
        /// </summary>
        internal TextFormatFlags TextFormat
        {
            get
            {
                return FTextFormat;
            }
            set
            {
                FTextFormat = value;
            }
        }

        /// <summary>
        /// A source of another type gets only the base copy. Otherwise tab width, button, tab and
        /// icon gaps, icon size and TextGapVert are copied. The text format flags are not among the
        /// copied fields, so the target keeps its own.
        /// </summary>
        public override void Assign(object o)
        {
            base.Assign(o);
            TDockPanelDocSettings src = o as TDockPanelDocSettings;
            if (src == null)
            {
                return;
            }
            TextGapVert = src.TextGapVert;
            FButGapTop = src.FButGapTop;
            FButGapBott = src.FButGapBott;
            FDocTabWidth = src.FDocTabWidth;
            FButGapTop = src.FButGapTop;
            FButGapBott = src.FButGapBott;
            FButGapRight = src.FButGapRight;
            FButGapBetw = src.FButGapBetw;
            FTabGapTop = src.FTabGapTop;
            FTabGapLeft = src.FTabGapLeft;
            FTabGapRight = src.FTabGapRight;
            FIcoGapBott = src.FIcoGapBott;
            FIcoGapLeft = src.FIcoGapLeft;
            FIcoGapRight = src.FIcoGapRight;
            FIcoHeight = src.FIcoHeight;
            FIcoWidth = src.FIcoWidth;
        }

    }
}
