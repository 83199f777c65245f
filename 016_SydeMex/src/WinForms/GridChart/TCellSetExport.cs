using System.Drawing;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// Wraps a cell set and reports one more column and row, for the chart axes: the last fixed
	/// column and the last row are empty cells, and the columns after the added one are the
	/// wrapped set's columns one to the left.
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
			if (Column == FixedColumns - 1 || Row == RowCount - 1)
				return new TCellSetEmptyCell(FCellSet, Column, Row);
			return FCellSet.Cells(Column < FixedColumns ? Column : Column - 1, Row);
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
