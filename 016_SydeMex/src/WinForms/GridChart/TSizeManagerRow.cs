/*
 * Reads and sets the height of one chart row through the Y axis list, following the same path as
 * the chart columns in TSizeManagerColumn. A height change becomes a Y stretch factor that
 * rescales the whole Y axis, followed by a refresh.
 */
using System;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TSizeManagerRow : IChartSize<int>
    {
		int FIndex;
		SliceChart FGrid;

        internal int index
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get { return FIndex; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set 
			{
				// Only non-fixed rows pass. The stored value is shifted by FixedRows, so the
				// getter returns the chart index, not the raw row number passed in.
				if(!TCommon.InLine(value, FGrid.Grid.CellSet.FixedRows, FGrid.Grid.CellSet.RowCount))
					throw new ArgumentOutOfRangeException("invalide row number");
				FIndex = value - FGrid.Grid.CellSet.FixedRows;
			}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TSizeManagerRow(SliceChart AGrid, int AIndex)
        {
            FGrid = AGrid;
			index = AIndex;
        }

		public int Value 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
					return FGrid.ListY[index].LengthNow;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set 
			{
				{
					TCommon.RestrictInteger(ref value, 1, int.MaxValue);
					
					// Example: a height of 90 over a labels start length of 60 gives 1.5 before
					// the Y stretch limits apply.
					double newstretch = value / (double) FGrid.ListY[index].LengthLabelsStart;
                    TCommon.RestrictDouble(ref newstretch, FGrid.ListY.StretchMin, FGrid.ListY.StretchMax);

                    // NaN fills the X slot, so only a Y stretch is supplied.
                    FGrid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, newstretch);

					FGrid.Refresh();
				}
			}
		}

		public int Min 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
					return Convert.ToInt32(FGrid.ListY[index].LengthStart * FGrid.ListY.StretchMin);
			}
		}

		public int Max 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
					return Convert.ToInt32(FGrid.ListY[index].LengthStart * FGrid.ListY.StretchMax);
			}
		}
    }
}
