using System.Drawing;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// Wraps a cell set and reports one more column and row, for the chart axes. Cells still come
	/// straight from the wrapped set, with the same indexes.
	/// </summary>
	class TCellSetExport : ICellSet
	{
		public TCellSetExport(TCellSet ACellSet)
		{
			FCellSet = ACellSet;
		}

		TCellSet FCellSet;

		/// <summary>
		/// Checks run in order: the fixed area first, then the last fixed column, which is the
		/// added Y-axis column.
		/// </summary>
		private TChartGridZone GetZone(Point a)
		{
			if (a.Y < FixedColumns)
			{
				if (a.X < FixedRows)
					return TChartGridZone.gzCellLevel;
				else
					return TChartGridZone.gzCellRow;
			}
			else
			{
				if (a.X < FixedColumns - 1)
					return TChartGridZone.gzCellColumn;
				else
				{
					if (a.X == FixedColumns - 1)
						return TChartGridZone.gzAxisY;
					else
					{
						if (a.Y < ColumnCount - 1)
							return TChartGridZone.gzCharts;
						else
							return TChartGridZone.gzAxisX;
					}
				}
			}
		}

		#region ICellSet Members

		public ICell Cells(int Column, int Row)
		{
			return FCellSet.Cells(Column, Row);
		}

		public int ColumnCount
		{
			// Example: a wrapped set with 5 columns reports 6.
			get { return FCellSet.ColumnCount + 1; }
		}

		public int FixedColumns
		{
			get { return FCellSet.FixedColumns + 1; }
		}

		public int FixedRows
		{
			get { return FCellSet.FixedRows; }
		}

		public int RowCount
		{
			get { return FCellSet.RowCount + 1; }
		}

		#endregion
	}
}
