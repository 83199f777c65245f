/*
 * Builds and paints the grid's design-time hint panel. Each Draw call rebuilds a list of message
 * entries: a single prompt when no cube is assigned, otherwise up to two hints with optional links
 * taken from the cube. It then splits the target rectangle into equal horizontal bands, one per
 * entry, and draws each message framed and centred in its band. Each entry's Bounds is written
 * during painting, so enumerating the helper after a Draw yields the entries and the rectangles
 * they last occupied.
 */
namespace SydeMex.WinForms.Grid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using SydeMex.Common;

    /// <summary>
    /// One hint line: its text, an optional link target, and the rectangle it took up when last
    /// drawn.
    /// </summary>
    internal class TDesignMessageData
    {
        public string Message;
        public string Link;
        /// <summary>
        /// Filled in by Draw as the measured text box grown by 10 pixels on each side; because
        /// Rectangle is a struct field, Draw changes it in place through the entry.
        /// </summary>
        public Rectangle Bounds;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDesignMessageData(string AMessage)
        {
            this.Message = AMessage;
            // An empty link marks a plain message; IsLink compares against string.Empty, so a null
            // Link would still count as a link.
            this.Link = string.Empty;
        }

        public bool IsLink
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (this.Link != string.Empty);
            }
        }
    }

    internal class TDesignMessageHelp : IEnumerable<TDesignMessageData>, IEnumerable
    {
        private List<TDesignMessageData> _Helps;
        public TDesignMessageData FocusedLink;
        private TOLAPControlGeneral _Grid;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TDesignMessageHelp()
        {
            this._Helps = new List<TDesignMessageData>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDesignMessageHelp(TOLAPControlGeneral AGrid) : this()
        {
            this._Grid = AGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(Rectangle ARect, Graphics agraphics)
        {
            // The list is rebuilt on every paint, so the entries and their Bounds always match the
            // latest call.
            this._Helps.Clear();
            string amsg1 = string.Empty;
            string ad = string.Empty;
            string amsg3 = string.Empty;
            string d = string.Empty;
            if (this._Grid.Cube == null)
            {
                this._Helps.Add(new TDesignMessageData("The Grid data source hasn’t been defined. Place either the TOLAPCube or the TMDCube components on the form and set the " + this._Grid.Name + ".Cube property"));
            }
            else
            {
                // ShowCurrentHint yields two message/link pairs; a pair whose message is empty is
                // dropped, so the list ends with zero, one or two entries.
                this._Grid.Cube.ShowCurrentHint(out amsg1, out ad, out amsg3, out d);
                TDesignMessageData item = null;
                if (amsg1 != string.Empty)
                {
                    item = new TDesignMessageData(amsg1);
                    item.Link = ad;
                    this._Helps.Add(item);
                }
                if (amsg3 != string.Empty)
                {
                    item = new TDesignMessageData(amsg3);
                    item.Link = d;
                    this._Helps.Add(item);
                }
            }
            Graphics g = agraphics;
            Rectangle rect = ARect;
            int incwidth = 0;
            if (this._Helps.Count != 0)
            {
                // Example: a 120 pixel tall area with two entries gives 60 pixel bands; with no
                // entries the whole height goes to the fallback prompt.
                incwidth = rect.Height / this._Helps.Count;
            }
            else
            {
                incwidth = rect.Height;
            }
            rect.Height = incwidth;
            // Shrinks the band by 10 pixels on every side, so a 60 pixel band at Y=0 becomes 40
            // pixels tall starting at Y=10.
            rect.Inflate(-10, -10);
            StringFormat sf = StringFormat.GenericTypographic;
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            Font font = new Font(SystemFonts.DefaultFont, FontStyle.Regular);
            Font fontBold = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
            foreach (TDesignMessageData helps in this._Helps)
            {
                SizeF ef = g.MeasureString(helps.Message, font);
                Size size = ef.ToSize();
                Size size2 = g.MeasureString(helps.Message, font, rect.Width, sf).ToSize();
                // Keeps the narrower of the unwrapped and wrapped widths, so a short message is
                // centred on its real width rather than on the full band.
                if (size.Width < size2.Width)
                {
                    size2.Width = size.Width;
                }
                helps.Bounds.Location = new Point((rect.X + (rect.Width / 2)) - (size2.Width / 2), rect.Y + ((rect.Height - size2.Height) / 2));
                helps.Bounds.Size = size2;
                // Copied before inflating: the frame is drawn 10 pixels outside the text box,
                // while the text itself is drawn in a box only 3 pixels larger.
                Rectangle ashared = helps.Bounds;
                helps.Bounds.Inflate(10, 10);
                ashared.Inflate(3, 3);
                g.DrawRectangle(DrawCaches.GetPen(SystemColors.Control), helps.Bounds);
                if (helps.IsLink)
                {
                    g.DrawString(helps.Message, fontBold, Brushes.Blue, ashared, sf);
                }
                else
                {
                    g.DrawString(helps.Message, font, Brushes.Fuchsia, ashared, sf);
                }
                // Steps to the next band; rect keeps its 10 pixel inset, so each band starts
                // incwidth below the previous one.
                rect.Y += incwidth;
            }
            // With no entries, the inset full-height rect is used to draw a centred fallback
            // prompt.
            if (this._Helps.Count == 0)
            {
                sf.Alignment = StringAlignment.Center;
                g.DrawString("Double-click to edit the TOLAPGrid properties", font, Brushes.DodgerBlue, rect, sf);
            }
        }

        /// <summary>
        /// Lays out one entry centred in rect, stores its inflated bounds on the entry, frames it
        /// and draws the text across rect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawText(Graphics g, Rectangle rect, int incwidth, StringFormat sf, Font font, Font fontBold, TDesignMessageData data)
        {
            Font focusedLink = font;
            if (object.ReferenceEquals(this.FocusedLink, data))
            {
                focusedLink = fontBold;
            }
            focusedLink = font;
            data.Bounds.Size = g.MeasureString(data.Message, focusedLink, rect.Width, sf).ToSize();
            data.Bounds.Location = new Point(rect.X + ((rect.Width - data.Bounds.Width) / 2), (rect.Y + (rect.Height / 2)) - (data.Bounds.Height / 2));
            data.Bounds.Inflate(10, 10);
            g.DrawRectangle(DrawCaches.GetPen(SystemColors.Control), data.Bounds);
            g.DrawString(data.Message, focusedLink, Brushes.DodgerBlue, rect, sf);
            rect.X += incwidth;
        }

        /// <summary>
        /// Enumeration returns the entries from the most recent Draw in the order they were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator<TDesignMessageData> IEnumerable<TDesignMessageData>.GetEnumerator()
        {
            return this._Helps.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._Helps.GetEnumerator();
        }
    }
}
