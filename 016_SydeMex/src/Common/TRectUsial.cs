/*
 * Holds a rectangle by its four edges and derives the size, the centres, and the corner and
 * edge-midpoint points from them; RectSharp and ToRectangle both convert back through
 * TCommon.RectangleLTRB.
 */
using System.Drawing;

namespace SydeMex.Common
{
    /// <summary>
    /// Stores edges, not a size, so Width and Height are derived as Right - Left and Bottom - Top.
    /// For (10, 20, 110, 70) that gives 100 x 50 with centre (60, 45).
    /// </summary>
    public struct TRectUsial
    {
        public int
          Left,
          Top,
          Right,
          Bottom;

        public TRectUsial(int l, int t, int r, int b)
        {
            this.Left = l; this.Top = t; this.Right = r; this.Bottom = b;
        }

        /// <summary>
        /// A Rectangle's Right and Bottom are X + Width and Y + Height, so Width and Height here
        /// equal those of the source.
        /// </summary>
        public TRectUsial(Rectangle r)
        {
            this.Left = r.Left; this.Top = r.Top; this.Right = r.Right; this.Bottom = r.Bottom;
        }

        /// <summary>
        /// Edges given in the wrong order make Size, Width and Height negative; nothing here swaps
        /// them.
        /// </summary>
        public Size Size { get { return new Size(this.Right - this.Left, this.Bottom - this.Top); } }

        public int Width { get { return Right - Left; } }

        public int Height { get { return Bottom - Top; } }

        public Point Location { get { return new Point(this.Left, this.Top); } }

        public Rectangle RectSharp { get { return TCommon.RectangleLTRB(Left, Top, Right, Bottom); } }

        public int CenterHorz
        {
            get
            {
                // Integer division truncates: edges 0 and 5 give 2.
                return (Right + Left) / 2;
            }
        }

        public int CenterVert
        {
            get
            {
                // Division truncates toward zero, as in CenterHorz, so edges -5 and 0 give -2.
                return (Top + Bottom) / 2;
            }
        }

        public Rectangle ToRectangle { get { return TCommon.RectangleLTRB(Left, Top, Right, Bottom); } }

        public Point LTCorner { get { return new Point(Left, Top); } }

        public Point RTCorner { get { return new Point(Right, Top); } }

        public Point LBCorner { get { return new Point(Left, Bottom); } }

        public Point RBCorner { get { return new Point(Right, Bottom); } }

        /// <summary>
        /// The midpoints use the truncated centres: edges (10, 20, 110, 70) give TCenter (60, 20)
        /// and RCenter (110, 45).
        /// </summary>
        public Point TCenter { get { return new Point(CenterHorz, Top); } }

        public Point BCenter { get { return new Point(CenterHorz, Bottom); } }

        public Point LCenter { get { return new Point(Left, CenterVert); } }

        public Point RCenter { get { return new Point(Right, CenterVert); } }
    }
}
