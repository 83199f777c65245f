/*
 * Base label for owner-drawn hints shown either as a plain rectangle or, when Directable, as a box
 * with a pointer tip at its top-left corner. In directable mode, GetPreferredSize enlarges the
 * auto-size result to make room for the tip and records the text size. OnResize rebuilds the
 * outline path and clips the control's Region to it, and OnPaint draws the text below the tip and
 * strokes the outline. Turning Directable off clears the region, so the label becomes a full
 * rectangle again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SydeMex.WinForms.Grid
{
    internal abstract class TrsCustomHint : Label
    {
        private Point FOffset;
        private GraphicsPath FGP;
        private bool FDirectable;
        private Size FprefferedSize = new Size(0, 0);
        /// <summary>
        /// Height in pixels of the band at the top that the pointer tip occupies.
        /// </summary>
        protected int Shakelength = 10;

        public TrsCustomHint()
            : base()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            FDirectable = true;
            Visible = false;
            BorderStyle = BorderStyle.FixedSingle;
            AutoSize = true;
            MinimumSize = new Size(18, 8);
        }

        public Point Offset { get { return FOffset; } set { FOffset = value; } }
        public bool Directable
        {
            get { return FDirectable; }
            set
            {
                FDirectable = value;
                if (!FDirectable)
                    Region = null;
                else
                    OnResize(EventArgs.Empty);
                Invalidate();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size PrefSize = base.GetPreferredSize(proposedSize);
            if (!FDirectable)
                return PrefSize;
            // The unpadded size is kept for OnPaint, which uses its height for the text band; for
            // example, text measuring 50x14 gives a preferred size of 54x28, from 14 + 10 + 4.
            FprefferedSize = PrefSize;
            PrefSize.Height += Shakelength + 4;
            PrefSize.Width += 4;
            return PrefSize;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (!FDirectable)
                return;

            GraphicsPath GP = new GraphicsPath();
            int Shək = Shakelength;
            // The outline runs from the tip at (0,0) down to (2*Shək, Shək), across the top of the
            // body to the right edge, around the body, up the left side to y = Shək, in to Shək/2
            // and back to the tip. With the default of 10, the tip's base spans x = 5 to 20 at y =
            // 10.
            Point[] Pt =
            {
                new Point(0, 0),
                new Point(2 * Shək, Shək),
                new Point(Width, Shək),
                new Point(Width, Height),
                new Point(0, Height),
                new Point(0, Shək),
                new Point(Shək / 2, Shək),
                new Point(0, 0)
            };

            GP.AddLines(Pt);
            FGP = GP;
            Region = new Region(FGP);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics G = e.Graphics;

            if (!FDirectable) {
                Rectangle R = new Rectangle(0, 0, Width, Height);
                G.FillRectangle(SydeMex.Common.DrawCaches.GetBrush(BackColor), R);
                StringFormat SF = StringFormat.GenericTypographic;
                SF.Alignment = StringAlignment.Center;
                SF.LineAlignment = StringAlignment.Center;
                G.DrawString(Text, Font, SydeMex.Common.DrawCaches.GetBrush(ForeColor), R, SF);
                return;
            }

            // The text band starts Shakelength + 2 pixels from the top and is as tall as the text
            // height recorded in GetPreferredSize.
            G.FillRectangle(SydeMex.Common.DrawCaches.GetBrush(BackColor), ClientRectangle);
            Rectangle Tr = ClientRectangle;
            Tr.Height = FprefferedSize.Height;
            Tr.Y += Shakelength + 2;

            StringFormat SF1 = StringFormat.GenericTypographic;
            SF1.Alignment = StringAlignment.Center;
            SF1.LineAlignment = StringAlignment.Center;
            G.DrawString(Text, Font, SydeMex.Common.DrawCaches.GetBrush(ForeColor), Tr, SF1);
            G.DrawPath(new Pen(SystemColors.InfoText, 2f), FGP);
        }
    }
}
