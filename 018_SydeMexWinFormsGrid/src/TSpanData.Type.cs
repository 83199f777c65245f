/*
 * Declares two internal contracts, one for drawing to a graphics rectangle or a pdfPage element
 * and one for applying changes to a span or cell, plus the kinds of aggregate command.
 */
using System.Drawing;
using SydeMex.Common;
using SydeMex.Common.Properties;
using SydeMex.WinForms.Docking;

using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    internal interface IOIDrawAble
    {
        void Draw(Graphics g, Rectangle ARect);
        void Draw(pdfPage APage, rectangleElement ARectElem);

    }

    internal interface IOIChangeAble
    {
        void Change(TCustomSpan ASpan);
        void Change(TCell ACell);

    }

    internal enum TCommandType { Count, Sum, Min, Max, Average };



}
