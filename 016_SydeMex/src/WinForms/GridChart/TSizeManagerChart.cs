/*
 * Combines a column size manager and a row size manager so one cell's width and height can be read
 * and set as a single Size. Reading joins the two managers' values. Writing turns both dimensions
 * into stretch factors, clamps them, and applies them in one scale call followed by a refresh.
 */
using System.Drawing;
using System.Linq;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TSizeManagerChart : IChartSize<Size>
    {
		SliceChart FGrid;
		TSizeManagerColumn FColumn;
		TSizeManagerRow FRow;

        /// <summary>
        /// Either manager's index check can throw ArgumentOutOfRangeException here, so a row inside
        /// the fixed rows is rejected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSizeManagerChart(SliceChart AGrid, int col, int row)
        {
            FGrid = AGrid;
			FColumn = new TSizeManagerColumn(AGrid, col);
			FRow = new TSizeManagerRow(AGrid, row);
        }

		public Size Value 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				return new Size(FColumn.Value, FRow.Value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set
			{
				int w = value.Width;
				int h = value.Height;
				
				// The column's raw index counts the fixed columns; the X axis is found at its chart
				// index, as TSizeManagerColumn does. The row's index is a chart index already.
				double w_newstretch = w / (double) FGrid.ListX[FColumn.index - FGrid.Grid.CellSet.FixedColumns].LengthLabelsStart;
				double h_newstretch = h / (double) FGrid.ListY[FRow.index].LengthLabelsStart;
				
                // Each factor is measured against the labels' start length: a width of 300 over
                // 150 gives 2.0, which a StretchMax of 1.5 cuts to 1.5.
                TCommon.RestrictDouble(ref w_newstretch, FGrid.ListX.StretchMin, FGrid.ListX.StretchMax);
                TCommon.RestrictDouble(ref h_newstretch, FGrid.ListY.StretchMin, FGrid.ListY.StretchMax);

                FGrid.DoScaleToValues(TChartsGAction.ZoomChange, w_newstretch, h_newstretch);

				FGrid.Refresh();
			}
		}

		public Size Min 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				return new Size(FColumn.Min, FRow.Min);
			}
		}

		public Size Max 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				return new Size(FColumn.Max, FRow.Max);
			}
		}
    }
}
