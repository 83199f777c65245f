/*
 * Holds the settings for drawing a tab on top of TSettings: the gap around the tab image, text
 * format flags, Decreases and centered alignment. Assign copies the image gap and flags after
 * base.Assign.
 */
using System.Windows.Forms;
using SydeMex.Common;
using System.Drawing;

namespace SydeMex.Common
{
    public class TDockPanelTabSettings : TSettings
    {
        internal Padding _ImageGap;
        private TextFormatFlags FTextFormat;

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


        public TDockPanelTabSettings()
            : base()
        {
            Decreases = new Padding(2, 0, 2, 2);
            // Padding(2) puts 2 on all four sides.
            _ImageGap = new Padding(2);
            FTextFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.PathEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.PreserveGraphicsClipping;
            
            // Right-to-left is applied once here. A later change to RightToLeft does not alter the
            // stored flags.
            if (RightToLeft == RightToLeft.Yes)
            {
                FTextFormat |= TextFormatFlags.RightToLeft;
            }
                
            AlignLine = StringAlignment.Center;
            AlignText = StringAlignment.Center;
            AllowHyphernation = false;
        }

        /// <summary>
        /// Padding is a struct, so the image gap is copied by value and the two objects do not
        /// share it.
        /// </summary>
        public override void Assign(object o)
        {
            base.Assign(o);
            TDockPanelTabSettings src = o as TDockPanelTabSettings;
            if (src == null)
            {
                return;
            }
            _ImageGap = src._ImageGap;
            FTextFormat = src.FTextFormat;
        }
    }
}
