/*
 * Hosts one SliceBase child and scrolls it by moving the child to negative offsets taken from the
 * two scroll bars. At the same time the child grows by that offset, so it still fills the visible
 * area. Resize, scroll, column-resize and corner-click events update the child's bounds or
 * recompute the bar ranges through ResetScroll. The square between the bars is painted with a
 * diagonal and acts as a jump to the start or the end.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal class TScrollable : TScrollable<SliceBase>
	{
		public TScrollable(SliceBase AChild)
			: base(AChild)
		{
			Resize += TScrollable_Resize;
			Disposed += TScrollable_Disposed;
			MouseDown += TScrollable_MouseDown;
			Paint += TScrollable_Paint;
			VScrollBar.Scroll += VScrollBar_Scroll;
			HScrollBar.Scroll += HScrollBar_Scroll;

			// The child is placed by hand rather than docked so the scroll handlers can shift it
			// to negative coordinates; it starts at the origin, leaving room for both bars.
			Child.Dock = DockStyle.None;
			Child.Location = Point.Empty;
			Child.Width = Width - VScrollBar.Width;
			Child.Height = Height - HScrollBar.Height;
			Child.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			Child.Parent = this;
			Child.OnColumnResize += Child_OnColumnResize;
		}

		protected override void Child_Resize(object sender, EventArgs e)
		{
			base.Child_Resize(sender, e);
			if (Child.Controls.Count > 0 && Child.Controls[0] is SliceBase)
			{
				Child.Controls[0].Width = Child.Width;
				Child.Controls[0].Height = Child.Height;
			}
		}

		private void TScrollable_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = Bounds;
			TRectUsial r1 = new SydeMex.Common.TRectUsial(Bounds);
			// The corner square between the bars is shrunk by 2 px and crossed by a grey line from
			// its bottom-left to its top-right corner, the same line MouseDown splits clicks on.
			r1.Left = r1.Right - VScrollBar.Width - 1;
			r1.Top = r1.Bottom - HScrollBar.Height - 1;
			r = r1.ToRectangle;
			r.Inflate(-2, -2);
			r1 = new TRectUsial(r);
			e.Graphics.DrawLine(DrawCaches.GetPen(SystemColors.GrayText), r1.LBCorner, r1.RTCorner);
		}

		private void TScrollable_MouseDown(object sender, MouseEventArgs e)
		{
			TRectUsial r = new TRectUsial(Bounds);
			r.Left = r.Right - VScrollBar.Width;
			r.Top = r.Bottom - HScrollBar.Height;
			if (!(r.ToRectangle).Contains(e.Location))
			{
				return;
			}
			// This is the Y of the diagonal from the bottom-left to the top-right corner at the
			// clicked X. With 17x17 bars and a click 5 px right of r.Left, diagonalY is r.Top + 12. A
			// click above that jumps to the start, otherwise to the end.
			double diagonalY = -(1.0 * VScrollBar.Width / HScrollBar.Height) * (e.X - r.Left) + r.Top + HScrollBar.Height;
			SuspendLayout();
			if (diagonalY > e.Y)
			{
				VScrollBar.Value = 0;
				HScrollBar.Value = 0;
			}
			else
			{
				// This is the highest value reachable by scrolling: with Maximum 600 and
				// LargeChange 401 it is 200.
				VScrollBar.Value = VScrollBar.Maximum - VScrollBar.LargeChange + 1;
				HScrollBar.Value = HScrollBar.Maximum - HScrollBar.LargeChange + 1;
			}
			Child.Top = -VScrollBar.Value;
			Child.Height = VScrollBar.Value + this.Height - HScrollBar.Height;
			Child.Left = -HScrollBar.Value;
			Child.Width = HScrollBar.Value + this.Width - VScrollBar.Width;
			ResumeLayout();
		}

		private void TScrollable_Disposed(object sender, EventArgs e)
		{
			Child = null;
		}

		private void HScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			Child.SuspendLayout();
			Child.Left = -e.NewValue;
			Child.Width = HScrollBar.Value + Width - VScrollBar.Width;
			Child.ResumeLayout(false);
		}

		private void VScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			Child.SuspendLayout();
			Child.Top = -e.NewValue;
			Child.Height = VScrollBar.Value + this.Height - HScrollBar.Height;
			Child.ResumeLayout(false);
		}

		private void TScrollable_Resize(object sender, EventArgs e)
		{
			SuspendLayout();
			Child.Width = HScrollBar.Value + this.Width - VScrollBar.Width;
			Child.Height = VScrollBar.Value + this.Height - HScrollBar.Height;
			ResetScroll();
			ResumeLayout(false);
		}

		private void Child_OnColumnResize(object sender, TEventColumnResizeArgs e)
		{
			// Without a parent there is no size to base the bar ranges on.
			if (Parent == null)
			{
				return;
			}
			ResetScroll();
		}

		protected override void ClosePanel()
		{
			base.ClosePanel();
		}

		protected override void ResetScroll()
		{
			if (Child.CellSetInvalid || Parent == null)
			{
				return;
			}
			// The scrollable extent works out to FixedWidth or FixedHeight: parent width 400 and
			// FixedWidth 200 give Maximum 600 and LargeChange 401, so values run from 0 to 200.
			HScrollBar.Maximum = (Parent.Width + Child.FixedWidth);
			HScrollBar.LargeChange = (Parent.Width + 1);
			VScrollBar.Maximum = (Parent.Height + Child.FixedHeight);
			VScrollBar.LargeChange = (Parent.Height + 1);
		}
	}
}
