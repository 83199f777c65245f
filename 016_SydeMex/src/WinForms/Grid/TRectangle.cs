using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// A rectangle whose right and bottom edges can be moved on their own, keeping the left and
    /// top edges where they are.
    /// </summary>
    internal class TRectangle
    {
        private Rectangle FRect;

        public TRectangle()
        {
        }

        public TRectangle(int AX, int AY, int AWidth, int AHeight)
        {
            FRect = new Rectangle(AX, AY, AWidth, AHeight);
        }

        /// <summary>Moves the bottom edge to ABottom: the height changes, the top stays.</summary>
        public void SetBottom(int ABottom)
        {
            FRect.Height = ABottom - FRect.Y;
        }

        /// <summary>Moves the right edge to ARight: the width changes, the left stays.</summary>
        public void SetRight(int ARight)
        {
            FRect.Width = ARight - FRect.X;
        }

        public Rectangle AsRect
        {
            get { return FRect; }
        }
    }
}
