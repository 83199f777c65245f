using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// An item of a pivot panel (a list, a list item or the grid itself): it is placed, sized,
    /// painted from its settings and draw data, and gets the panel's mouse events.
    /// </summary>
    internal interface IAPContainer : IPTPlacementGetSet, IDescriptionable, IMinSizeable, IOLAPGridParent
    {
        bool Visible { get; set; }
        /// <summary>
        /// The items this container holds, or null when it holds none.
        /// </summary>
        IEnumerable<IAPContainer> Items { get; }
        Size RecomendedSize { get; set; }
        Size DesiredSize { get; set; }
        ISettings Settings { get; }
        TDrawDataAdvanced DrawData { get; }
        Image Image { get; set; }

        void Refresh();
        void Invalidate();
        void Invalidate(Rectangle ARect);
        void Draw(PaintEventArgs e);
        void BeginLayout();
        void EndLayout();
        void ClearEvents();

        void APMouseMove(MouseEventArgs e);
        void APMouseDown(MouseEventArgs e);
        void APMouseUp(MouseEventArgs e);
        void APMouseLeave(EventArgs e);
        void APMouseWheel(MouseEventArgs e);

        event EventHandler Resize;
        event PaintEventHandler Paint;
    }
}
