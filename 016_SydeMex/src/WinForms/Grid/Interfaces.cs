/*
 * Two grid contracts: IOIChangeAble updates from a span or a cell, and IOIDrawAble draws onto
 * Graphics or a PDF page.
 */
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    internal interface IOIChangeAble
    {
        void Change(TCustomSpan ASpan);
        void Change(TCell ACell);
    }

    internal interface IOIDrawAble
    {
        void Draw(Graphics g, Rectangle ARect);
        void Draw(pdfPage APage, rectangleElement ARectElem);
    }
}
