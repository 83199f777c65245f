using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A mouse button released over the grid, with the cell under the mouse (null off the cells)
    /// and that cell's rectangle.
    /// </summary>
    public class TEventMouseUpArgs : MouseEventArgs
    {
        private readonly ICell FCell;
        private readonly Rectangle FCellRect;

        public TEventMouseUpArgs(ICell ACell, MouseEventArgs e, Rectangle ACellRect)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            FCell = ACell;
            FCellRect = ACellRect;
        }

        public TEventMouseUpArgs(MouseEventArgs e)
            : this(null, e, Rectangle.Empty)
        {
        }

        public ICell Cell
        {
            get { return FCell; }
        }

        public Rectangle CellRect
        {
            get { return FCellRect; }
        }

        public MouseEventArgs AsBaseInstance()
        {
            return new MouseEventArgs(Button, Clicks, X, Y, Delta);
        }
    }
}
