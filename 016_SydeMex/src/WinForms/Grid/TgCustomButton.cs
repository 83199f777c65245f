using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// A pivot area panel that stands for one item and shows its caption.
    /// </summary>
    internal class TgCustomButton : TgCustomPanel
    {
        private string FCaption = string.Empty;

        public TgCustomButton(TOLAPControlGeneral AGrid)
            : base(AGrid)
        {
        }

        /// <summary>The side of the area the button is laid out from.</summary>
        internal TSpanDirect Direction { get; set; }

        public string Caption
        {
            get { return FCaption; }
            set
            {
                FCaption = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>The size of the caption written in AFont.</summary>
        protected Size SizeCaption(Font AFont)
        {
            return TextRenderer.MeasureText(FCaption, AFont);
        }
    }
}
