/*
 * Places and paints a cell of the grid's fixed rows. Only cells starting within the fixed rows are
 * accepted. Vertical placement uses Parent.HeightsRows, while horizontal placement follows the X
 * axes in Parent.ListX that match the cell's columns, counted after the fixed columns. Draw paints
 * the background and then the text, with no drill buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    // Представляет собой ячейку строки итогов (PTRow)
    // Строка итогов
    internal class TPTCellRow : TPTCell
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTCellRow(TChartsInternalGrid AChartGrid, ICell ACell) : base(AChartGrid, ACell)
        {
            // A StartRow equal to FixedRows is accepted; only larger values throw.
            if (ACell.StartRow > CellSet.FixedRows)
            {
                throw new ArgumentException("this ACell unavaliable!");
            }
        }


        public override int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = 0;
                // The heights of the rows before the cell give its top; StartRow 0 passes 0 and
                // -1.
                result += Parent.HeightsRows(0, Cell.StartRow - 1);
                return result;
            }
        }

        public override int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = Parent.ListX.Left;
                if (Parent.ListX.Count != 0)
                {
                    // The column minus the fixed columns picks the X axis; without one, the cell
                    // sits at ListX.Left.
                    TPlotAxisBase axis = Parent.ListX.GetPlotFrom(Cell.StartColumn - CellSet.FixedColumns);
                    if (axis != null)
                    {
                        result += axis.Left;
                    }
                }
                return result;
            }
        }

        public override int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                TPlotHandler handler1 = null;
                int result = 0;
                if (Parent.ListX.Count != 0)
                {
                    TListAxis List = Parent.ListX;
                    int FromIndex = Cell.StartColumn - CellSet.FixedColumns;
                    // StartColumn 4, ColSpan 2 and FixedColumns 3 give FromIndex 1 and ToIndex 3,
                    // and GetWidthNow of each axis visited is summed.
                    int ToIndex = Cell.StartColumn + Cell.ColSpan - CellSet.FixedColumns;
                    if (handler1 == null)
                    {
                        handler1 = delegate (TPlotAxisBase axis)
                        {
                            result = result + axis.GetWidthNow;
                        };
                    }
                    List.DoThisFor(FromIndex, ToIndex, handler1);
                }
                // A width set through the setter acts as a floor: axes summing to 80 with a stored
                // 100 give 100, and with 0 stored the axes' 80 stands.
                if (_Bounds.Width != 0)
                {
                    result = Math.Max(result, _Bounds.Width);
                }
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set
            {
                _Bounds.Width = value;
            }
        }

        public override int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Parent.HeightsRows(Cell.StartRow, Cell.StartRow + Cell.RowSpan - 1);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }

        // Реализация отрисовки
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, Rectangle Clip)
		{
			// Unlike TPTCellCol, there is no margin reset and no drill-button layout; the bounds
			// and text are set and drawn directly.
			Rectangle Bound = Bounds;
            DrawData.Rect = Bound;
            DrawData.TextSTART = GetText();
            TDrawRouting.DrawBackground(g, DrawData);
            TDrawRouting.DrawTextImage(g, DrawData);
		}
    }
}
