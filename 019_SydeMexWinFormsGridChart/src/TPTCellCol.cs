/*
 * Places and paints a cell of the grid's fixed columns. The constructor admits only cells starting
 * within the fixed columns. Horizontal extent comes from Parent.WidthsColumns, and vertical extent
 * from the Y axes in Parent.ListY that match the cell's rows. Draw paints the background and drill
 * buttons first, which sets the text margins, then draws the text in the direction set for the
 * chart's Y axis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	internal class TPTCellCol : TPTCell
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		public TPTCellCol(TChartsInternalGrid AChartGrid, ICell ACell) : base(AChartGrid, ACell)
		{
            // A StartColumn equal to FixedColumns is still accepted; only larger values throw.
            if (ACell.StartColumn > CellSet.FixedColumns)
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
                result = Parent.ListY.Top;
                if (Parent.ListY.Count != 0)
                {
                    // The row number minus the fixed rows gives the Y axis index; if no axis is
                    // found, the cell sits at ListY.Top.
                    TPlotAxisBase axis = Parent.ListY.GetPlotFrom(Cell.StartRow - CellSet.FixedRows);
                    if (axis != null)
                    {
                        result += axis.Top;
                    }
                }
				return result;
			}
		}
		
		public override int Left
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Covers the columns from 0 up to the one before the cell.
				int result = Parent.WidthsColumns(0, Cell.StartColumn - 1);
				return result;
			}
		}
		
		public override int Width
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Passes the first and last column of the span: StartColumn 1 with ColSpan 2
				// passes 1 and 2.
				int result = Parent.WidthsColumns( Cell.StartColumn, Cell.StartColumn + Cell.ColSpan - 1);
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal set
			{
			}
		}
		
		public override int Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				TPlotHandler handler1 = null;
				int result = 0;
				if (this.Parent.ListY.Count > 0)
				{
                    TListAxis List = Parent.ListY;
                    // StartRow 3, RowSpan 2 and FixedRows 2 give FromIndex 1 and ToIndex 3, and
                    // each axis DoThisFor hands over adds its current height; with no Y axes the
                    // height is 0.
                    int FromIndex = Cell.StartRow - CellSet.FixedRows;
                    int ToIndex = Cell.StartRow + Cell.RowSpan - CellSet.FixedRows;
                    if (handler1 == null)
                    {
                        handler1 = delegate (TPlotAxisBase axis)
                        {
                            result = result + axis.GetHeightNow;
                        };
                    }
                    List.DoThisFor(FromIndex, ToIndex, handler1);
				}
				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
			}
		}

        // Рисование фона
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawBackground(Graphics g, Rectangle Clip)
		{
			Rectangle Bound = Bounds;
			// Margins are zeroed before drawing, so only this pass's drill-button layout sets
			// them.
			DrawData.ResetChanges();
			DrawData.MarginTop = 0;
			DrawData.MarginLeft = 0;
			DrawData.Rect = Bound;
			DrawData.TextSTART = GetText();
			TDrawRouting.DrawBackground(g, DrawData);
			Bound.Inflate(1, 1);
			// Drill buttons are drawn on the bounds grown by 1 and shifted by the cell padding.
			// Afterwards, member cells move the text down by the button height plus 2, and other
			// cells move it right by the button width plus 2, for the text step that Draw runs
			// next.
			if (ShowDrillButtons && IsDrillable)
			{
                // Для раскладки кнопок с учетом отступа
                Padding Borders = DrawData.Constrains;
                Bound.Offset(Borders.Left, Borders.Top);
				DrawDrillButtons(g, Bound);
				if (Cell is IMemberCell)
				{
					DrawData.MarginTop = this.GetDrillButtons().Height + 2;
				}
				else
				{
                    DrawData.MarginLeft = this.GetDrillButtons().Width + 2;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DrawTextDirected(Graphics g, Rectangle Clip)
        {
            // Parent.Grid is cast to TOLAPChart, so another grid type raises InvalidCastException
            // here.
            TTextDirection Dir = ((TOLAPChart)this.Parent.Grid).OLAPChartSettings.AxisY.TextDirection;
            if (Dir == TTextDirection.Vertical)
            {
                TDrawRouting.DrawTextImage(g, DrawData);
            }
            else
            {
                TDrawRouting.DrawTextImageByDirection(g, DrawData, Dir);
            }
        }
		
		// Реализация отрисовки
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, Rectangle Clip)
		{
			// The background goes first because it sets the DrawData margins before the text is
			// drawn from the same DrawData.
			DrawBackground(g, Clip);
            DrawTextDirected(g, Clip);
		}
	}
}
