/*
 * Implements a label hint with two modes. In Directable mode the label reserves room above its
 * text for an arrow tail and clips the window to a region traced from the tail's tip.
 * GetPreferredSize records the plain text size, and OnPaint uses it to place the text below the
 * tail; AutoSize calls GetPreferredSize. OnResize rebuilds the region path whenever the size
 * changes. When Directable is off, the region is removed and the text is drawn centred in a plain
 * rectangle.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;
using System.Drawing;

namespace SydeMex.WinForms.Grid {
    /// <summary>
    /// Label hint that can draw an arrow tail of height TailLength above the text; the tail is
    /// built as a window region.
    /// </summary>
    internal abstract class TrsCustomHint : Label {
        protected int TailLength = 10;

        /// <summary>
        /// Stored and exposed only; nothing in this class reads it.
        /// </summary>
        private Point FOffset;
        private System.Drawing.Drawing2D.GraphicsPath FTailPath;     //Tail region path
        private bool FDirectable;               //Pretty arrow hint
        private Size FTextSize = new Size(0, 0);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TrsCustomHint() {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Set before AutoSize, so OnResize builds the first region from the label's initial
            // size.
            Directable = true;
            Visible = false;
            BorderStyle = BorderStyle.FixedSingle;
            AutoSize = true;
            // Keeps the control at least as wide as the tail's 2*TailLength base and as tall as
            // the tail, so the region stays well formed.
            MinimumSize = new Size(2 * TailLength - 2, TailLength - 2);
        }

        public Point Offset {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FOffset; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { FOffset = value; }
        }

        /// <summary>
        /// Turning the mode off drops the clipping region; turning it on rebuilds it for the
        /// current size. Both cases repaint.
        /// </summary>
        public bool Directable {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return FDirectable; }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                FDirectable = value;
                if (!FDirectable)
                    Region = null;
                else
                    OnResize(EventArgs.Empty);
                Invalidate();
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override Size GetPreferredSize(Size proposedSize) {
            Size ret = base.GetPreferredSize(proposedSize);
            if (!FDirectable) {
                return ret;
            }
            // FTextSize is updated only in Directable mode. For example, text measuring 60x15
            // becomes a preferred size of 64x29, which is 15+10+4 high and 60+4 wide.
            FTextSize = ret;
            ret.Height += TailLength + 4;
            ret.Width += 4;
            return ret;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            if (!FDirectable) {
                return;
            }
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            int sh = TailLength;
            // The path starts at the tip (0,0), runs down to the tail base at y = TailLength,
            // around the body and back up. With TailLength 10 the tail meets the body between x=5
            // and x=20.
            Point[] coord = new Point[] { new Point(0, 0), new Point(2 * sh, sh), new Point(Width, sh), new Point(Width, Height), new Point(0, Height), new Point(0, sh), new Point(sh / 2, sh), new Point(0, 0) };
            path.AddLines(coord);
            FTailPath = path;
            Region = new Region(path);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e) {
            Graphics g = e.Graphics;
            //Paint body
            if (!FDirectable) {
                Rectangle r = new Rectangle(0, 0, Width, Height);
                g.FillRectangle(DrawCaches.GetBrush(BackColor), r);
                StringFormat sf = StringFormat.GenericTypographic;
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(Text, Font, DrawCaches.GetBrush(ForeColor), r, sf);
                return;
            }
            g.FillRectangle(DrawCaches.GetBrush(BackColor), ClientRectangle);

            Rectangle r2 = ClientRectangle;
            // The text band starts TailLength+2 pixels down and is exactly as high as the measured
            // text, so it sits below the tail.
            r2.Height = FTextSize.Height;
            r2.Y += TailLength + 2;
            StringFormat sf2 = StringFormat.GenericTypographic;
            sf2.Alignment = StringAlignment.Center;
            sf2.LineAlignment = StringAlignment.Center;
            g.DrawString(Text, Font, DrawCaches.GetBrush(ForeColor), r2, sf2);
            // The outline follows the same path as the region, so the 2-pixel border traces the
            // visible edge of the tail and body.
            g.DrawPath(new Pen(SystemColors.InfoText, 2), FTailPath);
        }

    }
}
