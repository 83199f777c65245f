/*
 * Implements a rectangular hint that copies a grid span's look while it is being dragged.
 * LoadDragData takes the span's colours, font and text, and records where the cursor sits within
 * the span.
 */
using SydeMex.Common;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid {
    internal class rsHintDrag : TrsCustomHint {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public rsHintDrag() {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            Directable = false;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadDragData(Point ACursor, TCustomSpan ACM) {
            IDrawData d = ACM.DBU;
            // An alpha of 190 makes the copied background partly see-through.
            BackColor = Color.FromArgb(190, d.Background);
            ForeColor = d.ForeColor;
            Font = d.Font;
            Text = d.DrawingText;
            // Offset is the cursor's position relative to the span's top-left. For example, a
            // cursor at (120,45) over a span at (100,40) gives (20,5).
            Offset = Point.Add(ACursor, new Size(-ACM.Left, -ACM.Top));
        }
    }
}
