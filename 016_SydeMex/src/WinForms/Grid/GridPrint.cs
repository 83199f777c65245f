/*
 * Exports grid cells to images and to print, applying conditional formatting.
 * TCellExportGrid.ChangeCell runs conditional-format change actions on an export cell and copies
 * data-cell colors. TExportToImage computes the colorer's max/min from the exported cells before
 * the base export and resets them afterwards. Its ExportCell places and indents each cell, then
 * either hands the cell's actions to an external DrawCellFormat handler or draws background,
 * action overlays and text itself. TExportToPrintGrid.PrintPage renders one precomposed page per
 * call, drawing image elements after all others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using SydeMex.Common;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.Grid
{
	internal class TCellExportGrid : TCell<TOLAPAnalysis>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// XOR-combines the base hash with the image hash; a cell without an image keeps the
			// base hash unchanged.
			int hashCode = base.GetHashCode( );

			if ( Image != null )
				hashCode ^= Image.GetHashCode( );

			return hashCode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ChangeCell(TCell ACell)
		{
			TExportBase _ExportMain = ExportMain;
			TOLAPAnalysis _Grid = _ExportMain.Grid as TOLAPAnalysis;
			if (_ExportMain.OLAPGrid != null && _Grid != null && _Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
			{
				// Formatting actions are looked up by the cell's (Col, Row) position; a null entry
				// means that position has no actions.
				TOICell _cell = _Grid.InternalGridInner.OIColorer.OICellPool[new Point(ACell.Col, ACell.Row)];
				if (_cell != null)
				{
					foreach (TOIActionEmpty _action in _cell.OIActions)
					{
						if (_action is IOIChangeAble tChange)
						{
							// The change is applied to this export cell, not to ACell.
							tChange.Change(this);
						}
					}
				}
			}

			if (_ExportMain.OLAPGrid != null)
			{
				// An empty back color leaves the current background. An empty fore color is
				// replaced by black, so text always gets a definite color.
				if (ACell.Cell is IDataCell dataCell)
				{
					Color _color = dataCell.BackColor;

					if (!_color.IsEmpty)
					{
						ACell.View.Background = _color;
					}

					_color = dataCell.ForeColor;
					ACell.View.ForeColor = _color;

					if (dataCell.ForeColor.IsEmpty)
					{
						ACell.View.ForeColor = Color.Black;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCellExportGrid(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
			: base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCellExportGrid(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
			: base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect)
		{
		}
	}

	internal class TExportToImage : TExportToImageBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TExportToImage(TCustomOLAPControl AGrid, TOLAPExportBase OE)
			: base(AGrid, OE)
		{
		}

		private IOLAPGrid Grid2 { get { return (IOLAPGrid)base.Grid; } }

		public TInternalGrid InternalGridInner { get { return OLAPToVM_AxisConverter.GetSliceGrid(Grid); } }

		public TConditionalFormat ConditionalFormat { get { return OLAPToVM_AxisConverter.GetConditionalFormat(Grid); } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ExportPrefix()
		{
			if (ConditionalFormat != null && ConditionalFormat.ShowExport)
			{
				InternalGridInner.OIColorer.MaxMinFromExport(Cells2Dim);
			}

			base.ExportPrefix();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ExportSuffix()
		{
			base.ExportSuffix();
			if (ConditionalFormat != null && ConditionalFormat.ShowExport)
			{
				InternalGridInner.OIColorer.MaxMinFroGridReset();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ExportCell(TCell ACell)
		{
			TCellView View = ACell.View;

			if (!ACell.Empty && (View != null))
			{
				// Cells are positioned from the cumulative row and column offset arrays indexed by
				// the cell's row and column.
				ACell.Top = Cells2Dim.RowCumul[ACell.Row];
				ACell.Left = Cells2Dim.ColCumul[ACell.Col];
				Rectangle _bounds = ACell.Bounds;

				ICell cell = ACell.Cell;
				if (cell != null && (cell.CellType == TCellType.ctMember || cell.CellType == TCellType.ctLevel))
				{
					// The indent equals level times OptionsImage.Indent. For example, level 2 with
					// indent 10 shifts X by 20 and narrows the width by 20. A level of zero or
					// less gives no indent.
					int XIndent = 0;
					int _ieIndent = OLAPExport.OptionsImage.Indent;
					int _level = IndentOfCell(cell);

					for (int i = 0; i < _level; ++i)
						XIndent += _ieIndent;

					_bounds.X += XIndent;
					_bounds.Width -= XIndent;
				}

				// The pool is keyed by the cell's start column and row, so a spanning cell uses
				// the actions stored at its origin.
				if (ConditionalFormat != null && ConditionalFormat.ShowExport)
				{
					TOICell _cell = InternalGridInner.OIColorer.OICellPool[new Point(cell.StartColumn, cell.StartRow)];
					List<TOIActionEmpty> _actions = null;
					List<TOIDrawAble> _TList = null;

					if (_cell != null)
					{
						_TList = new List<TOIDrawAble>();
						_actions = _cell.OIActions;

						// When an external handler exists, each action goes to DrawCellFormat
						// along with the DrawBackGround and DrawText delegates. An exception from
						// one action is swallowed so the rest still run. The method then returns,
						// so no default drawing happens.
						if (Grid2.PresentDrawCellFormat)
						{
							foreach (TOIActionEmpty _action in _actions)
							{
								try
								{
									var _args = new TEventDrawCellFormatArgs(
									   ACell,
									   _action,
									   graphics,
									   _bounds,
									   ACell.Text,
									   View.ForeColor,
									   _bounds,
									   View.Font,
									   View.StringFormat.Model,
									   DrawBackGround,
									   DrawText);
									Grid2.DrawCellFormat(_args);
								}
								catch
								{
								}
							}
							return;
						}

						// Change actions alter ACell at once, so the background and text drawn
						// below use the changed view. Draw actions are collected and painted after
						// the background but before the text.
						foreach (TOIActionEmpty _action in _actions)
						{
							if (_action is IOIDrawAble tIDraw)
							{
								_TList.Add(tIDraw.Draw);
							}
							if (_action is IOIChangeAble tIChange)
								tIChange.Change(ACell);
						}

						DrawBackGround(ACell.View, graphics, _bounds);

						if (_TList != null && _TList.Count > 0)
						{
							foreach (TOIDrawAble _draw in _TList)
								_draw(graphics, _bounds);
						}

						DrawText(graphics, ACell.Text, View.Font, View.ForeColor, _bounds, View.StringFormat.Model);
						// Returning here skips the per-data-cell font sizing and the image drawing
						// below.
						return;
					}
				}

				// The background uses the full ACell.Bounds, while the text uses the indented
				// bounds. A cell with an image gets a transparent background.
				if (ACell.Image == null)
					DrawBackGround(View, graphics, ACell.Bounds);
				else
				{
					View.Background = Color.Transparent;
					DrawBackGround(View, graphics, ACell.Bounds);
				}

				IDataCell _dataCell = ACell.Cell as IDataCell;
				Font _font = View.Font;
				if (_dataCell != null)
				{
					// A new Font is created only when GetFontSizeFunc returns a different size; it
					// keeps the family but not the original style.
					float size = Convert.ToSingle((Grid as TOLAPAnalysis).GetFontSizeFunc(_font.Size, _dataCell));
					if (size != _font.Size)
						_font = new Font(_font.FontFamily, size);
				}

				DrawText(graphics, ACell.Text, _font, View.ForeColor, _bounds, View.StringFormat.Model);

				// The image is drawn last, on top of the text.
				DrawImageCentered(graphics, ACell.Image, _bounds);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawImageCentered(System.Drawing.Graphics graphics, Image Image, Rectangle ABounds)
		{
			if(Image == null)
				return;

			// Integer centering: for bounds X=10, Width=100 and an image 40 wide, x = 10 + 60/2 =
			// 40. An image larger than the bounds gets a negative offset and overhangs both sides.
			int x = ABounds.X + (ABounds.Width - Image.Width) / 2;
			int y = ABounds.Y + (ABounds.Height - Image.Height) / 2;

			graphics.DrawImage(Image, x, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override Size MeasureString(TCell ACell, int AWidth)
		{
			Size _result = base.MeasureString(ACell, AWidth);
			// The width is widened by the same indent ExportCell applies, so measured sizes leave
			// room for the shifted text.
			_result.Width += GetIndentFor(ACell, OLAPExport.OptionsImage.Indent);
			return _result;
		}
	}

	internal class TExportToPrintGrid : TExportToPrintBase
	{
		private IOLAPGrid Grid2 { get { return (IOLAPGrid)base.Grid; } }

		public TConditionalFormat ConditionalFormat { get { return OLAPToVM_AxisConverter.GetConditionalFormat(Grid); } }

		public TInternalGrid InternalGridInner { get { return OLAPToVM_AxisConverter.GetSliceGrid(Grid); } }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TExportToPrintGrid(TCustomOLAPControl AGrid, TOLAPExportBase AOLAPExport)
			: base(AGrid, AOLAPExport)
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ExportSuffix()
		{
			base.ExportSuffix();
			// As in the image export, ConditionalFormat is null-checked here.
			if (OLAPGrid != null && ConditionalFormat != null && ConditionalFormat.ShowExport)
			{
				InternalGridInner.OIColorer.MaxMinFroGridReset();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void PrintPage(TPrintDocumentOnly ADoc, PrintPageEventArgs Appea)
		{
			// A magnification of -1 marks that no page has been printed yet. On that first call
			// the page count, page index and magnification are set; a page width of 800 with
			// PDFPageWidth 400 gives 2.
			if (_Magnification == -1f)
			{
				_PageCount = Composition.ItemsCount;
				_PageCurrent = 0;
				_Magnification = 1f * Appea.PageBounds.Width / PDFPageWidth;
				printwidth = Appea.PageBounds.Width;
				printheight = Appea.PageBounds.Height;
			}

			Graphics g = Appea.Graphics;

			pdfPage _ThePage = null;

			// With no composed items the print job is cancelled.
			if (Composition.ItemsCount > 0)
			{
				_ThePage = PDFdoc[ADoc.PrintedPage];
			}
			else
			{
				Appea.Cancel = true;
				return;
			}

			g.FillRectangle(DrawCaches.GetBrush(Options.Background), Appea.PageBounds);

			OnExportPrefixHandler();

			// OrderBy because images must be drawed last
			foreach (object _el in _ThePage.elements.Cast<object>().OrderBy(x => x is imageElement ? 1 : 0).ToList())
			{
				TPDFText _text = _el as TPDFText;

				TCellView _view = null;
				ISettings _set = null;
				rectangleElement _rectangle = _el as rectangleElement;
				Rectangle _bound = Rectangle.Empty;
				Color _color = Color.Transparent;
				string _text2 = string.Empty;
				Font _font = null;

				if (_text != null)
				{
					// Text elements carry their ISettings in Tag, which supplies the color and
					// font; the bounds come from the element itself.
					_set = _text.Tag as ISettings;
					_text2 = _text.content;
					_color = _set.ForeColor;

					StringFormat _format = StringFormat.GenericTypographic;
					_format.Alignment = _set.AlignText;
					_format.LineAlignment = _set.AlignLine;
					_format.Trimming = StringTrimming.None;
					_format.FormatFlags |= StringFormatFlags.NoFontFallback;
					_bound = TE2GDI(_text);
					_font = TE2GDI(_set);

				}

				if (_rectangle != null)
				{
					TCell _cell = _rectangle.Tag as TCell;

					// A rectangle without a TCell tag skips the rest of the loop body for that
					// element.
					if (_cell == null)
						continue;

					_view = _cell.View;

					Rectangle _bound2 = RE2GDI(_rectangle);
					if (_view != null)
					{
						if (Grid2 != null && ConditionalFormat != null && ConditionalFormat.ShowExport && _cell.Cell != null)
						{
							List<TOIActionEmpty> _actions = null;
							List<TOIDrawAble> _TList = null;

							TOICell _cell2 = InternalGridInner.OIColorer.OICellPool[new Point(_cell.Cell.StartColumn, _cell.Cell.StartRow)];
							bool _presentExternalDraw = Grid2.PresentDrawCellFormat;

							if (_cell2 != null)
							{
								_TList = new List<TOIDrawAble>();
								_actions = _cell2.OIActions;
								if (_presentExternalDraw)
								{
									// Before the handler is called, the view is reset to the
									// standard view for the cell from Options. Unless the element
									// is also a text element, the handler gets an empty string, a
									// transparent color and a null font.
									_cell.View = TCell.GetStandard( _cell.Cell, Options );

									foreach (TOIActionEmpty _action in _actions)
									{
										try
										{
											var _args = new TEventDrawCellFormatArgs(
											   _cell,
											   _action,
											   g,
											   _bound2,
											   _text2,
											   _color,
											   _bound,
											   _font,
											   null,
											   DrawBackGround,
											   DrawText);
											Grid2.DrawCellFormat(_args);
										}
										catch
										{
										}
									}
									// The default drawing and the text/image step are skipped for
									// this element.
									continue;
								}

								foreach (TOIActionEmpty _action in _actions)
								{
									if (_action is IOIDrawAble tIDraw)
									{
										_TList.Add(tIDraw.Draw);
									}
									if (_action is IOIChangeAble tIChange)
										tIChange.Change(_cell);
								}
							}

							// With a handler present but no pool entry, nothing is drawn for this
							// rectangle.
							if (_presentExternalDraw) continue;

							DrawBackGround(_view, g, _bound2);

							if (_TList != null && _TList.Count > 0)
							{
								foreach (TOIDrawAble _draw in _TList)
									_draw(g, _bound2);
							}
						}
						else
						{
							DrawBackGround(_view, g, _bound2);
						}
					}

				}

				imageElement _image = _el as imageElement;

				// Text is drawn when the element is not an image or when PrintImage returns false.
				if (_image == null || !PrintImage(_image, g))
				{
					if (_text != null)
						DrawText(g, _text2, _font, _color, _bound, null);
				}
			}

			// The page event fires after all elements are drawn; the page counter then advances.
			OnPrintPageEvent(ADoc, Appea);
			_PageCurrent++;
		}
	}
}
