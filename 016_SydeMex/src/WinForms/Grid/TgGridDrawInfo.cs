using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// The layout of the grid worked out before painting, one TgGridAxisDrawInfo per axis.
    /// </summary>
    internal class TgGridDrawInfo
    {
        public TgGridAxisDrawInfo Horz = new TgGridAxisDrawInfo();
        public TgGridAxisDrawInfo Vert = new TgGridAxisDrawInfo();

        /// <summary>
        /// The cells (columns in X, rows in Y) that are at least partly visible, fixed ones included.
        /// </summary>
        internal Rectangle GetVisibleRect()
        {
            return Rectangle.FromLTRB(0, 0, Horz.LastVisibleCell, Vert.LastVisibleCell);
        }
    }
}
