/*
 * Conditional action that draws an image, which the option picks from the action's part, at the
 * top-left corner of the cell rectangle.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    class TOIActionImage : TOIAction<Image>, IOIDrawAble
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIActionImage(TConditionalAction AOwner, TOIOptionImage AOptions, double AValue, double APart)
            : base(AOwner, AOptions, AValue, APart)
        { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(Graphics g, Rectangle ARect)
        {
            Image F = Option.ConvertTo(this, Part);
            // A null image leaves the cell unchanged; otherwise the image is drawn at its own size
            // and is not scaled to fit the rectangle.
            if (F == null)
                return;
            g.DrawImage(Option.ConvertTo(this, Part), ARect.Location);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(pdfPage APage, rectangleElement ARectElem)
        {
        }
    }
}
