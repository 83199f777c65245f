/*
 * A ToolStrip base that lays out its items in a transparent, undocked strip. The strip is drawn by
 * TddRenderer and starts at zero size with no grip. RefreshSize sets the DrawData rectangle, the
 * strip and its parent to one row of equal cells. OverDrawDataLast passes
 * PaintEventArgsForDrawData to subscribers when OnOverDrawDataLast is called. GetToolStrip builds
 * an instance docked to the top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    internal class TddToolStripFunctBase : TddDrawingBase
    {
        public delegate void EventHandlerForDrawData(object sender, PaintEventArgsForDrawData e);

        public event EventHandlerForDrawData OverDrawDataLast;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public void OnOverDrawDataLast(PaintEventArgsForDrawData e)
        {
            if (OverDrawDataLast != null)
                OverDrawDataLast(this, e);
        }

        private Size CellSize = new Size(1, 6);

        public TddToolStripFunctBase(TSettings ASettings)
            : base(ASettings)
        {
            LayoutStyle = ToolStripLayoutStyle.Flow;
            GripStyle = ToolStripGripStyle.Hidden;

            Dock = DockStyle.None;
            AutoSize = false;
            Size = Size.Empty;

            Renderer = new TddRenderer();
            BackColor = Color.Transparent;

            ItemAdded += FItemAdded;
        }

        public static ToolStrip GetToolStrip(TSettings settings)
        {
            return new TddToolStripFunctBase(settings)
                       {
                           Dock = DockStyle.Top
                       };
        }

        private void FItemAdded(object a, ToolStripItemEventArgs b)
        {
        }

        private bool FLayoutStandard = false;
        public bool LayoutStandard
        {
            get { return FLayoutStandard; }
            set { FLayoutStandard = value; }
        }

        /// <summary>
        /// Grows crSize to the widest and tallest item, so the value passed in acts as a minimum.
        /// </summary>
        private void FGetMaxSize(ref Size crSize)
        {
            foreach (ToolStripItem crItem in Items)
            {
                crSize.Width = Math.Max(crSize.Width, crItem.Width);
                crSize.Height = Math.Max(crSize.Height, crItem.Height);
            }
        }

        /// <summary>
        /// Needs at least one item, and a non-null Parent when there are two or more. A single item
        /// only sets DrawData.Rect to that item's size and returns without resizing the strip or
        /// its parent.
        /// </summary>
        public void RefreshSize()
        {
            Rectangle R;

            if (Items.Count == 1)
            {
                DrawData.Rect = new Rectangle(Point.Empty, Items[0].Size);
                return;
            }

            int iLength = Convert.ToInt32(Math.Sqrt(Items.Count - 1));
            int iColumns = Convert.ToInt32(Math.Sqrt(Items.Count - 1));
            if (Math.Sqrt(Items.Count - 1) > Convert.ToInt32(Math.Sqrt(Items.Count - 1)))
                iColumns++;

            // The strip is one row with a cell for each item; the square grid above is not used.
            iColumns = Items.Count;
            iLength = 1;

            // Every cell uses the first item's size plus 2 pixels in each direction, so four 16x16
            // items give a 72x18 rectangle.
            R = new Rectangle(
                Point.Empty,
                new Size(
                    iColumns * (Items[0].Width + 2),
                    iLength * (Items[0].Height + 2))
                );

            // The strip and then its parent take this same size, so the parent fits the row
            // exactly.
            DrawData.Rect = R;
            Size = DrawData.Rect.Size;
            Parent.Size = Size;

        }
    }
}
