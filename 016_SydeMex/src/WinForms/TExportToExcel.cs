/*
 * Lays out legend cell sets next to the main grid when legends are on and none is already being
 * processed. PrepareForLegend sets Shift so that a left or top legend has room. ExportLegends
 * clears Shift and places each legend set in a row or a column starting beside CellSet.
 * ProcessCellSet passes each merged cell's anchor to ExportCell once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
	internal class TExportToExcel : TExportBase
	{
		/// <summary>
		/// Offset in cells, shared between the two legend methods.
		/// </summary>
		protected Point Shift { get; set; }

		public TExportToExcel(TCustomOLAPControl AGrid, TOLAPExportBase OE)
			: base(AGrid, OE)
		{
		}

		protected void PrepareForLegend(IEnumerable<ICellSet> css)
		{
			if (OLAPExport.Options.ShowLegend && !OLAPExport.IsLegendProcessing &&
				css.Any())
			{
				int x = 0, y = 0;

				switch (OLAPExport.Options.LegendPlacement)
				{
					case LegendPlacement.Right:
						{
							x = 0;
							y = 0;
						}
						break;
					case LegendPlacement.Bottom:
						{
							x = 0;
							y = 0;
						}
						break;
					case LegendPlacement.Left:
						{
							if (OLAPExport.Options.LegendOrientation == Orientation.Vertical)
							{
								// Vertical left legends stack, so the widest set plus one gap
								// column is reserved: widths 3 and 5 give x = 6.
								x = css.Max(c => c.ColumnCount) + 1;
							}
							else
							{
								// Horizontal sets sit side by side with one gap each: widths 3 and
								// 5 give 3 + 5 + 2 = 10.
								x = css.Sum(c => c.ColumnCount) + css.Count();
							}

							y = 0;
						}
						break;
					case LegendPlacement.Top:
						{
							x = 0;

							if (OLAPExport.Options.LegendOrientation == Orientation.Vertical)
							{
								y = css.Sum(c => c.RowCount) + css.Count();
							}
							else
							{
								y = css.Max(c => c.RowCount) + 1;
							}
						}
						break;
					case LegendPlacement.Floating:
						{
							x = 0;
							y = 0;
						}
						break;
				}
				Shift = new Point(x, y);
			}
		}

		protected void ExportLegends(IEnumerable<ICellSet> arg)
		{
			if (OLAPExport.Options.ShowLegend && !OLAPExport.IsLegendProcessing)
			{
				var css = arg;

				int x = 0, y = 0;

				switch (OLAPExport.Options.LegendPlacement)
				{
					case LegendPlacement.Right:
						{
							// The right legend starts one column past the last column of CellSet.
							x = CellSet.ColumnCount + 1;
							y = 0;
						}
						break;
					case LegendPlacement.Bottom:
						{
							x = 0;
							y = CellSet.RowCount + 1;
						}
						break;
					case LegendPlacement.Left:
						{
							x = 0;
							y = 0;
						}
						break;
					case LegendPlacement.Top:
						{
							x = 0;
							y = 0;
						}
						break;
					case LegendPlacement.Floating:
						{
							x = 0;
							y = CellSet.RowCount + 1;
						}
						break;
				}

				Shift = new Point();

				foreach (var cs in css)
				{
					ProcessCellSet(cs, x, y);

					// Each following set moves by the previous set's size plus one blank row or
					// column.
					switch (OLAPExport.Options.LegendOrientation)
					{
						case Orientation.Horizontal:
							x += cs.ColumnCount + 1;
							break;
						case Orientation.Vertical:
							y += cs.RowCount + 1;
							break;
					}
				}
			}
		}

		void ProcessCellSet(ICellSet cs, int xx, int yy)
		{
			for (int x = 0; x < cs.ColumnCount; x++)
			{
				for (int y = 0; y < cs.RowCount; y++)
				{
					var cs1 = cs.Cells(x, y);
					// Only the top-left cell of a merged range is exported, so its spanned cells
					// are not written again.
					if (cs1.StartColumn == x && cs1.StartRow == y)
					{
						var ss = new TCellExportGrid(
							null,
							this,
							cs1,
							cs1.StartColumn,
							cs1.StartRow,
							-xx,
							-yy);

						var ce = cs1 as IExportCell;

						// Only cells that implement IExportCell copy their own background and text
						// into the view.
						if (ce != null)
						{
							ss.View.Background = ce.Background;
							ss.View.Text = ce.Value;
						}

						ExportCell(ss);
					}
				}
			}
		}
	}
}
