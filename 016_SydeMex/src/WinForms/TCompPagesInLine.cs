/*
 * Splits a cell grid into printable pages. Compose turns the page padding into dots, takes it and
 * any repeated caption strip off the page size, and packs columns and rows greedily into bands
 * whose last indexes go into ColBreak and RowBreak. InitPages must run after that; it pairs the
 * bands row by row, and AddNewPage builds and numbers a mini grid for each pair.
 * MaximazeCellsByPages then resizes the cells of each page.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal class TCompPagesInLine : TCompOncePage
	{
		protected TIntArray ColBreak;
		protected TIntArray RowBreak;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCompPagesInLine(TComposition cp) : base(cp)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Compose()
		{
			base.Compose();
			TExportOptions options = ExportMain.Options;
			TFormatOptionsPDF pdfoptions = ExportMain.OLAPExport.OptionsPDF;
			Padding pagepadding = ExportMain.Options.PagePadding;
			Size pagesize = ExportMain.Options.SizePageInPixels;
			Padding padding = new Padding(Convert.ToInt32(TExportCommon.UnitsToDot((double)pagepadding.Left, ExportMain.Options.Unit)), Convert.ToInt32(TExportCommon.UnitsToDot((double)pagepadding.Top, ExportMain.Options.Unit)), Convert.ToInt32(TExportCommon.UnitsToDot((double)pagepadding.Right, ExportMain.Options.Unit)), Convert.ToInt32(TExportCommon.UnitsToDot((double)pagepadding.Bottom, ExportMain.Options.Unit)));
			// The caption strip size is read from the cumulative tables at the FixedColumns and
			// FixedRows indexes, and is zero when captions are not repeated.
			int width = (ExportMain.Options.PrintRowCaptions ? (ExportMain.Cells2Dim.ColCumul[ExportMain.CellSet.FixedColumns]) : 0);
			int height = (ExportMain.Options.PrintColCaptions ? (ExportMain.Cells2Dim.RowCumul[ExportMain.CellSet.FixedRows]) : 0);
			Size sheetSize = new Size(pagesize.Width - padding.Horizontal, pagesize.Height - padding.Vertical);
			if (options.PrintRowCaptions)
			{
				// Clamped at zero, so a caption strip wider than the page makes every later column
				// form its own band.
				sheetSize.Width = Math.Max(sheetSize.Width - width, 0);
			}
			if (options.PrintColCaptions)
			{
				sheetSize.Height = Math.Max(sheetSize.Height - height, 0);
			}
			ColBreak = new TIntArray(0);
			RowBreak = new TIntArray(0);
			int ii = (options.PrintRowCaptions ? (ExportMain.CellSet.FixedColumns) : 0);
			while (ii < ExportMain.Cells2Dim.ColCount)
			{
				// For example, with a sheet width of 100 and column widths 40, 30 and 50, the
				// bands are 0–1 (40+30) and then 2. A column wider than the sheet leaves page at
				// zero or below and becomes a band by itself.
				int page = sheetSize.Width - ExportMain.Cells2Dim.ColWidths[ii];
				while (page > 0)
				{
					if ((ii > (ExportMain.Cells2Dim.ColWidths.Count - 1)) || (ii >= (ExportMain.Cells2Dim.ColCount - 1)) || (page < ExportMain.Cells2Dim.ColWidths[ii + 1]))
					{
						break;
					}
					page -= ExportMain.Cells2Dim.ColWidths[ii + 1];
					ii++;
				}
				// The last index in the band is stored, and the post-increment starts the next
				// band after it.
				ColBreak.Add(ii++);
			}
			ii = (options.PrintColCaptions ? (ExportMain.CellSet.FixedRows) : 0);
			while (ii < ExportMain.Cells2Dim.RowCount)
			{
				// Rows are packed the same way as columns, using the sheet height.
				int page = sheetSize.Height - ExportMain.Cells2Dim.RowHeights[ii];
				while (page > 0)
				{
					if ((ii > (ExportMain.Cells2Dim.RowHeights.Count - 1)) || (page < 0) || (ii >= (ExportMain.Cells2Dim.RowCount - 1)) || (page < ExportMain.Cells2Dim.RowHeights[ii + 1]))
					{
						break;
					}
					page -= ExportMain.Cells2Dim.RowHeights[ii + 1];
					ii++;
				}
				RowBreak.Add(ii++);
			}
			InitPages();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void InitPages()
		{
			Point pagebeg = new Point();
			Composition.Clear();
			Point startpt = new Point(ExportMain.Options.PrintRowCaptions ? ExportMain.CellSet.FixedColumns : 0, ExportMain.Options.PrintColCaptions ? ExportMain.CellSet.FixedRows : 0);
			int pagenumber = 0;
			// The order is row-major: every column band of one row band before the next row band.
			pagebeg.Y = startpt.Y;
			for (int rowi = 0; rowi < RowBreak.Count; rowi++)
			{
				int rowto = RowBreak[rowi];
				pagebeg.X = startpt.X;
				for (int coli = 0; coli < ColBreak.Count; coli++)
				{
					int colto = ColBreak[coli];
					TPage page = AddNewPage(ref pagebeg, ref startpt, ref pagenumber, rowto, colto);
					pagebeg.X = colto + 1;
					Composition.Add(page);
				}
				pagebeg.Y = rowto + 1;
			}
			MaximazeCellsByPages();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void MaximazeCellsByPages()
		{
			foreach (TPage page in Composition)
			{
				ExportMain.MaximazeCellsSize(page.Cells2Dim.LocationMain, page.Cells2Dim, false);
				ExportMain.InitCumulData(page.Cells2Dim);
				page.Cells2Dim.MaximazeCellsSize();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TPage AddNewPage(ref Point last, ref Point start, ref int pagenumber, int rowto, int colto)
		{
			// The rectangle is inclusive of both ends, so last.X=2 and colto=4 give a width of 3.
			Rectangle pgrect = new Rectangle(last.X, last.Y, colto - last.X, rowto - last.Y);
			pgrect.Width++;
			pgrect.Height++;
			// When captions are not printed, the band indexes start at 0, so they are shifted past
			// the fixed columns and rows.
			if (!ExportMain.Options.PrintRowCaptions)
			{
				pgrect.X += ExportMain.CellSet.FixedColumns;
			}
			if (!ExportMain.Options.PrintColCaptions)
			{
				pgrect.Y += ExportMain.CellSet.FixedRows;
			}
			Rectangle bounds = ExportMain.Options.Selection;
			// With a selection set, the rectangle moves to the selection origin, net of the fixed
			// counts.
			if (bounds != Rectangle.Empty)
			{
				pgrect.X += bounds.X - ExportMain.CellSet.FixedColumns;
				pgrect.Y += bounds.Y - ExportMain.CellSet.FixedRows;
			}
			// This is the page start relative to the first data cell, passed with start to build
			// the mini grid.
			Point pgpoint = last;
			pgpoint.Offset(-start.X, -start.Y);
			TCells2Dim Cells2Dim = ExportMain.InitMiniGrid(ExportMain.Options, pgrect, new Point[]
			{
				pgpoint,
				start
			});
			TPage result = CreatePage(Cells2Dim);
			// Because pagenumber is a ref, numbering carries across calls, starting at 0.
			int pi = pagenumber;
			pagenumber = pi + 1;
			result.Index = pi;
			return result;
		}
	}
}
