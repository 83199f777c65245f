/*
 * Plain-rectangle hint used while dragging, styled from a span's draw data.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
    internal class rsHintDrag : TrsCustomHint
    {
        public rsHintDrag()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Directable = false;
        }

        /// <summary>
        /// Copies the colours, font and text, with the background at alpha 190, and stores the
        /// cursor's offset from the span; for example, cursor (120,40) and span at (100,30) give
        /// (20,10).
        /// </summary>
        public void LoadDragData(Point ACursor, TCustomSpan ACM)
        {
            SydeMex.Common.IDrawData DD = ACM.DBU;
            this.BackColor = Color.FromArgb(190, DD.Background);
            this.ForeColor = DD.ForeColor;
            this.Font = DD.Font;
            this.Text = DD.DrawingText;
            this.Offset = Point.Add(ACursor, new Size(-ACM.Left, -ACM.Top));
        }
    }
}
