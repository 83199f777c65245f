using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of one paint pass over the grid cells: the area being painted and whether the
    /// cell clip is kept for more drawing in the same cell.
    /// </summary>
    internal class TDrawArgs
    {
        public TDrawArgs(bool AContinue, Rectangle ARect)
        {
            Continue = AContinue;
            Rect = ARect;
        }

        public bool Continue { get; set; }
        public Rectangle Rect { get; set; }
    }
}
