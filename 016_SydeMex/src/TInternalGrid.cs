/*
 * Computes scroll limits, moves the selected cell and spreads selection changes, drives the
 * conditional-formatting colorer, and sizes columns for the internal grid control.
 * SetSelectionCell calls SetSelectionCellCore, which moves the selection points and passes the old
 * and new rectangles to ApplySelectionChange. ApplySelectionChange rebuilds the cell-set table,
 * updates the colorer through UpdateColorer and notifies ParentOLAP. Column sizing runs
 * CalcOptimalColumnWidth, which searches widths scored by EvaluateColumnWidth, then
 * FitColumnWidth, which widens until spans fit and measures data cells through CalcDataColumn and
 * CalcPaintRectDataCell. Row heights and the per-column minimums in fwGEBwTpXtE and kPnEBHVAMtP
 * are raised here through Math.Max.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using SydeMex.Common;


namespace SydeMex
{
namespace WinForms
{
namespace Grid
{
	internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
	{
		internal event PropertyChangedEventHandler PropertyNameChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void OnPropertyNameChanged(string aPropertyName)
		{
			// The null-conditional call makes raising with no subscribers a no-op.
			this.PropertyNameChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(aPropertyName));
		}

		internal TgScrollCalculatedSize ScrollCalcSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FScrollCalcSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FScrollCalcSize = value;
			}
		}

		/// <summary>
		/// Returns the highest first scrollable column (X) and row (Y). For each axis it subtracts
		/// the visible client size from the total cell-set size and adds back the fixed boundary.
		/// It then asks the cumulative size array for the nearest index to that offset. For
		/// example, with WidthAllCellSet 800, Width 500, no bar width and FixedBoundary 100, the
		/// column is the one nearest offset 400.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point CalcScrollMaximums()
		{
			int rtn = 0;

			int ScBHHeight = 0;
			if (ScrollBarV.Visible)
			{
				ScBHHeight = ScrollBarH.Height;
			}
			else
			{
				ScBHHeight = 0;
			}

			int ScBVWidth = 0;
			if (ScrollBarH.Visible)
			{
				ScBVWidth = ScrollBarV.Width;
			}
			else
			{
				ScBVWidth = 0;
			}

			Point Rtn = new Point(0, 0);
			if (Width - ScBVWidth < WidthAllCellSet)
			{
				// The offset is floored at 0, so FindNearest never receives a negative position.
				WidthCumularr.FindNearest(out rtn, Math.Max(WidthAllCellSet - Width
					- ScBVWidth + RmAEBacvhfw.Horz.FixedBoundary, 0));
			}
			else
			{
				// Everything fits on this axis, so the limit is simply the first non-fixed index.
				rtn = RmAEBacvhfw.Horz.FixedCount;
			}
			// Guards against a negative index coming back from FindNearest.
			rtn = Math.Max(rtn, 0);
			Rtn.X = rtn;

			rtn = 0;
			if (Height - ScBHHeight < HeightAllCellSet)
			{
				HeightCumularr.FindNearest(out rtn, Math.Max(HeightAllCellSet - Height
					- ScBHHeight + RmAEBacvhfw.Vert.FixedBoundary, 0));
			}
			else
			{
				rtn = RmAEBacvhfw.Vert.FixedCount;
			}
			rtn = Math.Max(rtn, 0);
			Rtn.Y = rtn;

			return Rtn;
		}

		/// <summary>
		/// Passes showSize as true to the core routine.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSelectionCell(int col, int row, bool resetAnchor)
		{
			SetSelectionCellCore(col, row, resetAnchor, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetSelectionCellCore(int col, int row, bool resetAnchor, bool showSize)
		{
			// Coordinates outside the grid are ignored. Nothing is moved, repainted or reported.
			if (!TCommon.InLine(col, 0, ColCount - 1) || !TCommon.InLine(row, 0, RowCount - 1))
			{
				return;
			}

			// The old rectangle is captured before the points change, so it can be repainted and
			// reported as the previous selection.
			Rectangle SelectionInternalOld = SelectionInternal;

			// Both points start at the requested cell. YjuEBY7iGBF is clamped to DataRectColRow.
			// tXaEBQWk2PK is clamped to whichever of the three regions, after TCommon.RectAdd
			// adjusts them, contains eo5EBdv0Ho1.
			YjuEBY7iGBF = new Point(col, row);
			tXaEBQWk2PK = new Point(col, row);
			TCommon.RestrictPoint(ref YjuEBY7iGBF, DataRectColRow);
			if (TCommon.PointInRectReal(eo5EBdv0Ho1, TCommon.RectAdd(pHyE9HGBcLq(), 0, 0, -1, -1)))
			{
				TCommon.RestrictPoint(ref tXaEBQWk2PK, pHyE9HGBcLq());
			}
			if (TCommon.PointInRectReal(eo5EBdv0Ho1, TCommon.RectAdd(JBQE92h3qYn(), 0, 0, -1, 0)))
			{
				TCommon.RestrictPoint(ref tXaEBQWk2PK, JBQE92h3qYn());
			}
			if (TCommon.PointInRectReal(eo5EBdv0Ho1, TCommon.RectAdd(mYgE9Vicm3I(), 0, 0, 0, -1)))
			{
				TCommon.RestrictPoint(ref tXaEBQWk2PK, mYgE9Vicm3I());
			}

			// A column in the fixed area is moved to the first non-fixed one. For example, with
			// FixedCount 2, col 0 becomes 2. This overrides the X set above.
			if (col < GridDrawInfo.Horz.FixedCount)
			{
				YjuEBY7iGBF.X = GridDrawInfo.Horz.FixedCount;
			}
			else
			{
				YjuEBY7iGBF.X = col;
			}

			if (row < GridDrawInfo.Vert.FixedCount)
			{
				YjuEBY7iGBF.Y = GridDrawInfo.Vert.FixedCount;
			}
			else
			{
				YjuEBY7iGBF.Y = row;
			}
			// When resetAnchor is set, OeCEBoTTFrI takes the new cell. eo5EBdv0Ho1 takes
			// tXaEBQWk2PK if that point lies outside DataRectColRow, otherwise YjuEBY7iGBF.
			if (resetAnchor)
			{
				OeCEBoTTFrI.X = Math.Max(YjuEBY7iGBF.X, GridDrawInfo.Horz.FixedCount);
				OeCEBoTTFrI.Y = Math.Max(YjuEBY7iGBF.Y, GridDrawInfo.Vert.FixedCount);
				if (!TCommon.PointInRect(tXaEBQWk2PK.X, tXaEBQWk2PK.Y, DataRectColRow))
				{
					eo5EBdv0Ho1 = tXaEBQWk2PK;
				}
				else
				{
					eo5EBdv0Ho1 = YjuEBY7iGBF;
				}
			}
			// The old rectangle goes to lkcEMYVredW first, then the new one, and both go to
			// ApplySelectionChange.
			lkcEMYVredW(SelectionInternalOld);
			lkcEMYVredW(SelectionInternal);
			ApplySelectionChange(SelectionInternalOld, SelectionInternal);
		}

		/// <summary>
		/// Selection rectangles here hold width and height one less than the cell count. Adding
		/// Size(1, 1) turns them into counts, so a single cell at (3,4) with size 0×0 becomes
		/// 3,4,1×1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplySelectionChange(Rectangle oldSelection, Rectangle newSelection)
		{
			Rectangle tmpRect = new Rectangle(0, 0, ColCount - 1, RowCount - 1);
			// If the selection reaches past the grid, the method returns at once. The colorer is
			// not reset and no event fires.
			if (!tmpRect.Contains(SelectionInternal))
			{
				return;
			}

			_SelectionInternal = SelectionInternal;
			_SelectionInternal.Size += new Size(1, 1);
			// The colorer is reset on every valid call, even when the selection did not change.
			this.OIColorer.Reset();

			// The rebuild, colorer update and notifications happen only on a real change. They run
			// in this order: table, colorer, SelectionChanged, then RefreshSelectedAnalysis.
			if (oldSelection != newSelection)
			{
				newSelection.Size = newSelection.Size + new Size(1, 1);
				oldSelection.Size = oldSelection.Size + new Size(1, 1);

				aEIEBmVJpyJ().RebuildCellsetTable(newSelection);
				UpdateColorer(newSelection);

				TEventSelectionChangedArgs args = new TEventSelectionChangedArgs(oldSelection, newSelection);
				this.ParentOLAP.SelectionChanged(args);
				this.ParentOLAP.RefreshSelectedAnalysis();
			}
		}

		internal TOIColorer OIColorer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return zgyEz4aVHiK;
			}
		}

		/// <summary>
		/// Hides the colorer first, so every early return leaves it hidden. Depending on the
		/// selection mode, it either loads the area into the cell pool or shows the colorer next to
		/// the selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateColorer(Rectangle area)
		{
			this.OIColorer.Hide();
			if (!VisualSettings.ConditionalFormatEnabled)
			{
				return;
			}


			// Nothing is shown or loaded while the grid is in the updating state.
			if (GridState == TrsGridState.gsUpdating)
			{
				return;
			}

			TConditionalSelectionMode mode = this.OIColorer.ColorerOptions.SelectionMode;
			MouseButtons mouseButton = Control.MouseButtons;
			TOICellsPool pool = this.OIColorer.OICellPool;

			// If the mouse button pressed now matches the configured mode, or the mode is
			// programmatic, the area is loaded into the pool instead of showing the popup.
			bool test1 = (mode == TConditionalSelectionMode.RightButton) && (mouseButton == MouseButtons.Right);
			bool test2 = (mode == TConditionalSelectionMode.LeftButton) && (mouseButton == MouseButtons.Left);
			bool test3 = (mode == TConditionalSelectionMode.Programmatically);

			if (test1 || test2 || test3)
			{
				// A single cell or an empty area (width and height at most 1) is not loaded.
				if (area.Width <= 1 && area.Height <= 1)
				{
					return;
				}
				pool.LoadSelection(area, this.CellSet);
				return;
			}

			if(this.UBYEBUwuFic() == null) return;

			if (area.Width <= 1 && area.Height <= 1)
			{
				return;
			}

			// The data region starts at CellFirstPoint, spans ColCount columns and one less than
			// RowCount rows. Only the part of Selection inside it is used.
			Rectangle tRect = new Rectangle(this.UBYEBUwuFic().CellFirstPoint,
				new Size(
					this.UBYEBUwuFic().ColCount,
					this.UBYEBUwuFic().RowCount - 1)
			);

			Rectangle newSel = Rectangle.Intersect(this.Selection, tRect);

			if (newSel != Rectangle.Empty)
			{
				TCustomSpan cs = this.CellByColRow(newSel.Right - 1, newSel.Bottom - 1);
				if (cs != null)
				{
					if (area.Width > 1 || area.Height > 1)
					{
						// The colorer goes 3 px beyond the bottom-right corner of the last
						// intersected cell. For example, a cell rectangle ending at (240,120) puts
						// it at (243,123).
						Point p = new Point(cs.Rect.Right + 3, cs.Rect.Bottom + 3);
						this.OIColorer.Location = p;
						this.OIColorer.Show();
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnColorerActionMake(object sender, TEventOIActionMakeArgs e)
		{
			// IM2EMwNUh4d runs first. Then only the screen rectangle that deJEMkrgHfS maps from
			// e.Rect is repainted.
			IM2EMwNUh4d();

			Rectangle r1 = deJEMkrgHfS(e.Rect);
			Invalidate(r1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnColorerInvalidate(object sender, EventArgs e)
		{
			// Any colorer-requested invalidation repaints the whole control.
			Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnColorerCellRemoved(object sender, TEventOICellArgs e)
		{
			// The span is detached only when the cell has no actions left. It is found through the
			// stored SpanData link or, failing that, by looking up the cell's location. The link
			// is cleared on both sides and SetDrawDataIntoHash is called.
			if (e.OICell.OIActions.Count == 0)
			{
				if (e.OICell.SpanData != null)
				{
					e.OICell.SpanData.SetDrawDataIntoHash(this);
					e.OICell.SpanData.OICell = null;
					e.OICell.SpanData = null;
				}
				else
				{
					Point p = e.OICell.Location;
					TCustomSpan cs = this.CellByColRow(p.X, p.Y);
					TSpanData sd = cs as TSpanData;
					if (sd != null)
					{
						sd.OICell = null;
						sd.SetDrawDataIntoHash(this);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnColorerCellAdded(object sender, TEventOICellArgs e)
		{
			// Links the span at the cell's location and the colorer cell to each other. SpanData
			// becomes null when no TSpanData is there.
			Point p = e.OICell.Location;
			TSpanData sd = this.CellByColRow(p.X, p.Y) as TSpanData;
			e.OICell.SpanData = sd;
			if (sd != null)
			{
				// On the first action only, the span's changeable draw data is replaced with what
				// DrawDataPool.DataSimilarCopy returns. Later actions keep that object.
				if (e.OICell.OIActions.Count == 1)
				{
					TDrawDataChangeAbleCell ddch = sd.DrawDataChangeble();

					ddch = this.DrawDataPool.DataSimilarCopy(ddch);

					sd.DrawData.DrawDataChangeble = ddch;
				}
				sd.OICell = e.OICell;
			}
		}

		/// <summary>
		/// Returns Size.Empty unless the grid is in dock mode, so every width measured through it
		/// is zero otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Size MeasureText(string text, Font font, int maxWidth)
		{
			if (!this.ParentOLAP.IsDockGridMode)
			{
				return Size.Empty;
			}
			// The Graphics object is created lazily on the first measurement and then reused from
			// LpKEzy6C7bC.
			if (LpKEzy6C7bC == null)
			{
				LpKEzy6C7bC = this.CreateGraphics();
			}
			StringFormat stringFormat = VisualSettings.SFTypeGraphic;
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			stringFormat.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces;

			SizeF result = LpKEzy6C7bC.MeasureString(text, font, maxWidth, stringFormat);
			// Rounds each side up. For example, 10.2×13.6 becomes 11×14.
			return Size.Ceiling(result);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int MeasureTextWidth(string text, Font font)
		{
			// int.MaxValue as the layout width keeps the text on one line.
			return this.MeasureText(text, font, int.MaxValue).Width;
		}

		/// <summary>
		/// Returns the width of the widest space-separated word. Runs of spaces produce no empty
		/// words, so "Net  sales" measures "Net" and "sales". Null text gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int MaxWordWidth(TCustomSpan span)
		{
			int rtn = 0;
			string spanText = span.Text;
			if (spanText != null)
			{
				IDrawData dd = span.DrawData;
				string[] sset = new string[] { " " };
				string[] strArray1 = spanText.Split(sset, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < strArray1.Length; i++)
				{
					rtn = Math.Max(rtn, this.MeasureTextWidth(strArray1[i], dd.Font));
				}
			}
			else
			{
				return 0;
			}
			return rtn;
		}

		/// <summary>
		/// Sums RowHeights over the span's rows. For example, Row 3 with RowSpan 2 adds rows 3 and
		/// 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int SpanHeight(TSpanMember span)
		{
			int rtn = 0;
			for (int i = span.Row; i < span.Row + span.RowSpan; i++)
			{
				rtn += RowHeights[i];
			}

			return rtn;
		}

		/// <summary>
		/// Scores one candidate width. A higher jyAX30ky3mT is better, and CalcOptimalColumnWidth
		/// moves its upper bound down when a probe scores at least as well. The score adds 3 × the
		/// share of spans whose wrapped height equals their one-line height. It subtracts 2 × the
		/// averaged wrap ratio of short spans, subtracts the summed ratio of wrapped fixed-corner
		/// spans, and subtracts half the width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private pN2Y20ZhisY6dZs5eDg EvaluateColumnWidth(int width, int maxWidth, TSpansMemberList list)
		{
			double targetRatio = 2.0;
			pN2Y20ZhisY6dZs5eDg result = default(pN2Y20ZhisY6dZs5eDg);
			int index = 0;
			int spare = 0;
			int divisor = 0;
			double penalty = 0.0;
			TSpanMember CS = null;
			spare = maxWidth - width - 1;
			divisor = 0;
			int count = list.Count;
			// The column's ColWidths entry is written so the spans are measured at this width. It
			// stays at the last width evaluated.
			ColWidths[list.Column] = width;
			double ratioDeviation = 0.0;
			double totalHeight = 0.0;
			double restWidth = 0.0;
			index = 0;
			while (index < count)
			{
				CS = list[index];
				SydeMex.Common.IDrawData drawData = CS.DrawData;
				// Runs after ColWidths is written and before StringLimit is read, so the heights
				// compared below belong to this width.
				CS.RefreshStringLimited();
				if (CS.RowSpan <= 1)
				{
					if (CS.RowSpan > 1)
					{
						if (drawData.StringLimit.Height != 0)
						{
							result.zb3X3eMEAsQ += ((float)drawData.StringLimit.Width / (float)drawData.StringLimit.Height) * 1f;
						}
					}
					if (drawData.StringLimit.Height == drawData.StringOnce.Height)
					{
						result.QZHX372nuSD += (1f / (float)count) * 1f;
					}
					if (drawData.StringOnce.Height < drawData.StringLimit.Height)
					{
						// Only wrapped spans shorter than 1.5 times their wrapped height add their
						// height ratio. A higher ratio counts as a penalty.
						if (CS.Height < 1.5 * drawData.StringLimit.Height)
						{
							result.kQZX3xARRpl += ((float)drawData.StringLimit.Height / (float)drawData.StringOnce.Height) * 1f;
						}
						if (CS.Row < this.FixedRows && CS.Col < this.FixedCols && count > FixedRows)
						{
							result.GW0X3Kb2ASR += ((float)drawData.StringLimit.Height / (float)drawData.StringOnce.Height) * 1f;
						}
					}
					totalHeight += (double)CS.Height;
					restWidth = maxWidth - width - 1;
				}
				index++;
			}
			// Keeps the spare/divisor division from dividing by zero.
			if (divisor == 0)
			{
				divisor = 1;
			}
			result.LApX3JdqqPx = width;
			result.IxXX334VhYg = spare / divisor;
			ratioDeviation += Math.Abs(targetRatio - (restWidth / (totalHeight * 1.0)));
			// count is non-zero here because CalcOptimalColumnWidth returns early on an empty
			// list.
			result.zb3X3eMEAsQ /= count;
			result.kQZX3xARRpl /= count;
			result.jyAX30ky3mT = 0.0;
			result.zb3X3eMEAsQ = result.zb3X3eMEAsQ * 1.0;
			result.kQZX3xARRpl = result.kQZX3xARRpl * -2.0;
			result.GW0X3Kb2ASR = result.GW0X3Kb2ASR * -1.0;
			result.QZHX372nuSD = result.QZHX372nuSD * 3.0;
			result.jyAX30ky3mT += result.zb3X3eMEAsQ;
			result.jyAX30ky3mT += result.kQZX3xARRpl;
			result.jyAX30ky3mT += result.GW0X3Kb2ASR;
			result.jyAX30ky3mT += result.QZHX372nuSD;
			// The width costs 0.5 per pixel. For example, width 120 subtracts 60, which favours
			// the narrowest width that keeps text on single lines.
			result.jyAX30ky3mT += (double)((-5f * (float)width) / 10f);
			result.jyAX30ky3mT += 1.0 * penalty;
			return result;
		}

		/// <summary>
		/// Finds a column width between a lower bound and an upper bound. The lower bound is the
		/// widest word, the span minimum size and y44EzomGn8U. The upper bound is the widest
		/// one-line text plus 14. The result is adjusted by FitColumnWidth and stored in
		/// list.OptimW.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalcOptimalColumnWidth(TSpansMemberList list, int column, int reserved)
		{
			int tmaxwc = 256;
			double dMul = 0.8;

			// вычисляем ширину колонки
			int index;
			int low;
			int high;
			int width;
			TSpanMember tSpan;
			int minWidth;
			int minAllowed;
			int count = list.Count;
			if (count == 0)
			{
				return;
			}

			// вычисляем оптимальное значение ширины колонки

			int tFilterW;
			pN2Y20ZhisY6dZs5eDg widthOpt, probe = default(pN2Y20ZhisY6dZs5eDg);

			// Both bounds start at DefaultColumnWidth, so neither falls below it.
			int AllColRow = VisualSettings.DefaultColumnWidth;
			int tmpCol = AllColRow;

			IDrawData tDraw;
			Size tSize;
			int wordWidth = 0;
			index = 0;
			while (index < count)
			{
				tSpan = list[index];
				wordWidth = MaxWordWidth(tSpan);

				tDraw = tSpan.DrawData;

				bool AllOut = false;
				// asNone skips CalcSpanMinSize for every span. asAllCellsExceptColumnHeader skips
				// level caption cells and column-area member or total spans. Other modes recompute
				// every span.
				switch (VisualSettings.AutoSizeCellsMode)
				{
					case TAutoSizeCellsMode.asNone:
						AllOut = true;
						break;
					case TAutoSizeCellsMode.asAllCellsExceptColumnHeader:
						if (tSpan.Cell.CellType == TCellType.ctLevel && tSpan.SpanType == TSpanType.rsCaption)
						{
							if (tSpan.Cell is T_LevelCell)
							{
								AllOut = true;
							}
						}
						else if (tSpan.Cell.CellType == TCellType.ctMember)
						{
							if (tSpan.SpanType == TSpanType.rsMember || tSpan.SpanType == TSpanType.rsTotal)
							{
								if (tSpan.Cell is T_MemberCell)
								{
									AllOut = ((T_MemberCell)tSpan.Cell).Area == TLayoutArea.laColumn;
								}
							}
						}
						break;
				}

				if (!AllOut)
				{
					CalcSpanMinSize(tSpan, true);
				}

				tSize = tSpan.MinSizeUniversal(new Size(wordWidth, tDraw.StringOnce.Height));

				// The extra room is the horizontal constraints plus the filter width, minus
				// minAvalW.
				int extra = tDraw.Constraints.Horizontal;

				tFilterW = VisualSettings.FilteredWidth(tSpan);
				extra += tFilterW;
				extra -= tSpan.minAvalW;

				int indentBefore = 0;
				TSpanMember tMember = tSpan as TSpanMember;
				if (tMember != null && tMember.Indents > 0)
				{
					// Any indent reserves at least 9 px. For example, 2 indents at 12 px give 24,
					// and 2 at 3 px give 9.
					indentBefore += Math.Max(tMember.Indents * VisualSettings.DefaultIndent, 9);
				}

				TCommon.MaximazeThis(ref AllColRow, tDraw.StringOnce.Width + extra + indentBefore);
				TCommon.MaximazeThis(ref tmpCol, wordWidth + extra + indentBefore);
				TCommon.MaximazeThis(ref tmpCol, tSize.Width + indentBefore);

				index++;
			}
			int upperWidth = AllColRow;
			minWidth = tmpCol;
			minAllowed = Math.Max((int)y44EzomGn8U, minWidth);
			upperWidth += 14;
			minWidth = Math.Max(minWidth, (int)y44EzomGn8U);
			// Lists of up to 256 spans are searched. Larger ones take 0.8 × the capped upper
			// bound, restricted through RestrictInteger to minAllowed and that cap, plus 2.
			if (count <= tmaxwc)
			{
				low = minWidth;
				high = Math.Min(upperWidth, __MaxColWidth);
				probe.LApX3JdqqPx = (high + low) / 2;
				widthOpt = EvaluateColumnWidth(high, upperWidth, list);
				// The search halves [low, high] until the range is 4 px or less. If low already
				// reaches high, the loop does not run. For example, with low 200 and high 150 the
				// width is Max(150, minAllowed) + 2.
				while (low < high - 4)
				{
					width = (high + low) / 2;
					probe = EvaluateColumnWidth(width, upperWidth, list);
					// A midpoint that scores at least as well becomes the new upper bound and is
					// re-evaluated as the current best. Otherwise the lower bound rises.
					if (widthOpt.jyAX30ky3mT <= probe.jyAX30ky3mT)
					{
						high = width;
						widthOpt = EvaluateColumnWidth(high, upperWidth, list);
					}
					else
					{
						low = width;
					}
				}
				width = Math.Max(high, minAllowed) + 2;
			}
			else
			{
				width = Convert.ToInt32(dMul * (double)Math.Min(upperWidth, __MaxColWidth));
				TCommon.RestrictInteger(ref width, minAllowed, Math.Min(upperWidth, __MaxColWidth));
				width += 2;
			}
			FitColumnWidth(list, column, ref width);
			list.OptimW = width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FitColumnWidth(TSpansMemberList list, int column, ref int width)
		{
			int index = 0;
			TSpanMember CS = null;
			for (; index < list.Count; index++)
			{
				CS = list[index];
				Padding padding = CS.DBU.Constraints;
				if (!CS.CalcedSizesText)
				{
					// Spans whose text sizes are not yet calculated get them from UvXE8nMXXky
					// before DrawData and MinSize are read.
					UvXE8nMXXky(CS);
				}
				SydeMex.Common.IDrawData drawData = CS.DrawData;
				Size minSize = CS.MinSize;
				if (CS.RowSpan == 1)
				{
					RowHeights[CS.Row] = Math.Max(RowHeights[CS.Row], minSize.Height);
				}
				if (drawData.StringOnce.Height + padding.Vertical > CS.Height && drawData.StringOnce.Width + padding.Horizontal > width)
				{
					if (width < __MaxColWidth && CS.Height != 0)
					{
						// Widens by one pixel and restarts the scan from the first span (the loop
						// increment turns -1 into 0). This repeats until every span's one-line
						// text plus vertical padding fits its height or its one line plus
						// horizontal padding fits the width, or the width reaches
						// __MaxColWidth. Spans of zero height never force widening.
						width++;
						index = -1;
					}
				}
			}
			CalcDataColumn(list, column);
			if (AutoWidthsMode)
			{
				cRwE8WnjoK8();
			}
			else
			{
				UywE8TKGMJU();

			}
			width = Math.Max(width, list.minWidthColumn);
		}

		/// <summary>
		/// Builds a sample formatted value for column ACol from the member cell in the last fixed
		/// row. It returns null if that cell is not a member cell, has no level or is a pager. With
		/// a measure in the address, that measure is formatted. Otherwise the longest formatted
		/// value among visible measures wins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetFormattedValue(TCustomOLAPControl  G, int ACol)
		{
			// In query-result mode a fixed string is returned without asking the engine.
			if (ParentOLAP.Mode == OLAPGridMode.gmQueryResult) return "000000000";
			IMemberCell cMemberCell;
			TCellFormattingProperties prp;
			TCellFormattingProperties props = new TCellFormattingProperties();

			cMemberCell = G.CellSet.Cells(ACol, G.CellSet.FixedRows - 1) as IMemberCell;
			if (cMemberCell == null) return null;
			if (cMemberCell.Level == null || cMemberCell.IsPager) return null;
			ICubeAddress address1 = cMemberCell.Address;
			if (G.IsOLAPAnalysis() && address1 == null) return string.Empty;

			if (address1.Measure != null)
			{
				object s1;
				G.Engine.GetCellValue(address1, out s1, out props);
				if (props == null)
				{
					props = new TCellFormattingProperties();
					// When the engine returns no formatting properties, the raw value is formatted
					// with the measure's default format.
					props.FormattedValue = address1.Measure.FormatValue(s1,address1.Measure.DefaultFormat);
				}
			}
			else
			{
				for (int i = 0; i < G.Measures.Count; i++)
				{
					if (G.Measures[i].Visible)
					{
						address1.Measure = G.Measures[i];
						object s1;
						G.Engine.GetCellValue(address1, out s1, out prp);
						if (prp == null)
						{
							prp = new TCellFormattingProperties();
							prp.FormattedValue = address1.Measure.FormatValue(s1,address1.Measure.DefaultFormat);
						}
						// Only a strictly longer string replaces the current one, so on a tie the
						// earlier measure is kept.
						if (prp.FormattedValue != null && (props.FormattedValue == null || prp.FormattedValue.Length > props.FormattedValue.Length)) props = prp;
					}
				}
			}

			if (props.FormattedValue != null) return props.FormattedValue;
			return String.Empty;
		}

		/// <summary>
		/// Sizes one data cell at the current column width and row height and raises
		/// MinColWidthAll, its row height and fwGEBwTpXtE for the column. It returns the span only
		/// if it created one, and the caller then owns and disposes it. Cached spans give null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TSpanData CalcPaintRectDataCell(IDataCell DCell, TSpanType AST, string ATextMaxLength, int ACol, int ARow, ref int MinColWidthAll)
		{
			Point p = new Point(ACol, ARow);
			TSpanData tmpSpandata = null;
			ICell tCell = DCell;
			// The weak-reference cache in qBFEzQ6JGbR is consulted only when no cell is passed in.
			// A passed cell always gets a new span.
			if (tCell == null)
			{
				if (BmwE8zqgnVa(p))
				{
					WeakReference wref = (WeakReference)qBFEzQ6JGbR[p];
					tmpSpandata = (TSpanData)wref.Target;
				}

				// A reference whose target was collected yields null. The cell is then read from
				// the cell set.
				tCell = tmpSpandata?.Cell;
				if (tCell == null)
				{
					tCell = aEIEBmVJpyJ().Cells(ACol, ARow);
				}
			}
			string datatext = null;
			if (tmpSpandata != null)
			{
				datatext = tmpSpandata.Text;
			}

			TSpanData MO1 = null;
			if (tmpSpandata == null)
			{
				tmpSpandata = new TSpanData((IDataCell)tCell, this.SettingsBySpanType(AST), AST, this);
				MO1 = tmpSpandata;
			}

			tmpSpandata.Rect = new Rectangle(tmpSpandata.Left, tmpSpandata.Top,
				ColWidths[ACol], RowHeights[ARow]);

			// Clearing the flag forces UvXE8nMXXky to recompute sizes at the rectangle just
			// assigned.
			tmpSpandata.CalcedSizesText = false;
			UvXE8nMXXky(tmpSpandata);
			Size tSize = tmpSpandata.MinSize;
			MinColWidthAll = Math.Max(MinColWidthAll, tSize.Width);
			RowHeights[tmpSpandata.Row] = Math.Max(RowHeights[tmpSpandata.Row], tSize.Height);
			fwGEBwTpXtE[ACol] = Math.Max(fwGEBwTpXtE[ACol], tSize.Width);

			return MO1;
		}

		/// <summary>
		/// Measures every visible data row of a non-fixed, visible column. It then raises the
		/// list's data and column minimum widths. Hidden columns return before the list is touched.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalcDataColumn(TSpansMemberList list, int column)
		{
			// рассчитывает записи ячеек
			ICell dCell = null;
			TSpanData tmpSpanData = null;
			string tmpStrData;
			int i;
			int minColWidth = VisualSettings.DefaultColumnWidth;

			if (!CellSet.IsColumnVisible(column))
			{
				return;
			}

			minColWidth = 0;
			if (column >= FixedCols)
			{
				// The sample text is computed once per column and shared by all its rows.
				tmpStrData = GetFormattedValue(ParentOLAP, column);
				for (i = FixedRows; i < GridDrawInfo.Vert.Count; i++)
				{
					Point p = new Point(column, i);
					if (CellSet.IsRowVisible(i))
					{
						if (BmwE8zqgnVa(p))
						{
							WeakReference wref = (WeakReference)qBFEzQ6JGbR[p];
							if (wref.Target != null)
							{
								tmpSpanData = (TSpanData)wref.Target;
							}
						}
						dCell = tmpSpanData?.Cell;
						if (dCell == null)
						{
							dCell = CellSet.Cells(column, i);
						}
						TSpanData MO1 = null;
						if (((IDataCell)dCell).IsTotal)
						{
							MO1 = CalcPaintRectDataCell((IDataCell)dCell,
								TSpanType.rsDataTotal, tmpStrData, column, i, ref minColWidth);
						}
						else
						{
							MO1 = CalcPaintRectDataCell((IDataCell)dCell,
								TSpanType.rsData, tmpStrData, column, i, ref minColWidth);

						}
						// Spans created just for measurement are disposed here. Cached spans are
						// left alone.
						if (MO1 != null)
						{
							MO1.Dispose();
						}
						dCell = null;
					}


				}
			}

			// Both minimums are raised, never lowered. A fixed column contributes 0.
			list.MinColWidthData = Math.Max(list.MinColWidthData, minColWidth);
			list.minWidthColumn = Math.Max(list.minWidthColumn, minColWidth);
		}

		/// <summary>
		/// Rebuilds dTCEzK4dnpp from xHYEB1b1h37. It copies RowHeights.Count entries, so
		/// xHYEB1b1h37 must be at least that long.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyRowHeights()
		{
			dTCEzK4dnpp.Clear();
			for (int i = 0; i < RowHeights.Count; i++)
			{
				dTCEzK4dnpp.Add(xHYEB1b1h37[i]);
			}
		}

		/// <summary>
		/// A null span is ignored. Otherwise MaxTop and MaxLeft are reset, the limited string is
		/// refreshed, and the span's column minimum width is raised to its MinSize width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RefreshSpanMinWidth(TCustomSpan span, int index)
		{
			if (span == null)
			{
				return;
			}
			span.MaxTop = 0;
			span.MaxLeft = 0;

			span.RefreshStringLimited();
			if (KIqEBX3wmvE() == null)
			{
				return;
			}
			KIqEBX3wmvE()[span.Col].minWidthColumn = Math.Max(KIqEBX3wmvE()[span.Col].minWidthColumn, span.MinSize.Width);
		}

		/// <summary>
		/// A column beyond the span lists is ignored. Spans skipped by the same AutoSizeCellsMode
		/// rule as in CalcOptimalColumnWidth keep their previous sizes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalcColumnSpans(int column)
		{
			if (column < KIqEBX3wmvE().Count)
			{
				TCustomSpan tt;
				int index = 0;
				for (; index < KIqEBX3wmvE()[column].Count; index++)
				{
					tt = KIqEBX3wmvE()[column][index];
					bool AllOut = false;
					switch (VisualSettings.AutoSizeCellsMode)
					{
						case TAutoSizeCellsMode.asNone:
							AllOut = true;
							break;
						case TAutoSizeCellsMode.asAllCellsExceptColumnHeader:
							if (tt.Cell.CellType == TCellType.ctLevel && tt.SpanType == TSpanType.rsCaption)
							{
								if (tt.Cell is T_LevelCell)
								{
									AllOut = true;
								}
							}
							else if (tt.Cell.CellType == TCellType.ctMember)
							{
								if (tt.SpanType == TSpanType.rsMember || tt.SpanType == TSpanType.rsTotal)
								{
									if (tt.Cell is T_MemberCell)
									{
										AllOut = ((T_MemberCell)tt.Cell).Area == TLayoutArea.laColumn;
									}
								}
							}
							break;
					}
					if (!AllOut) CalcSpanMinSize(tt, true);
				}
			}
		}

		/// <summary>
		/// Sets the right margin for filter and hierarchy-close buttons; a span with neither keeps
		/// its old margin. It optionally refreshes the one-line text. Then it raises kPnEBHVAMtP
		/// for the row of a single-row span and fwGEBwTpXtE for the column of a single-column span.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalcSpanMinSize(TCustomSpan span, bool refreshString)
		{
			IDrawData Dc = span.DrawData;

			TSpanMember tMember = span as TSpanMember;

			if (tMember != null)
			{
				if (tMember.FilterButton != null)
				{
					span.MarginRight = VisualSettings.FilteredWidth(tMember);
					if (tMember.FHierCloseButton != null)
					{
						// With both buttons, the close button's width is added to the filter
						// width.
						span.MarginRight += VisualSettings.FilteredWidth();
					}
				}
				else if (tMember.FHierCloseButton != null)
				{
					span.MarginRight = VisualSettings.FilteredWidth();
				}
			}

			bool tmpFTo = false;
			if (refreshString)
			{
				if (!tmpFTo)
				{
					span.RefreshStringOnce();
				}
			}
			Size tSize = span.MinSize;

			if (span.RowSpan == 1)
			{
				kPnEBHVAMtP[span.Row] = Math.Max(kPnEBHVAMtP[span.Row], tSize.Height);
			}
			if (span.ColSpan == 1)
			{
				fwGEBwTpXtE[span.Col] = Math.Max(fwGEBwTpXtE[span.Col], tSize.Width);
			}
		}
	}
}
}
}
