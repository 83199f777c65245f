using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Scroll host of a pivot list: the list keeps the size it needs and the bars move it when it
    /// is larger than the host. A bar is shown only when its direction overflows.
    /// </summary>
    internal class TScrollablePivotList : TScrollable<Control>
    {
        public TScrollablePivotList(Control AContentList)
            : base(AContentList)
        {
            VScrollBar.Scroll += (s, e) => Child.Top = -e.NewValue;
            HScrollBar.Scroll += (s, e) => Child.Left = -e.NewValue;
            Resize += (s, e) => ResetScroll();
            VScrollBar.Visible = false;
            HScrollBar.Visible = false;
        }

        /// <summary>
        /// The list shown; a new list is put in the old one's place at the top left.
        /// </summary>
        internal Control ContentList
        {
            get { return Child; }
            set
            {
                Child = value;
                if (value != null)
                {
                    value.Location = Point.Empty;
                    ResetScroll();
                }
            }
        }

        /// <summary>
        /// Called after the list changed its content.
        /// </summary>
        internal void ResizeCall()
        {
            if (Child != null)
                Child.PerformLayout();
            ResetScroll();
        }

        protected override void ResetScroll()
        {
            if (Child == null || Child.IsDisposed)
                return;
            Size need = Child.GetPreferredSize(Size.Empty);
            bool vert = need.Height > ClientSize.Height;
            bool horz = need.Width > ClientSize.Width - (vert ? VScrollBar.Width : 0);
            VScrollBar.Visible = vert;
            HScrollBar.Visible = horz;
            int viewWidth = Math.Max(1, ClientSize.Width - (vert ? VScrollBar.Width : 0));
            int viewHeight = Math.Max(1, ClientSize.Height - (horz ? HScrollBar.Height : 0));
            SetRange(VScrollBar, need.Height, viewHeight);
            SetRange(HScrollBar, need.Width, viewWidth);
            // The list is at least as large as the view, so all of the host takes drops.
            Child.Bounds = new Rectangle(horz ? -HScrollBar.Value : 0, vert ? -VScrollBar.Value : 0,
                Math.Max(need.Width, viewWidth), Math.Max(need.Height, viewHeight));
        }

        private static void SetRange(ScrollBar ABar, int ANeed, int AView)
        {
            // A LargeChange of the view size makes the highest reachable value ANeed - AView.
            ABar.Minimum = 0;
            ABar.Maximum = Math.Max(0, ANeed - 1);
            ABar.LargeChange = Math.Max(1, AView);
            int max = Math.Max(0, ANeed - AView);
            if (ABar.Value > max)
                ABar.Value = max;
        }
    }
}
