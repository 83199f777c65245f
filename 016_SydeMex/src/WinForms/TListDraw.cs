/*
 * Draws a list of text/image pairs inside a TSpanCellGrid cell and reports the list's size to the
 * grid. Init subscribes to the grid's SizeModificator event, and Draw paints each pair of _Tuples
 * relative to the cell rectangle.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    class TListDraw : TListDrawBase
    {
        readonly TSpanCellGrid _me;

        #region constructors/init
        public TListDraw(TSpanCellGrid tSpanCellGrid, object value, IEnumerable<ICellValue> values ): base(value, values, tSpanCellGrid.DrawData.Model)
        {
            _me = tSpanCellGrid;
            Init();
        }
        internal override void Init()
        {
            base.Init();
            _me.DrawData.SizeModificator += _me_SizeModificator;
        }
        #endregion constructors/init
        public void Draw(System.Drawing.Graphics g)
        {

         
            System.Drawing.Rectangle rect = _me.DBU.Rect;
            var m = new Matrix();
            // Moves the origin right past the left button margin and up 2 pixels, so the pairs are
            // drawn in cell-local coordinates.
            m.Translate(rect.X + _me.DrawData.MarginByBtnsLEFT, rect.Y - 2);
            var old = g.Transform;

            g.Transform = m;

            foreach (var kv in _Tuples)
            {
                TDrawRouting.DrawTextImage(g, kv.Item1);
                TDrawRouting.DrawTextImage(g, kv.Item2);
            }

            // Restores the saved transform so that later drawing on g is not shifted.
            g.Transform = old;
        }
        

        void _me_SizeModificator(object a, TSizeModificatorArgs b)
        {
            var s = b.Value;
            // Width only grows to fit the list. Height is replaced by the list height plus the
            // vertical text gap: a height of 40 with a gap of 4 gives 44.
            s.Width = Math.Max(s.Width, Width);
            s.Height = Height + _me.DrawData.TextGap.Vertical;
            b.Value = s;
        }
    }
}
