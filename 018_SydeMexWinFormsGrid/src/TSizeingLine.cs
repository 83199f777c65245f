/*
 * A translucent vertical bar placed inside the grid. Init makes the grid its parent and turns on
 * auto-sizing, so the bar is 3 pixels wide and as tall as the grid. Each move repaints the area it
 * left, so no trace of it stays behind. Init must run before layout, because GetPreferredSize
 * reads _Grid.
 */
using SydeMex.WinForms.Grid;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
    internal class TSizeingLine:UserControl
    {
        private TInternalGrid _Grid;
        private int _Col;
        private Point _lastLocation;
        private readonly int _width=3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSizeingLine()
        {
            this.Visible = false;
            // Alpha 190 gives a mostly opaque black.
            this.BackColor = Color.FromArgb(190, Color.Black);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(TInternalGrid AGrid, int ACol)
        {
            this.Parent = AGrid;
            _Grid = AGrid;
            _Col = ACol;
            // With GrowAndShrink, the size always follows GetPreferredSize.
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(_width, _Grid.Height);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLocationChanged(EventArgs e)
        {
            // _lastLocation is (0,0) until the first move.
            Rectangle rect = new Rectangle(_lastLocation,Size);
            // Width 3 at x=100 becomes the strip from 50 to 153.
            rect.Inflate(50,0); // к перерисовываемой области Отчета добавляем ширину захвата объекта
            Parent.Invalidate(rect);
            Parent.Refresh();
            base.OnLocationChanged(e);
            // Stored after the repaint, so the next move clears this position.
            _lastLocation = Location;
        }
    }
}
