/*
 * Rebuilds and paints the grid's design-time hint messages, then lets callers enumerate them so a
 * click can be matched against each message's stored Bounds. Draw clears the list on every call.
 * It then fills the list with either a missing-data-source notice or the call and error hints that
 * the cube reports. It splits the target rectangle into equal horizontal bands, one per message.
 * When there are no messages it paints a default double-click prompt instead. Enumeration returns
 * whatever the most recent Draw left behind, so hit-testing only sees what was last painted.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Collections;
using SydeMex.Common;
using System.Drawing;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms.Grid
{
    internal class TDesignMessageHelp : IEnumerable<TDesignMessageData>
    {
        private List<TDesignMessageData> fMessages;
        public TDesignMessageData FocusedLink;
        private TOLAPControlGeneral fGrid;

        private TDesignMessageHelp()
        {
            fMessages = new List<TDesignMessageData>();
        }
        public TDesignMessageHelp(TOLAPControlGeneral AGrid)
            : this()
        {
            fGrid = AGrid;
        }

        public void Draw(Rectangle ARect, Graphics agraphics)
        {
            // Cleared first so that Bounds from an earlier paint never reach hit-testing.
            fMessages.Clear();
            string callMessage = string.Empty;
            string callUrlCall = string.Empty;
            string errorMessage = string.Empty;
            string errorUrlCall = string.Empty;
            if (fGrid.Cube == null)
            {
                fMessages.Add(new TDesignMessageData("The Grid data source hasn’t been defined. Place either the TOLAPCube or the TMDCube components on the form and set the " + fGrid.Name + ".Cube property"));
            }
            else
            {
				fGrid.Cube.ShowCurrentHint(out callMessage, out callUrlCall, out errorMessage, out errorUrlCall);
                TDesignMessageData link = null;
                // Each hint is added only when its text is non-empty, but its link may still be
                // empty, which leaves it as plain text.
                if (callMessage != string.Empty)
                {
                    link = new TDesignMessageData(callMessage);
                    link.Link = callUrlCall;
                    fMessages.Add(link);
                }
                if (errorMessage != string.Empty)
                {
                    link = new TDesignMessageData(errorMessage);
                    link.Link = errorUrlCall;
                    fMessages.Add(link);
                }
            }
            Graphics g = agraphics;
            Rectangle r = ARect;
            int height = 0;
            if (fMessages.Count != 0)
            {
                // Every message gets an equal band: a 300-pixel-high rectangle with two messages
                // gives 150-pixel bands, which the inflate below shrinks to 130 high and 20
                // narrower.
                height = r.Height / fMessages.Count;
            }
            else
            {
                height = r.Height;
            }
            r.Height = height;
            r.Inflate(-10, -10);
            StringFormat sf = StringFormat.GenericTypographic;
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            using (Font f = new Font(SystemFonts.DefaultFont, FontStyle.Regular))
            using (Font flink = new Font(SystemFonts.DefaultFont, FontStyle.Underline))
            {
                foreach (TDesignMessageData dm in fMessages)
                {
                    SizeF msgSize = g.MeasureString(dm.Message, f);
                    Size rSize = g.MeasureString(dm.Message, f, r.Width, sf).ToSize();
                    // The wrapped measurement reports the layout width, so the unwrapped width is
                    // used when it is smaller, letting short text centre on its own width.
                    if (msgSize.Width < rSize.Width)
                        rSize.Width = (int)msgSize.Width;
                    // Centres the text block in the current band, then grows Bounds by 10 pixels
                    // per side for the border and click area, while the text draws in a box grown
                    // by only 3.
                    dm.Bounds.Location = new Point(r.X + r.Width / 2 - rSize.Width / 2, r.Y + (r.Height - rSize.Height) / 2);
                    dm.Bounds.Size = rSize;
                    Rectangle rplus = dm.Bounds;
                    dm.Bounds.Inflate(10, 10);
                    rplus.Inflate(3, 3);
                    g.DrawRectangle(DrawCaches.GetPen(SystemColors.Control), dm.Bounds);
                    if (dm.IsLink)
                        g.DrawString(dm.Message, flink, Brushes.Blue, rplus, sf);
                    else
                        g.DrawString(dm.Message, f, Brushes.Fuchsia, rplus, sf);

                    // Steps to the next band, while X, width and band height stay fixed.
                    r.Y += height;
                }
                if (fMessages.Count == 0)
                {
                    sf.Alignment = StringAlignment.Center;
                    g.DrawString("Double-click to edit the TOLAPGrid properties", f, Brushes.DodgerBlue, r, sf);
                }
            }
        }

        IEnumerator<TDesignMessageData> IEnumerable<TDesignMessageData>.GetEnumerator()
        {
            return fMessages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return fMessages.GetEnumerator();
        }
    }
}
