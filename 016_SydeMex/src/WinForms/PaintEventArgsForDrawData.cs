/*
 * Paint event arguments that also carry a TDrawDataAdvanced and the ToolStripItem being painted.
 * The clip rectangle is taken from the draw data's Rect at construction, so replacing Drawdata
 * later leaves ClipRectangle unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    internal class PaintEventArgsForDrawData : PaintEventArgs
    {
        private TDrawDataAdvanced FDrawData;
        private ToolStripItem FItem;


        internal PaintEventArgsForDrawData(
            Graphics graphics,
            TDrawDataAdvanced ADrawData,
            ToolStripItem AItem)
            : base(graphics, ADrawData.Rect)
        {
            FDrawData = ADrawData;
            FItem = AItem;
        }

        public TDrawDataAdvanced Drawdata
        {
            get { return FDrawData; }
            set { FDrawData = value; }
        }

        public ToolStripItem Item
        {
            get { return FItem; }
            set { FItem = value; }
        }
    }
}
