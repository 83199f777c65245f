/*
 * Reads and sets the width of one grid column, taking one of two paths depending on its index. A
 * fixed column's width lives in PTColumns and is clamped to the TPTColumn limits. Any later column
 * is a chart column whose width comes from the X axis list and changes by rescaling the whole X
 * axis through its stretch factor.
 */
using System;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TSizeManagerColumn : IChartSize<int>
    {
		int FIndex;
		/// <summary>
		/// The column's position among the chart columns; it is negative for fixed columns, which
		/// never use it.
		/// </summary>
		int FChartIndex;
		SliceChart FGrid;

		internal int index
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get { return FIndex; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set 
			{
                if (!Common.TCommon.InLine(value, 0, FGrid.Grid.CellSet.ColumnCount))
				throw new ArgumentOutOfRangeException("invalide column number");
			    FIndex = value;
				// Both indexes are updated together here, so the column must be changed through
				// this setter to keep them in step.
				FChartIndex = value - FGrid.Grid.CellSet.FixedColumns;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSizeManagerColumn(SliceChart AGrid, int AIndex)
        {
            FGrid = AGrid;
			index = AIndex;
        }

		public int Value 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				if(FIndex < FGrid.Grid.CellSet.FixedColumns)
					return FGrid.PTColumns[FIndex].Width;
				else
					return FGrid.ListX[FChartIndex].LengthNow;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set
			{
				if(FIndex < FGrid.Grid.CellSet.FixedColumns)
				{
					value = TCommon.RestrictInteger(value, TPTColumn.__WidthMIN, TPTColumn.__WidthMAX);
					FGrid.PTColumns[FIndex].Width = value;
				}
				else
				{
					// Keeps the requested width at 1 or more before it is divided.
					TCommon.RestrictInteger(ref value, 1, int.MaxValue);
					
					// Example: 300 over a labels start length of 150 gives 2.0, which is then held
					// within the X axis stretch range.
					double newstretch = value / (double) FGrid.ListX[FChartIndex].LengthLabelsStart;
                    TCommon.RestrictDouble(ref newstretch, FGrid.ListX.StretchMin, FGrid.ListX.StretchMax);

                    // NaN fills the Y slot, so only an X stretch is supplied.
                    FGrid.DoScaleToValues(TChartsGAction.ZoomChange, newstretch, double.NaN);

					FGrid.Refresh();
				}
			}
		}

		public int Min 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				// For chart columns the limits are the start length times the stretch bounds,
				// rounded: 100 times 0.5 gives 50.
				if(FIndex < FGrid.Grid.CellSet.FixedColumns)
					return TPTColumn.__WidthMIN;
				else 
					return Convert.ToInt32(FGrid.ListX[FChartIndex].LengthStart * FGrid.ListX.StretchMin);
			}
		}

		public int Max 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				if(FIndex < FGrid.Grid.CellSet.FixedColumns)
					return TPTColumn.__WidthMAX;
				else 
					return Convert.ToInt32(FGrid.ListX[FChartIndex].LengthStart * FGrid.ListX.StretchMax);
			}
		}
    }
}
