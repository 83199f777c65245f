/*
 * Renders a chart's grid into one bitmap, with an optional legend image placed to the right of the
 * cells. ExportProcessing sizes the bitmap from the cumulative cell extents, records where the
 * legend column starts and drops a legend whose height is zero. ExportCell then positions and
 * paints each cell, and ExportSuffix draws the legend last, on top. TPDFLegent is a cell whose
 * size is that of the image its wrapped cell exposes.
 */
using System;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	internal class TPDFLegent : TCell<TOLAPChartbase>
	{
		public TPDFLegent(TOLAPChartbase AGrid, TExportBase AExportBase, ICell ACell)
			: base(null, AExportBase, ACell, -1, -1, 0, 0)
		{
			_Cell = ACell;
			View = new TCellView();
		}

		#region Переопределенные виртуальные методы и свойства

		public override int Width
		{
			get
			{
				// The wrapped cell must implement IImagable or the cast throws; a null image
				// yields width zero.
				if (((SydeMex.Common.IImagable) (object)_Cell).Image == null) return 0;
				return ((SydeMex.Common.IImagable) (object)_Cell).Image.Width;
			}
			set
			{
			}
		}

		public override int Height
		{
			get
			{
				if (((SydeMex.Common.IImagable) (object) _Cell).Image == null) return 0;
				return ((SydeMex.Common.IImagable) (object) _Cell).Image.Height;
			}
			set
			{
			}
		}

		#endregion
	}

	internal class TExportToImageChart : TExportToImageBase
	{
		private TExportLegend mLegend;
		private int mLegendShift;

		#region Конструкторы

		public TExportToImageChart(TCustomOLAPControl AGrid, TOLAPExportBase OE) : base(AGrid, OE)
		{
		}

		#endregion

		private void DrawInnerLegend(Graphics g)
		{
			if (mLegend == null) return;
			Point aPoint = Point.Empty;
			// The legend starts 2 px past the grid's right edge and 2 px below the top.
			aPoint.X = mLegendShift + 2;
			aPoint.Y = 2;
			g.DrawImage(mLegend.Image, aPoint);
		}

		internal override void ExportProcessing()
		{
			int iWidht = Cells2Dim.FullWidth + 1;
			int iHeight = Cells2Dim.FullHeight + 1;
			// The grid width is the legend's x offset. For example, FullWidth 300 gives a shift of
			// 301; with a 120x80 legend the bitmap is 425 px wide and at least 84 px high.
			mLegendShift = iWidht;

			if (mLegend != null && mLegend.Height == 0) mLegend = null;

			if (mLegend != null)
			{
				iWidht = iWidht + mLegend.Width + 4;
				iHeight = Math.Max(iHeight, mLegend.Height + 4);
			}

			_bitmap = new Bitmap(iWidht, iHeight, OLAPExport.OptionsImage.PixelFormat);
		}

		internal override void ExportPrefix()
		{
			base.ExportPrefix();
		}

		internal override void ExportSuffix()
		{
			base.ExportSuffix();
			DrawInnerLegend(graphics);
		}

		//Вывод ячейки
		internal override void ExportCell(TCell ACell)
		{
			var iCellView = ACell.View;
			// Empty cells and cells without a view paint nothing.
			if ((ACell.Empty) || (iCellView == null)) return;

			// Position comes from the running row and column totals, so any earlier Top and Left
			// values are overwritten.
			ACell.Top = Cells2Dim.RowCumul[ACell.Row];
			ACell.Left = Cells2Dim.ColCumul[ACell.Col];

			var Bounds = ACell.Bounds;
			// The text area shrinks one pixel on each side to stay inside the border; the
			// background still uses the full bounds.
			Bounds.Inflate(-1, -1);

			ICell iCell = ACell.Cell;

			if ((iCell != null) && (iCell.CellType == TCellType.ctMember))
			{
				// Member cells are indented by their level times the configured step: level 3 with
				// step 10 shifts the text 30 px right and narrows it by 30.
				int aTempIndent = 0;
				int aIndent = OLAPExport.OptionsImage.Indent;
				for (int j = 0; j < ((IMemberCell) iCell).Indent; j++)
				{
					aTempIndent = aTempIndent + aIndent;
				}

				Bounds.X += aTempIndent;
				Bounds.Width -= aTempIndent;
			}

			var iImage = ACell.Cell as IImagable;

			/*draw iImage*/
			if ((iImage != null) && (iImage.Image != null))
			{
				// The image is drawn unscaled at its own size, one pixel in from the cell's
				// corner, after the background so it sits on top.
				Rectangle iRectangl = ACell.Bounds;
				iRectangl.X++;
				iRectangl.Y++;
				iRectangl.Width = iImage.Image.Width;
				iRectangl.Height = iImage.Image.Height;
				DrawBackGround(iCellView, graphics, ACell.Bounds);
				graphics.DrawImage(iImage.Image, iRectangl);
			}
			else
			{
				DrawBackGround(iCellView, graphics, ACell.Bounds);
				DrawText(graphics, ACell.Text, iCellView.Font, iCellView.ForeColor, Bounds, iCellView.StringFormat.Model);
			}
		}
	}
}
