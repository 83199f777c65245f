/*
 * Moves the current cell and selection, and keeps conditional-format coloring in step with
 * selection changes. It also computes column widths and row heights from text measured with GDI+.
 * MoveCurrent updates the current and anchor points and repaints the old and new selection.
 * SelectRectangleChanged then rebuilds the cell set table, raises SelectionChanged on ParentOLAP
 * and calls OIShow. Column sizing runs DefineOptColumnWidth, which narrows a width by bisection
 * scored by SearchHelpForWidth, then CalcPaintRect, which widens unwrappable text, grows
 * RowHeights and sizes the column's data cells. The OICellPool handlers keep spans and
 * conditional-format cells linked both ways.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	partial class TInternalGrid
	{

		/// <summary>
		/// Paints a translucent evaluation notice centred over the data area. That area runs from
		/// the fixed boundaries to the last cell's right and bottom edges, clipped to the control
		/// size. Areas 10 px wide or narrower get no notice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawEval(PaintEventArgs e)
		{
			// These stay 0 when there is no last cell, so R's width comes out negative and the
			// width check returns early.
			int MaxRight = 0, MaxBottom = 0;
			if (CellDataALL != null)
				if (CellDataALL.CellLast != null)
				{
					MaxRight = Math.Min(Width, CellDataALL.CellLast.Rect.Right);
					MaxBottom = Math.Min(Height, CellDataALL.CellLast.Rect.Bottom);
				}
			Rectangle R = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary, GridDrawInfo.Vert.FixedBoundary, MaxRight, MaxBottom + 1);
			if (R.Width <= 10) return;
			Graphics G = e.Graphics;
			G.TextRenderingHint = TextRenderingHint.AntiAlias;
			string sEval = "Evaluation version.\n Not for production! \n Visit http://www.gridvendor.example \n to know more.";

			Font F = new Font("Arial", 12);
			SizeF SS = G.MeasureString(sEval, F);
			RectangleF r = new Rectangle();
			// Scales the 12 pt font so the text fills 90% of the tighter dimension. Example: area
			// 500x200 and text measuring 250x80 give factors 1.8 and 2.25, so the font becomes 12
			// × 1.8 = 21.6 pt.
			float KoefWidth = R.Width * 0.9F / SS.Width;
			float KoefHeight = R.Height * 0.9F / SS.Height;
			F = new System.Drawing.Font(F.FontFamily, F.Size * (float)Math.Min(KoefHeight, KoefWidth));
			r.Size = G.MeasureString(sEval, F);
			r.Location = new PointF(R.X + (R.Width - r.Width) / 2.0F, R.Y + (R.Height - r.Height) / 2.0F);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			// A grey copy offset by one pixel is drawn first at alpha 80 as a shadow. The main
			// text goes over it at alpha 120, in a color derived from the background by
			// TCommon.ColorBrightDown.
			RectangleF r2 = r;
			r2.Location = new PointF(r.X + 1, r.Y + 1);
			G.DrawString(sEval, F, new SolidBrush(Color.FromArgb(80, Color.Gray)), r2, sf);
			G.DrawString(sEval, F, new SolidBrush(Color.FromArgb(120, TCommon.ColorBrightDown(VisualSettings.Background, 10))), r, sf);
		}

		internal TgScrollCalculatedSize ScrollCalcSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FScrollCalcSize; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { FScrollCalcSize = value; }
		}

		/// <summary>
		/// Returns the largest column and row index (X, Y) that can be scrolled to the top-left
		/// while the last cells still fill the visible area. When the content is wider than the
		/// client width minus a visible vertical scrollbar, it looks up the excess plus the fixed
		/// boundary in the cumulative widths. Example: WidthAllCellSet 1000, Width 600, scrollbar
		/// 17, fixed boundary 80 gives offset 1000 − 583 + 80 = 497. Content that fits yields the
		/// fixed count. Rows are handled the same way with heights.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point CalcMaxTopLeft()
		{
			int MaxCol = 0;
			int heightScr, widthScr;
			if (ScrollBarH.Visible)
				heightScr = ScrollBarH.Height;
			else
				heightScr = 0;
			if (ScrollBarV.Visible)
				widthScr = ScrollBarV.Width;
			else
				widthScr = 0;
			Point sz = new Point(0, 0);
			if (Width - widthScr < WidthAllCellSet)
				WidthCumularr.FindNearest(out MaxCol, Math.Max(WidthAllCellSet - (Width - widthScr) + FGridDrawInfo.Horz.FixedBoundary, 0));
			else
				MaxCol = FGridDrawInfo.Horz.FixedCount;
			// Negative results are clamped to 0.
			MaxCol = Math.Max(MaxCol, 0);
			sz.X = MaxCol;
			// MaxCol is reused as the row result from here on.
			MaxCol = 0;
			if (Height - heightScr < HeightAllCellSet)
				HeightCumularr.FindNearest(out MaxCol, Math.Max(HeightAllCellSet - (Height - heightScr) + FGridDrawInfo.Vert.FixedBoundary, 0));
			else
				MaxCol = FGridDrawInfo.Vert.FixedCount;
			MaxCol = Math.Max(MaxCol, 0);
			sz.Y = MaxCol;
			return sz;
		}

		/// <summary>
		/// Moves the current cell with Show set to true; MoveAnchor decides whether the anchor
		/// follows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FocusCell(int ACol, int ARow, bool MoveAnchor)
		{
			MoveCurrent(ACol, ARow, MoveAnchor, true);
		}

		/// <summary>
		/// Coordinates outside the grid are ignored. FCurrent always ends on a data cell.
		/// FCurrentFix keeps the raw position, but is held inside the caption, fixed-column or
		/// fixed-row region when the fixed anchor lies in that region. A selection begun in a
		/// header therefore stays in that header.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveCurrent(int ACol, int ARow, bool MoveAnchor, bool Show)
		{
			Rectangle OldSelection;
			if (!TCommon.InLine(ACol, 0, ColCount - 1) || !TCommon.InLine(ARow, 0, RowCount - 1))
				return;

			// Captured before any change so both the old and the new selection can be repainted
			// and reported.
			OldSelection = SelectionInternal;

			FCurrent = new Point(ACol, ARow);
			FCurrentFix = new Point(ACol, ARow);
			TCommon.RestrictPoint(ref FCurrent, DataRectColRow);

			if (TCommon.PointInRectReal(FAnchorFix, TCommon.RectAdd(CaptionRectColRow, 0, 0, -1, -1)))
				TCommon.RestrictPoint(ref FCurrentFix, CaptionRectColRow);
			if (TCommon.PointInRectReal(FAnchorFix, TCommon.RectAdd(FixColRectColRow, 0, 0, -1, 0)))
				TCommon.RestrictPoint(ref FCurrentFix, FixColRectColRow);
			if (TCommon.PointInRectReal(FAnchorFix, TCommon.RectAdd(FixRowRectColRow, 0, 0, 0, -1)))
				TCommon.RestrictPoint(ref FCurrentFix, FixRowRectColRow);

			// Overrides the X from the restriction above: indexes inside the fixed columns snap to
			// the first data column. Example: ACol 1 with 2 fixed columns gives FCurrent.X = 2.
			if (ACol < GridDrawInfo.Horz.FixedCount)
				FCurrent.X = GridDrawInfo.Horz.FixedCount;
			else
				FCurrent.X = ACol;

			if (ARow < GridDrawInfo.Vert.FixedCount)
				FCurrent.Y = GridDrawInfo.Vert.FixedCount;
			else
				FCurrent.Y = ARow;

			// The anchor takes the current data position. FAnchorFix takes the header-side
			// FCurrentFix when that lies outside the data rectangle, and FCurrent otherwise.
			if (MoveAnchor)
			{
				FAnchor.X = Math.Max(FCurrent.X, GridDrawInfo.Horz.FixedCount);
				FAnchor.Y = Math.Max(FCurrent.Y, GridDrawInfo.Vert.FixedCount);

				if (!TCommon.PointInRect(FCurrentFix.X, FCurrentFix.Y, DataRectColRow))
					FAnchorFix = FCurrentFix;
				else
					FAnchorFix = FCurrent;
			}
			// Both rectangles are invalidated before notification, so the cells the selection left
			// are repainted too.
			InvalidateCellFromRect(OldSelection);
			InvalidateCellFromRect(SelectionInternal);
			SelectRectangleChanged(OldSelection, SelectionInternal);
		}

		/// <summary>
		/// Returns without effect unless the selection lies inside the grid's index range. That
		/// range is built with ColCount − 1 and RowCount − 1 as its extent, matching
		/// SelectionInternal's last-index convention.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectRectangleChanged(Rectangle AOldRect, Rectangle ANewRect)
		{
			Rectangle RR = new Rectangle(0, 0, ColCount - 1, RowCount - 1);
			if (!RR.Contains(SelectionInternal))
				return;
			// Grows each extent by one to turn the last-minus-first difference into a count.
			// Example: columns 2 to 4 have Width 2, which becomes 3.
			_SelectionInternal = SelectionInternal;
			_SelectionInternal.Size += new Size(1, 1);

			// The colorer is reset on every call, even when the selection has not changed.
			OIColorer.Reset();

			// Only a real change rebuilds the cell set table, then raises SelectionChanged with
			// the grown rectangles, then runs OIShow. The table is rebuilt before any event
			// handler runs.
			if (AOldRect != ANewRect)
			{
				ANewRect.Size += new Size(1, 1);
				AOldRect.Size += new Size(1, 1);
				CellSetInternal.RebuildCellsetTable(ANewRect);
				TEventSelectionChangedArgs Arg = new TEventSelectionChangedArgs(AOldRect, ANewRect);
				ParentOLAP.SelectionChanged(Arg);
				OIShow(ANewRect);
			}
		}

		internal TOIColorer OIColorer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _OIColorer; }
		}

		/// <summary>
		/// Hides the colorer first. It returns if conditional formatting is off or the grid is
		/// updating. If the configured mode matches the mouse button held now, or is
		/// Programmatically, a multi-cell selection is loaded straight into the pool. Otherwise the
		/// colorer is shown 3 px past the bottom-right cell of the selection clipped to the data
		/// area. ASelection is the count-sized rectangle, so width and height both ≤ 1 means a
		/// single cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OIShow(Rectangle ASelection)
		{
			OIColorer.Hide();
			if (!VisualSettings.ConditionalFormatEnabled)
				return;
			if (GridState == TrsGridState.gsUpdating)
				return;
			TConditionalSelectionMode Mode = OIColorer.ColorerOptions.SelectionMode;
			MouseButtons BS = MouseButtons;
			TOICellsPool OIpool = OIColorer.OICellPool;

			if ((Mode == TConditionalSelectionMode.RightButton && BS == MouseButtons.Right)
				|| (Mode == TConditionalSelectionMode.LeftButton && BS == MouseButtons.Left) || Mode == TConditionalSelectionMode.Programmatically
				)
			{
				if (ASelection.Width <= 1 && ASelection.Height <= 1)
					return;
				OIpool.LoadSelection(ASelection, CellSet);
			}
			else
			{
				if (CellDataALL == null)
					return;
				if (ASelection.Width <= 1 && ASelection.Height <= 1)
					return;
				// The data area starts at CellFirstPoint and spans CellDataALL's columns and one
				// row fewer than its row count.
				Rectangle Spl = new Rectangle(this.CellDataALL.CellFirstPoint, new Size(CellDataALL.ColCount, CellDataALL.RowCount - 1));
				Rectangle Intersected = Rectangle.Intersect(Selection, Spl);
				if (Intersected != Rectangle.Empty)
				{
					// Right − 1 and Bottom − 1 address the last column and row inside the
					// intersection.
					TCustomSpan c = CellByColRow(Intersected.Right - 1, Intersected.Bottom - 1);
					if (c != null)
					{
						if (ASelection.Width > 1 || ASelection.Height > 1)
						{
							OIColorer.Location = new Point(c.Rect.Right + 3, c.Rect.Bottom + 3);
							OIColorer.Show();
						}
					}
				}
			}
		}

		/// <summary>
		/// Invalidates the data region, then repaints only the pixel area of the cells whose
		/// actions changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OICellPool_OnChangeActions(object sender, TEventOIActionMakeArgs e)
		{
			InvalideDataRegion();
			Invalidate(DataColRowToPixRect(e.Rect));
		}

		/// <summary>
		/// Applying the selected actions repaints the whole control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OICellPool_OnApplySelected(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Acts only once the removed cell has no actions left. The span is unlinked from the cell
		/// in both directions and SetDrawDataIntoHash is called on it. If no span is stored on the
		/// cell, the span at the cell's location is looked up instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OICellPool_OnRemoveOICell(object sender, TEventOICellArgs e)
		{
			if (e.OICell.OIActions.Count == 0)
				if (e.OICell.SpanData != null)
				{
					e.OICell.SpanData.SetDrawDataIntoHash();
					e.OICell.SpanData.OICell = null;
					e.OICell.SpanData = null;
				}
				else
				{
					Point p = e.OICell.Location;
					TSpanData d = CellByColRow(p.X, p.Y) as TSpanData;
					if (d != null)
					{
						d.OICell = null;
						d.SetDrawDataIntoHash();
					}
				}
		}

		/// <summary>
		/// Links the new conditional-format cell with the span at its location; the link is null
		/// when that position is not a TSpanData. On the first action, the span's changeable draw
		/// data is reset and replaced by a DrawDataPool.DataSimilarCopy before the back link is
		/// set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OICellPool_OnAddOICell(object sender, TEventOICellArgs e)
		{
			Point p = e.OICell.Location;
			TSpanData d = CellByColRow(p.X, p.Y) as TSpanData;
			e.OICell.SpanData = d;
			if (d != null)
			{
				if (e.OICell.OIActions.Count == 1)
				{
					TDrawDataChangeAbleCell _Data = d.DrawDataChangeble();
					_Data.ResetChanges();
					TDrawDataChangeAble ddc = DrawDataPool.DataSimilarCopy(_Data);
					d.DrawData.DrawDataChangeble = ddc;
				}
				d.OICell = e.OICell;
			}
		}

		/// <summary>
		/// Measures text with GDI+ wrapped at AWidth and rounds up, so 10.2x14.6 becomes 11x15. It
		/// returns Size.Empty unless the grid is in dock grid mode. A Graphics is created on first
		/// use and kept in Fg for later calls. Trimming and format flags are set on the
		/// StringFormat taken from VisualSettings before measuring.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Size SizeByGDIPLUS(string Atext, Font AFont, int AWidth)
		{
			if (!ParentOLAP.IsDockGridMode)
				return Size.Empty;
			if (Fg == null)
				Fg = this.CreateGraphics();
			Graphics FG1 = Fg;
			StringFormat sf = VisualSettings.SFTypeGraphic;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.MeasureTrailingSpaces;
			SizeF TrueSize = FG1.MeasureString(Atext, AFont, AWidth, sf);
			return Size.Ceiling(TrueSize);
		}

		/// <summary>
		/// Int32.MaxValue as the layout width prevents wrapping, so this is the one-line width; it
		/// is 0 outside dock grid mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int WidthByGDIPLUS(string Atext, Font AFont)
		{
			Size SizeFormat = SizeByGDIPLUS(Atext, AFont, Int32.MaxValue);
			return SizeFormat.Width;
		}

		/// <summary>
		/// Returns the widest space-separated word of the cell's text in its draw font, e.g. the
		/// larger of "Total" and "sales" for "Total sales". Null text, or text made only of spaces,
		/// gives 0. Only spaces split words.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CalcWidthMaxWordByType(TCustomSpan ACell)
		{
			int maxW;
			maxW = 0;
			string s = ACell.Text;
			if (s != null)
			{
				IDrawData dr = ACell.DrawData;
				string[] sArray = s.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
				for (int Li = 0; Li < sArray.Length; Li++)
					maxW = Math.Max(maxW, WidthByGDIPLUS(sArray[Li], dr.Font));
			}
			return maxW;
		}

		/// <summary>
		/// Sums the heights of the rows the span covers; Row 3 with RowSpan 2 gives RowHeights[3] +
		/// RowHeights[4].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int HeightCellNarural(TSpanMember ACell)
		{
			int NRH = 0;
			for (int r = ACell.Row; r < ACell.Row + ACell.RowSpan; r++)
				NRH += RowHeights[r];
			return NRH;
		}


		/// <summary>
		/// Scores a candidate width for a column, where a higher mark is better. As a side effect
		/// it sets the column's width to AWidth, so the column keeps the last width tried. Each
		/// member is refreshed at that width before its heights are compared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TSearchHelp SearchHelpForWidth(int AWidth, int AmaxW, TSpansMemberList ASMemList)
		{
			TSearchHelp ToRet = new TSearchHelp();
			int i = 0, ii = 0, jj = 0;
			TSpanMember m = null;
			ii = AmaxW - AWidth - 1;
			jj = 0;
			int M = ASMemList.Count;
			ColWidths[ASMemList.Column] = AWidth;

			for (i = 0; i < M; i++)
			{
				m = ASMemList[i];
				IDrawData dd = m.DrawData;
				m.RefreshStringLimited();
				{
					// Scoring covers single-row members only. One-line fits add 1/M each, later
					// weighted ×3. Wraps in members shorter than 1.5 wrapped heights add the wrap
					// ratio, averaged and weighted ×−2. Wraps in the fixed corner add a penalty
					// when M exceeds FixedRows. Each pixel of width costs 0.5.
					if (m.RowSpan <= 1)
					{
						if (dd.StringLimit.Height == dd.StringOnce.Height)
							ToRet.MarkOnceString = ToRet.MarkOnceString + 1.0F / M;
						if (dd.StringOnce.Height < dd.StringLimit.Height)
						{
							if (m.Height < 1.5 * dd.StringLimit.Height)
								ToRet.MarkNowWraps = ToRet.MarkNowWraps + dd.StringLimit.Height * 1.0F / dd.StringOnce.Height;
							if (m.Row < FixedRows && m.Col < FixedCols)
								if (M > FixedRows)
									ToRet.MarkSanction = ToRet.MarkSanction + dd.StringLimit.Height * 1.0F / dd.StringOnce.Height;
						}
					}
				}
			}


			if (jj == 0)
				jj = 1;

			ToRet.width = AWidth;
			ToRet.ratio = ii / jj;

			ToRet.MarkGoodRect = ToRet.MarkGoodRect / M;
			ToRet.MarkNowWraps = ToRet.MarkNowWraps / M;

			// Example with marks starting at 0, M = 4 and width 100: three one-line members give
			// 0.75 × 3 = 2.25. One member wrapping to twice its height gives 2 / 4 × −2 = −1. The
			// total is 2.25 − 1 − 50 = −48.75.
			ToRet.mark = 0;
			ToRet.MarkGoodRect = 1 * ToRet.MarkGoodRect;
			ToRet.MarkNowWraps = -2 * ToRet.MarkNowWraps;
			ToRet.MarkSanction = -1 * ToRet.MarkSanction;
			ToRet.MarkOnceString = 3 * ToRet.MarkOnceString;
			ToRet.mark = ToRet.mark + ToRet.MarkGoodRect;
			ToRet.mark = ToRet.mark + ToRet.MarkNowWraps;
			ToRet.mark = ToRet.mark + ToRet.MarkSanction;
			ToRet.mark = ToRet.mark + ToRet.MarkOnceString;
			ToRet.mark = ToRet.mark + (-5) * AWidth / 10.0F;
			return ToRet;
		}

		/// <summary>
		/// Computes a column's preferred width into ACellMem.OptimW; an empty member list leaves
		/// everything unchanged. The first pass collects the widest one-line text with borders,
		/// filter width and indent, and the widest word or minimal size. The resulting range is
		/// searched by scoring, or approximated for large columns. CalcPaintRect then widens the
		/// result for unwrappable text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DefineOptColumnWidth(TSpansMemberList ACellMem, int ACol, int AMinRecomended)
		{
			int Amax;
			int NumberOfTotal = 256;
			double OptClose = 0.8;
			int i, ii;
			int WidthOptimumFoerThisColMember;
			int AGoodWidth;
			TSpanMember next;
			int ARealWidthIfCan;
			int ColMemCount = ACellMem.Count;

			if (ColMemCount == 0)
				return;

			int DifBorder;

			int MaxW = VisualSettings.DefaultColumnWidth;
			int MaxWMemberAllow = MaxW;
			SydeMex.Common.IDrawData DrawData;
			Size SS;
			int MaxMemberWordWith = 0;
			for (i = 0; i < ColMemCount; i++)
			{
				next = ACellMem[i];
				MaxMemberWordWith = this.CalcWidthMaxWordByType(next);
				DrawData = next.DrawData;
				bool NeedTorefresh = false;
				// NeedTorefresh true means SetBoundsTextRect is skipped. asNone skips every
				// member. asAllCellsExceptColumnHeader skips level captions and column-area member
				// or total spans. Any other mode refreshes all members.
				switch (VisualSettings.AutoSizeCellsMode)
				{
					case TAutoSizeCellsMode.asNone:
						NeedTorefresh = true;
						break;
					case TAutoSizeCellsMode.asAllCellsExceptColumnHeader:
						{
							if (next.Cell.CellType == SydeMex.Common.TCellType.ctLevel)
							{
								if (next.SpanType == TSpanType.rsCaption)
								{
									if (next.Cell is T_LevelCell)
									{
										NeedTorefresh = true;
									}
								}
							}
							else
								if (next.Cell.CellType == SydeMex.Common.TCellType.ctMember)
								{
									if (next.SpanType == TSpanType.rsMember || next.SpanType == TSpanType.rsTotal)
										if (next.Cell is T_MemberCell)
										{
											NeedTorefresh = ((T_MemberCell)next.Cell).Area == SydeMex.Common.TLayoutArea.laColumn;
										}
								}
							break;
						}
				}
				if (!NeedTorefresh)
					SetBoundsTextRect(next, true);
				SS = next.MinSizeUniversal(new Size(MaxMemberWordWith, DrawData.StringOnce.Height));
				DifBorder = DrawData.Constrains.Horizontal;
				DifBorder += VisualSettings.FilteredWidth(next);
				DifBorder -= next.minAvalW;
				int IndCalced = 0;
				TSpanMember t = next;
				if (t != null)
				{
					// Any indent costs at least 9 px; with DefaultIndent 6, one level gives 9 and
					// two levels give 12.
					if (t.Indents > 0)
						IndCalced = Math.Max(t.Indents * VisualSettings.DefaultIndent, 9);
				}

				TCommon.MaximazeThis(ref MaxW, DrawData.StringOnce.Width + DifBorder + IndCalced);
				TCommon.MaximazeThis(ref MaxWMemberAllow, MaxMemberWordWith + DifBorder + IndCalced);
				TCommon.MaximazeThis(ref MaxWMemberAllow, SS.Width + IndCalced);
			}
			Amax = MaxW;
			WidthOptimumFoerThisColMember = MaxWMemberAllow;

			AGoodWidth = Math.Max(DefaultColWidthMin, WidthOptimumFoerThisColMember);
			Amax += 14;
			WidthOptimumFoerThisColMember = Math.Max(WidthOptimumFoerThisColMember, DefaultColWidthMin);

			// Bisection between the minimal width and min(Amax, __MaxColWidth). The upper bound
			// moves down to the midpoint whenever the midpoint scores at least as well; otherwise
			// the lower bound moves up. It stops once the bounds are within 4 px.
			if (ColMemCount <= NumberOfTotal)
			{
				int lowWidth;
				int highWidth;
				TSearchHelp midResult, highResult;
				lowWidth = WidthOptimumFoerThisColMember;
				highWidth = Math.Min(Amax, __MaxColWidth);
				highResult = SearchHelpForWidth(highWidth, Amax, ACellMem);
				while (lowWidth < highWidth - 4)
				{
					ii = (highWidth + lowWidth) / 2;
					midResult = SearchHelpForWidth(ii, Amax, ACellMem);
					if (highResult.mark <= midResult.mark)
					{
						highWidth = ii;
						highResult = SearchHelpForWidth(highWidth, Amax, ACellMem);
					}
					else
						lowWidth = ii;

				}

				ARealWidthIfCan = Math.Max(highWidth, AGoodWidth) + 2;
			}
			else
			{
				// Large columns skip scoring and take 80% of the capped maximum, clamped to
				// [AGoodWidth, cap], plus 2. Example: Amax 300 and cap 500 give 240 + 2 = 242.
				ARealWidthIfCan = Convert.ToInt32(OptClose * Math.Min(Amax, __MaxColWidth));
				TCommon.RestrictInteger(ref ARealWidthIfCan, AGoodWidth, Math.Min(Amax, __MaxColWidth));
				ARealWidthIfCan += 2;

			}
			CalcPaintRect(ACellMem, ACol, ref ARealWidthIfCan);
			ACellMem.OptimW = ARealWidthIfCan;
		}

		/// <summary>
		/// Grows ARecomWidth one pixel at a time while any member's single-line text plus vertical
		/// padding is taller than the member (so its text cannot wrap) and that line plus
		/// horizontal padding is wider than ARecomWidth. Setting i to -1 restarts the scan so every
		/// member is checked at the new width. Growth stops at __MaxColWidth. Row heights only ever
		/// grow here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalcPaintRect(TSpansMemberList ASMemList, int ACol, ref int ARecomWidth)
		{
			int i;
			TSpanMember sp = null;

			for (i = 0; i < ASMemList.Count; i++)
			{
				sp = ASMemList[i];
				System.Windows.Forms.Padding z = sp.DBU.Constrains;

				// Spans whose text sizes are not yet calculated are measured before their sizes
				// are read.
				if (!sp.CalcedSizesText)
					CheckChangeDrawProperty(sp);

				SydeMex.Common.IDrawData dd = sp.DrawData;
				Size sm = sp.MinSize;
				// Only single-row spans push their row's height up.
				if (sp.RowSpan == 1)
					RowHeights[sp.Row] = Math.Max(RowHeights[sp.Row], sm.Height);
				if (dd.StringOnce.Height + z.Vertical > sp.Height && dd.StringOnce.Width + z.Horizontal > ARecomWidth)
					if (ARecomWidth < __MaxColWidth)
					{
						ARecomWidth++;
						i = -1;
						continue;
					}
			}

			// Data cells are sized once the width is settled. Cumulative heights are then rebuilt
			// from the grown RowHeights. The width never ends below the minimum that the data
			// cells raised.
			CalcPaintRectDataCol(ASMemList, ACol);
			RefreshCumulHeight();
			ARecomWidth = Math.Max(ARecomWidth, ASMemList.minWidthColumn);

		}

		/// <summary>
		/// Returns a sample formatted value for a column, read through the member cell in the last
		/// fixed row. Query-result mode returns a constant string. It returns an empty string when
		/// the cell is not a member cell or has no level. With no measure in the address, each
		/// visible measure is assigned in turn and the longest formatted text wins, with ties
		/// keeping the earlier one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string GetFormattedValue(TCustomOLAPControl G, int ACol)
		{
			if (ParentOLAP.Mode == OLAPGridMode.gmQueryResult)
				return "000000000";

			ICell cell = G.CellSet.Cells(ACol, G.CellSet.FixedRows - 1);
			IMemberCell ms=cell as IMemberCell;
			if (ms == null)
				return "";
			if (ms.Level == null)
				return "";
			
			ICubeAddress c = ms.Address;
			TCellFormattingProperties _CellFormattingProperties2=new TCellFormattingProperties();
			if (c.Measure != null)
			{
				object value2;
				// A null formatting result from the engine falls back to the measure's own default
				// format.
				G.Engine.GetCellValue(c, out value2, out _CellFormattingProperties2);
				if (_CellFormattingProperties2 == null)
				{
					_CellFormattingProperties2 = new TCellFormattingProperties();
					_CellFormattingProperties2.FormattedValue = c.Measure.FormatValue(value2, c.Measure.DefaultFormat);
				}
			}
			else
			{
				for (int i = 0; i < G.Measures.Count; i++)
				{
					if (G.Measures[i].Visible)
					{
						c.Measure = G.Measures[i];
						object value3;
						TCellFormattingProperties _CellFormattingProperties3;
						G.Engine.GetCellValue(c, out value3, out _CellFormattingProperties3);
						if (_CellFormattingProperties3 == null)
						{
							_CellFormattingProperties3 = new TCellFormattingProperties();
							_CellFormattingProperties3.FormattedValue = c.Measure.FormatValue(value3, c.Measure.DefaultFormat);
						}
						if (_CellFormattingProperties3.FormattedValue != null)
							if (_CellFormattingProperties2.FormattedValue == null || _CellFormattingProperties3.FormattedValue.Length > _CellFormattingProperties2.FormattedValue.Length)
							{
								_CellFormattingProperties2 = _CellFormattingProperties3;
							}
					}
				}
			}
			if (_CellFormattingProperties2.FormattedValue != null)
				return _CellFormattingProperties2.FormattedValue;
			return String.Empty;
		}

		/// <summary>
		/// Sizes one data cell and widens the column minimum, the row height and FMINWidths with
		/// its minimal size. A null DCell is resolved through the weakly referenced pool, then the
		/// cell set. A span is created whenever none was found. Only a span created here is
		/// returned, and the caller disposes it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TSpanData CalcPaintRectDataCell(IDataCell DCell, TSpanType AST, string ATextMaxLength, int ACol, int ARow, ref int MinColWidthAll)
		{
			Point Pkey = new Point(ACol, ARow);
			TSpanData sp = null;
			ICell cc = DCell;
			if (cc == null)
			{
				if (_CellDataPool.Contains(Pkey))
				{
					System.WeakReference sd = (System.WeakReference)_CellDataPool[Pkey];
					sp = (TSpanData)sd.Target;
				}
				if (sp != null)
					cc = sp.Cell;
				if (cc == null)
					cc = CellSetInternal.Cells(ACol, ARow);
			}

			TSpanData spRET = null;
			if (sp == null)
			{
				sp = new TSpanData((IDataCell)cc, SettingsBySpanType(AST), AST, this);
				spRET = sp;
			}
			sp.Rect = new Rectangle(sp.Left, sp.Top, ColWidths[ACol], RowHeights[ARow]);

			// Clearing CalcedSizesText makes CheckChangeDrawProperty measure the text again.
			sp.CalcedSizesText = false;
			CheckChangeDrawProperty(sp);
			Size sm1 = sp.MinSize;
			MinColWidthAll = Math.Max(MinColWidthAll, sm1.Width);
			RowHeights[sp.Row] = Math.Max(RowHeights[sp.Row], sm1.Height);
			FMINWidths[ACol] = Math.Max(FMINWidths[ACol], sm1.Width);
			return spRET;
		}

		/// <summary>
		/// Measures every data row of a non-fixed column, from FixedRows to the vertical count;
		/// totals use the rsDataTotal settings. Fixed columns only merge the current zero minimum.
		/// The largest minimal width then raises the list's MinColWidthData and minWidthColumn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CalcPaintRectDataCol(TSpansMemberList ASMemList, int ACol)
		{
			ICell cell = null;
			IDataCell datacell = null;
			TSpanData it = null;
			int SpanDataNow;

			int MinColWidthAll = 0;
			if (ACol >= FixedCols)
			{
				string ATextMaxLength = GetFormattedValue(ParentOLAP, ACol);
				for (SpanDataNow = FixedRows; SpanDataNow < this.GridDrawInfo.Vert.Count; SpanDataNow++)
				{
					Point Pkey = new Point(ACol, SpanDataNow);
					it = null;
					if (_CellDataPool.Contains(Pkey))
					{
						System.WeakReference sd = (System.WeakReference)_CellDataPool[Pkey];
						if (sd.Target != null)
							it = (TSpanData)sd.Target;
					}

					if (it != null)
						cell = it.Cell;
					if (cell == null)
						cell = CellSet.Cells(ACol, SpanDataNow);


					datacell = cell as IDataCell;
					TSpanData sptotal = null;
					if (datacell.IsTotal)
						sptotal = CalcPaintRectDataCell(datacell, TSpanType.rsDataTotal, ATextMaxLength, ACol, SpanDataNow, ref MinColWidthAll);
					else
						sptotal = CalcPaintRectDataCell(datacell, TSpanType.rsData, ATextMaxLength, ACol, SpanDataNow, ref MinColWidthAll);
					// Spans created only for measuring are disposed straight away; pooled spans
					// are left alone.
					if (sptotal != null)
						sptotal.Dispose();
					// Cleared so the next row's cell is looked up again instead of reusing this
					// one.
					cell = null;
				}
			}
			ASMemList.MinColWidthData = Math.Max(ASMemList.MinColWidthData, MinColWidthAll);
			ASMemList.minWidthColumn = Math.Max(ASMemList.minWidthColumn, MinColWidthAll);
		}

		/// <summary>
		/// Snapshots the current row heights into FRowHeightsStart, replacing the earlier snapshot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReSaveStartHeights()
		{
			FRowHeightsStart.Clear();
			for (int i = 0; i < RowHeights.Count; i++)
				FRowHeightsStart.Add(FRowHeights[i]);
		}

		/// <summary>
		/// Resets the span's text offsets and refreshes its limited string. It then raises its
		/// column's minWidthColumn to the span's minimal width. A null span or a missing CellMemALL
		/// stops it early.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetPaintTextRect(TCustomSpan ACell, int AColWidth)
		{
			if (ACell == null)
				return;
			ACell.MaxTop = 0;
			ACell.MaxLeft = 0;
			ACell.RefreshStringLimited();
			if (CellMemALL == null)
				return;
			CellMemALL[ACell.Col].minWidthColumn = Math.Max(CellMemALL[ACell.Col].minWidthColumn, ACell.MinSize.Width);
		}

		/// <summary>
		/// Applies the same auto-size filter as DefineOptColumnWidth to every span of one column.
		/// Column indexes at or beyond CellMemALL.Count are ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBoundsTextRectFor(int ACol)
		{
			if (ACol < CellMemALL.Count)
			{
				TCustomSpan c;
				for (int i = 0; i < CellMemALL[ACol].Count; i++)
				{
					c = CellMemALL[ACol][i];
					bool NeedTorefresh = false;
					switch (VisualSettings.AutoSizeCellsMode)
					{
						case TAutoSizeCellsMode.asNone:
							NeedTorefresh = true;
							break;
						case TAutoSizeCellsMode.asAllCellsExceptColumnHeader:
							{
								if (c.Cell.CellType == SydeMex.Common.TCellType.ctLevel)
								{
									if (c.SpanType == TSpanType.rsCaption)
									{
										if (c.Cell is T_LevelCell)
										{
											NeedTorefresh = true;
										}
									}
								}
								else
									if (c.Cell.CellType == SydeMex.Common.TCellType.ctMember)
										if (c.SpanType == TSpanType.rsMember || c.SpanType == TSpanType.rsTotal)
											if (c.Cell is T_MemberCell)
											{
												NeedTorefresh = ((T_MemberCell)c.Cell).Area == SydeMex.Common.TLayoutArea.laColumn;
											}
								break;
							}
					}
					if (!NeedTorefresh)
						SetBoundsTextRect(c, true);
				}
			}
		}
	}
}
