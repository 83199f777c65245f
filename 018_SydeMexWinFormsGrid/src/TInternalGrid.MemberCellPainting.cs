/*
 * Paints the member (header) cells of the internal pivot grid: the per-region canvas clip, the
 * background with sort shading and an indent tab, the mouse-over overlay, drill buttons, comment
 * image, text, and drag and focus markers. DrawMemberCell is the entry point and calls the other
 * helpers in that order, limited by the part of the cell requested. CanvasClipByCell and
 * CanvasUnClipByCell share FCountClippingCanvas, which counts clips applied since the last reset.
 * Several helpers change the cell's shared draw data (background, gradient, rect, fore color) for
 * one draw and then put the saved value back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using SydeMex.Common;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{
	internal partial class TInternalGrid : TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable, IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable
	{
		/// <summary>
		/// Chooses the clip by the cell's quadrant: the fixed corner; fixed columns below the fixed
		/// rows; fixed rows to the right of the fixed columns; or the data area with a visible
		/// in-place editor cut out. For the two header strips, AIncludeData lets the clip run up to
		/// the scrollbar instead of stopping at the fixed boundary. Example: Width 500 and a
		/// visible vertical scrollbar 16 wide give VW 17, so a fixed-column cell without data and
		/// FixedBoundary 120 gets V = Min(121, 483) = 121.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CanvasClipByCell(TCustomSpan ACell, Boolean AIncludeData)
		{
			Region Result = default(Region), RN = default(Region), RGridInput;
			// Reserves the scrollbar's size plus one pixel, or nothing when the bar is hidden.
			Int32 VW = ScrollBarV.Visible ? ScrollBarV.Width + 1 : 0;
			Int32 HW = ScrollBarH.Visible ? ScrollBarH.Height + 1 : 0;
			if (ACell.Col < GridDrawInfo.Horz.FixedCount && ACell.Row < GridDrawInfo.Vert.FixedCount)
			{
				Result = new Region(new System.Drawing.Rectangle(0, 0, GridDrawInfo.Horz.FixedBoundary + 1, GridDrawInfo.Vert.FixedBoundary + 1));
			}
			else
			{
				Int32 V;
				if (ACell.Col < GridDrawInfo.Horz.FixedCount && ACell.Row >= GridDrawInfo.Vert.FixedCount)
				{
					if (AIncludeData)
						V = Width - VW;
					else
						V = Math.Min(GridDrawInfo.Horz.FixedBoundary + 1, Width - VW);
					Result = new Region(new System.Drawing.Rectangle(0, GridDrawInfo.Vert.FixedBoundary, V, Height));
				}
				else if (ACell.Col >= GridDrawInfo.Horz.FixedCount && ACell.Row < GridDrawInfo.Vert.FixedCount)
				{
					if (AIncludeData)
						V = Height - HW;
					else
						V = Math.Min(GridDrawInfo.Vert.FixedBoundary + 1, Height - HW);
					Result = new Region(new System.Drawing.Rectangle(GridDrawInfo.Horz.FixedBoundary, 0, Width, V));
				}
				else
				{
					RGridInput = new Region(new System.Drawing.Rectangle(FixedWidth, FixedHeight, Width - VW, Height - HW));
					// An empty region stands in when there is no visible editor, so the Exclude
					// below always has something to subtract.
					if (InplaceEditor != null)
					{
						if (InplaceEditor.Visible)
						{
							System.Drawing.Rectangle R = InplaceEditor.RectDataInternal;
							RN = new Region(new System.Drawing.Rectangle(R.Left, R.Top, InplaceEditor.Width, InplaceEditor.Height));
						}
						else
							RN = new Region(new System.Drawing.Rectangle(0, 0, 0, 0));
					}
					else
						RN = new Region(new System.Drawing.Rectangle(0, 0, 0, 0));
					Result = RGridInput;
					Result.Exclude(RN);
				}
			}
			// The clip is set on the grid's own Graphics, and each call adds one to the counter.
			base.Graphics.Clip = Result;
			FCountClippingCanvas++;
		}

		/// <summary>
		/// Resets the counter to zero however many clips were applied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CanvasUnClipByCell(Graphics g)
		{
			g.ResetClip();
			FCountClippingCanvas = 0;
		}
		/// <summary>
		/// Does not paint directly; it invalidates the top, right, left and data regions so they
		/// repaint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawVisibleMemberCell(TrsModeShowMembers Mode)
		{
			InvalideTopRegion();
			InvalideRightRegion();
			InvalideLeftRegion();
			InvalideDataRegion();
		}
		/// <summary>
		/// True only when Kind's flag is among the cell's possible actions and that button's
		/// rectangle is not empty. The next-hierarchy button uses the collapse rectangle. A Kind
		/// holding several flags matches none of the branches and returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean VisibleBtn(TSpanMember ACell, TPossibleDrillActions Kind)
		{
			Boolean Result = false;
			if ((Kind & ACell.PossibleDrillActions) != TPossibleDrillActions.esNone)
			{
				if (Kind == TPossibleDrillActions.esCollapsed)
					Result = !TCommon.IsRectEmpty(ACell.RectCollapse);
				else if (Kind == TPossibleDrillActions.esParentChild)
					Result = !TCommon.IsRectEmpty(ACell.RectParendCh);
				else if (Kind == TPossibleDrillActions.esNextLevel)
					Result = !TCommon.IsRectEmpty(ACell.RectNextLevl);
				else if (Kind == TPossibleDrillActions.esNextHierarchy)
					Result = !TCommon.IsRectEmpty(ACell.RectCollapse);
			}
			else
				Result = false;
			return Result;
		}
		/// <summary>
		/// Moves the text's left edge past each visible button, keeping the largest right edge,
		/// then adds a 2-pixel gap if it moved. Only X changes, so Width is kept and the right edge
		/// moves too. Example: Left 10, collapse right 26, next-level right 40 gives 40, then 42.
		/// Outside CaptionRectColRow, and unless buttons show only under the mouse, the column's
		/// BtnAdd width is reserved even when no button is drawn.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Rectangle SectTextByButtons(TSpanMember ACell, System.Drawing.Rectangle TextRect)
		{
			System.Drawing.Rectangle Result = TextRect;
			if (VisibleBtn(TPossibleDrillActions.esCollapsed, ACell) || VisibleBtn(TPossibleDrillActions.esNextHierarchy, ACell))
				Result.X = Math.Max(Result.Left, ACell.RectCollapse.Right);
			if (VisibleBtn(TPossibleDrillActions.esNextLevel, ACell))
				Result.X = Math.Max(Result.Left, ACell.RectNextLevl.Right);
			if (VisibleBtn(TPossibleDrillActions.esParentChild, ACell))
				Result.X = Math.Max(Result.Left, ACell.RectParendCh.Right);
			if (Result.Left != TextRect.Left)
				Result.X = Result.Left + 2;
			if (!TCommon.PointInRect(ACell.Col, ACell.Row, CaptionRectColRow) && VisualSettings.DrillButtonsShowMode != TrsModeShowMembers.rsBtnUnderMouse)
				Result.X = Math.Max(Result.Left, TextRect.Left + CellMemALL[ACell.Col].BtnAdd);
			return Result;
		}
		/// <summary>
		/// Draws a 9-pixel symbol in the bottom-left corner, inside the cell's constraints. Cells
		/// with a sort button show the CellSet's direction, and a direction other than ascending or
		/// descending draws nothing. Cells that pass ItsSortedCANCell get a faint symbol (alpha 40)
		/// that sits 2 pixels lower.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DrawSortedSymbol(TSpanMember ACell, Graphics ACanvas, System.Drawing.Rectangle ARect)
		{
			Padding DInfoConstrains = ACell.DBU.Constrains;
			if (ACell.SortedBtn)
			{
				Int32 SortedSymbolSize = 9;
				System.Drawing.Rectangle R = new System.Drawing.Rectangle(ARect.Left + DInfoConstrains.Left + 1, ARect.Bottom - DInfoConstrains.Bottom - SortedSymbolSize - 1, SortedSymbolSize, SortedSymbolSize);
				switch (CellSet.ValueSortingDirection)
				{
					case TValueSortingDirection.sdAscending:
						TDrawRouting.DrawSortedSymbol(ACanvas, DrawCaches.GetPen(Color.Black), R, TValueSortingDirection.sdAscending);
						break;
					case TValueSortingDirection.sdDescending:
						TDrawRouting.DrawSortedSymbol(ACanvas, DrawCaches.GetPen(Color.Black), R, TValueSortingDirection.sdDescending);
						break;
				}
			}
			else if (ItsSortedCANCell(ACell))
			{
				Int32 SortedSymbolSize = 9;
				System.Drawing.Rectangle R = new System.Drawing.Rectangle(ARect.Left + DInfoConstrains.Left + 1, ARect.Bottom - DInfoConstrains.Bottom - SortedSymbolSize + 1, SortedSymbolSize, SortedSymbolSize);
				TDrawRouting.DrawSortedSymbol(ACanvas, new Pen(Color.FromArgb(40, Color.Black)), R, TSortingDirection.sdNone, null);
			}
		}
		/// <summary>
		/// Keeps a cell's text visible while the cell scrolls under the fixed area. The text is
		/// pinned just past the fixed edge until the cell's far edge would pass it; after that it
		/// moves with the cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Drawing.Rectangle RestristByScrolling(TSpanMember ACell)
		{
			System.Drawing.Rectangle Result = ACell.RectTIArea;
			System.Drawing.Rectangle R = Result;
			Int32 Delta = 2;
			Size TextSize = ACell.DBU.StringLimit;
			// Data rows, which scroll vertically, adjust Y. Fixed-row cells in scrolling columns
			// adjust X.
			if (ACell.Row >= GridDrawInfo.Vert.FixedCount)
			{
				if (R.Top < FixedHeight + Delta)
				{
					// Example: FixedHeight 50, cell height 60, text height 14 gives a threshold of
					// 38. With Top 20, 30 is not over 38, so Y = 52. With Top -10, 60 is over 38,
					// so Y = 50 - (60 - 40) = 30 and the text follows the cell.
					if (FixedHeight - R.Top > ACell.Height - TextSize.Height - 3 * Delta - 2)
						Result.Y = FixedHeight - (FixedHeight - R.Top - (ACell.Height - TextSize.Height - 3 * Delta));
					else
						Result.Y = FixedHeight + Delta;
				}
			}
			else if (ACell.Col >= GridDrawInfo.Horz.FixedCount && R.Left < GridDrawInfo.Horz.FixedBoundary + Delta)
			{
				if (FixedWidth - R.Left > ACell.Width - TextSize.Width - 3 * Delta - 2)
					Result.X = FixedWidth - (FixedWidth - R.Left - (ACell.Width - TextSize.Width - 3 * Delta));
				else
					Result.X = FixedWidth + Delta;
			}
			return Result;
		}
		/// <summary>
		/// Quietly does nothing unless exactly three points are given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void FillTriangle(Graphics g, Color AColor, Point[] APoints)
		{
			if ((APoints == null) || (APoints.Length != 3))
				return;
			using (GraphicsPath GP = new GraphicsPath())
			{
				GP.AddLines(APoints);
				g.FillPath(new SolidBrush(AColor), GP);
			}
		}
		/// <summary>
		/// Clears the clip on the given canvas, then draws on the cell's grid Graphics at the
		/// cell's own rect; the ARect passed in is replaced. A group target gets a 3-pixel frame.
		/// Other targets get a line with an arrowhead at each end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DrawDragTargetINNER(TSpanMember ACell, Graphics ACanvas, System.Drawing.Rectangle ARect)
		{
			if (ACell == null)
				return;
			ACanvas.ResetClip();
			ARect = ACell.Rect;
			ACanvas = ACell.Grid.Graphics;
			Int32 DeltaH = 6;
			Int32 DeltaV = 9;
			Pen P = new Pen(VisualSettings.DragColor, 3);
			if (TargetType == TMemberType.mtGroup)
			{
				ACanvas.DrawRectangle(P, TCommon.RectAdd(ARect, 1, 1, -1, -1));
				return;
			}
			TRectUsial R = new TRectUsial(ACell.Rect);
			Point[] PS = new Point[] { Point.Empty, Point.Empty, Point.Empty };
			// In a fixed column the line runs along the top edge, with triangles pointing right at
			// the left end and left at the right end. Each triangle reaches 9 pixels and is 12
			// pixels tall. Elsewhere the line runs down the left edge, with triangles pointing
			// along it.
			if (ACell.Col < GridDrawInfo.Horz.FixedCount)
			{
				ACanvas.DrawLine(P, R.Location, R.RTCorner);
				PS[0] = new Point(R.Left + 2, R.Top);
				PS[1] = new Point(PS[0].X - DeltaV, PS[0].Y - DeltaH);
				PS[2] = new Point(PS[0].X - DeltaV, PS[0].Y + DeltaH);
				FillTriangle(ACanvas, VisualSettings.DragColor, PS);
				PS[0].X = R.Right - 2;
				PS[1] = new Point(PS[0].X + DeltaV, PS[0].Y - DeltaH);
				PS[2] = new Point(PS[0].X + DeltaV, PS[0].Y + DeltaH);
				FillTriangle(ACanvas, VisualSettings.DragColor, PS);
			}
			else
			{
				ACanvas.DrawLine(P, R.Location, R.LBCorner);
				PS[0] = new Point(R.Left, R.Top + 2);
				PS[1] = new Point(PS[0].X - DeltaH, PS[0].Y - DeltaV);
				PS[2] = new Point(PS[0].X + DeltaH, PS[0].Y - DeltaV);
				FillTriangle(ACanvas, VisualSettings.DragColor, PS);
				PS[0].Y = R.Bottom - 2;
				PS[1] = new Point(PS[0].X - DeltaH, PS[0].Y + DeltaV);
				PS[2] = new Point(PS[0].X + DeltaH, PS[0].Y + DeltaV);
				FillTriangle(ACanvas, VisualSettings.DragColor, PS);
			}
		}
		/// <summary>
		/// A sort-button cell is filled with its background and gradient ends darkened by 120, and
		/// the saved colors are put back afterwards. The CellSource cell is then filled again with
		/// a darker background.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DrawMemberBackGround(TSpanMember ACell, Graphics ACanvas, TSettings ACCS)
		{
			IDrawData DBU = ACell.DBU;
			if (ACell.SortedBtn)
			{
				Color back = DBU.Background;
				TGradientColor grad = DBU.Gradient;
				DBU.Background = TCommon.ColorBrightDown(DBU.Background, 120);
				DBU.Gradient = new TGradientColor(new Color[] { TCommon.ColorBrightDown(DBU.Gradient.From, 120), TCommon.ColorBrightDown(DBU.Gradient.To, 120) });
				TDrawRouting.DrawBackground(ACanvas, DBU);
				DBU.Gradient = grad;
				DBU.Background = back;
			}
			else
				TDrawRouting.DrawBackground(ACanvas, DBU);
			if (CellSource != null && ACell == CellSource)
			{
				Color BrightColor = DBU.Background;
				DBU.Background = TCommon.ColorBrightDown(DBU.Background, 120);
				TDrawRouting.DrawBackground(ACanvas, DBU);
				DBU.Background = BrightColor;
			}
			else
			{
				// When the next row in the same column is indented deeper, the background is drawn
				// 4 pixels taller, clipped to a tab as wide as the indent, so the header runs down
				// into its child. Member cells widen the tab by their indent difference, and level
				// cells use one indent. Example: DefaultIndent 16 and a difference of 2 give a tab
				// 32 pixels wide.
				Int32 D = 0;
				// A next row must exist, so StartRow + 1 must stay below RowCount.
				if (ACell.Cell != null)
					if (ACell.Cell.CellType == TCellType.ctMember || ACell.Cell.CellType == TCellType.ctLevel)
						if (ACell.Cell.StartRow + 1 < ACell.Cell.CellSet.RowCount)
						{
							IDrawData ID = DBU;
							ICell NC = ACell.Cell.CellSet.Cells(ACell.Cell.StartColumn, ACell.Cell.StartRow + 1);
							IMemberCell IMC = NC as IMemberCell;
							Int32 Count = 1;
							if (IMC != null)
								if (IMC.Indent > ACell.Indents)
								{
									D = 4;
									Count = IMC.Indent - ACell.Indents;
								}
							ILevelCell LC = NC as ILevelCell;
							if (LC != null)
								if (LC.Indent > ACell.Indents)
									D = 4;
							if (D > 0)
							{
								System.Drawing.Rectangle Tmp = ID.Rect;
								ID.Rect = new System.Drawing.Rectangle(ID.Rect.Left, ID.Rect.Top, ID.Rect.Width, ID.Rect.Height + D);
								try
								{
									Int32 DrawIndent = VisualSettings.DefaultIndent * Count;
									Region r = new Region(ID.Rect);
									try
									{
										r.Exclude(new System.Drawing.Rectangle(ID.Rect.Left + DrawIndent, ID.Rect.Top + Tmp.Height, ID.Rect.Width, ID.Rect.Height));
										// The caller's clip is put back afterwards; if there was
										// none, the clip is reset instead.
										Region SaveClip = ACanvas.Clip;
										ACanvas.Clip = r;
										try
										{
											TDrawRouting.DrawBackground(ACanvas, ID);
										}
										finally
										{
											if (SaveClip != null)
												ACanvas.Clip = SaveClip;
											else
												ACanvas.ResetClip();
										}
									}
									finally
									{
										if (r != null)
											r.Dispose();
									}
								}
								finally
								{
									// The cell's rect is restored in finally, so later drawing
									// sees the normal bounds even if drawing throws.
									ID.Rect = Tmp;
								}
							}
						}
				// Without an indent extension the plain background is drawn once, unless the
				// sorted highlight is already in place.
				if (D <= 0 && !ACell.SortedBtn)
					TDrawRouting.DrawBackground(ACanvas, DBU);
			}
			// The sort symbol goes on top of whatever background was drawn.
			DrawSortedSymbol(ACell, ACanvas, ACell.Rect);
		}
		/// <summary>
		/// Widens the left margin by the buttons' width before drawing them, so the text starts
		/// after them. In under-mouse mode only the hovered cell gets buttons.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawMemberDrillButtons(TSpanMember ACell, Graphics ACanvas)
		{
			switch (VisualSettings.DrillButtonsShowMode)
			{
				case TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO:
				case TrsModeShowMembers.rsAlwaysAllBtns:
					ACell.MarginLeft = ACell.MarginLeft + ACell.MarginByBtnsLEFT;
					DrawDrillButtons(ACell, ACanvas);
					break;
				case TrsModeShowMembers.rsBtnUnderMouse:
					if (ACell == CellUnderMouse)
					{
						ACell.MarginLeft = ACell.MarginLeft + ACell.MarginByBtnsLEFT;
						DrawDrillButtons(ACell, ACanvas);
					}
					break;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawDrillButtons(TSpanMember ACell, Graphics ACanvas)
		{
			// Button rectangles are recalculated at the cell's current location before drawing.
			// Collapse and next-hierarchy share one rectangle.
			CalcRectBtnOnCell(ACell, ACell.Rect.Location);
			DrawOneButton(ACell, ACanvas, TPossibleDrillActions.esCollapsed, ACell.RectCollapse);
			DrawOneButton(ACell, ACanvas, TPossibleDrillActions.esNextHierarchy, ACell.RectCollapse);
			DrawOneButton(ACell, ACanvas, TPossibleDrillActions.esParentChild, ACell.RectParendCh);
			DrawOneButton(ACell, ACanvas, TPossibleDrillActions.esNextLevel, ACell.RectNextLevl);
		}
		/// <summary>
		/// Reserves right margin for the filter button and the hierarchy-close button, adding the
		/// two widths when both exist. The drag-source cell's text is turned gray and then darkened
		/// by 90. The saved fore color is put back after drawing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DrawMemberText(TSpanMember ACell, Graphics ACanvas, TSettings ACCS)
		{
			IDrawData DrInfo = ACell.DrawData;
			Color savedForeColor = DrInfo.ForeColor;
			if (ACell.FilterButton != null)
			{
				ACell.MarginRight = VisualSettings.FilteredWidth(ACell);
				if (ACell.FHierCloseButton != null)
					ACell.MarginRight = ACell.MarginRight + VisualSettings.FilteredWidth();
			}
			else if (ACell.FHierCloseButton != null)
				ACell.MarginRight = VisualSettings.FilteredWidth();
			if (CellSource != null && ACell == CellSource)
				DrInfo.ForeColor = Color.Gray;
			if (CellSource != null && ACell == CellSource)
				DrInfo.ForeColor = TCommon.ColorBrightDown(DrInfo.ForeColor, 90);
			TDrawRouting.DrawTextImage(ACanvas, DrInfo);
			DrInfo.ForeColor = savedForeColor;
		}
		/// <summary>
		/// Entry point for one member cell; it does nothing while repaint is disabled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawMemberCell(TSpanMember ACell, Graphics AGraphics, TDrawArgs e, TDrawPartCell ADPC)
		{
			if (!EnabledRePaint)
				return;
			TPivotManager PM = Grid.PivotManager;
			// If no hovered cell is pending and the pivot manager wants to overdraw this one, the
			// cell is recorded and skipped. A later call for it passes this check and paints it
			// with the overlay.
			if ((_DrawingCellUnderMouse == null) && (PM.OverDrawUnderMouse(ACell)))
			{
				this._DrawingCellUnderMouse = ACell;
				return;
			}
			TSettings ACCS = SettingsBySpanType(ACell.SpanType);
			// Per-cell layout state is reset first, so values from the last paint do not carry
			// over.
			ACell.ConstrainsBUF = ACell.DBU.Constrains;
			ACell.ResetChanges();
			ACell.MaxTop = 0;
			ACell.DrawData.MarginTop = 0;
			// A row-spanning cell in a fixed column that has scrolled above the fixed boundary
			// gets a top margin that pushes its content below the boundary. Example: boundary 40,
			// top 10 gives a margin of 30.
			if ((ACell.RowSpan > 1) && (ACell.Row >= GridDrawInfo.Vert.FixedCount) && (ACell.Col < GridDrawInfo.Horz.FixedCount))
			{
				System.Drawing.Rectangle RC = ACell.Rect;
				if (RC.Top < GridDrawInfo.Vert.FixedBoundary)
				{
					ACell.DrawData.MarginTop = GridDrawInfo.Vert.FixedBoundary - ACell.Rect.Top;
					ACell.MaxTop = GridDrawInfo.Vert.FixedBoundary;
				}
			}
			ACell.MaxLeft = 0;
			ACell.DrawData.MarginLeft = 0;
			if ((ACell.ColSpan > 1) && (ACell.Row < GridDrawInfo.Vert.FixedCount) && (ACell.Col >= GridDrawInfo.Horz.FixedCount))
			{
				System.Drawing.Rectangle RC = ACell.Rect;
				if (RC.Left < GridDrawInfo.Horz.FixedBoundary)
				{
					// The same for column spans in fixed rows, less 2 pixels.
					ACell.DrawData.MarginLeft = GridDrawInfo.Horz.FixedBoundary - ACell.Rect.Left - 2;
					ACell.MaxLeft = GridDrawInfo.Horz.FixedBoundary;
				}
			}
			if (ADPC == TDrawPartCell.dpcAll || ADPC == TDrawPartCell.dpcBackGround)
				DrawMemberBackGround(ACell, AGraphics, ACCS);
			// The hover overlay repeats the indent-tab shape so the highlight covers the tab as
			// well.
			if ((ACell.Cell != null) && (_DrawingCellUnderMouse == ACell))
			{
				Int32 D = 0;
				if (ACell.Cell != null)
					if (ACell.Cell.CellType == TCellType.ctMember || ACell.Cell.CellType == TCellType.ctLevel)
						if (ACell.Cell.StartRow + 1 < ACell.Cell.CellSet.RowCount)
						{
							IDrawData ID = ACell.DBU;
							ICell NC = ACell.Cell.CellSet.Cells(ACell.Cell.StartColumn, ACell.Cell.StartRow + 1);
							IMemberCell IMC = NC as IMemberCell;
							Int32 Count = 1;
							if (IMC != null)
								if (IMC.Indent > ACell.Indents)
								{
									D = 4;
									Count = IMC.Indent - ACell.Indents;
								}
							ILevelCell LC = NC as ILevelCell;
							if (LC != null)
								if (LC.Indent > ACell.Indents)
									D = 4;
							if (D > 0)
							{
								System.Drawing.Rectangle Tmp = ID.Rect;
								ID.Rect = new System.Drawing.Rectangle(ID.Rect.Left, ID.Rect.Top, ID.Rect.Width, ID.Rect.Height + D);
								try
								{
									Int32 DrawIndent = VisualSettings.DefaultIndent * Count;
									Region r = new Region(ID.Rect);
									try
									{
										r.Exclude(new System.Drawing.Rectangle(ID.Rect.Left + DrawIndent, ID.Rect.Top + Tmp.Height, ID.Rect.Width, ID.Rect.Height));
										Region SaveClip = AGraphics.Clip;
										AGraphics.Clip = r;
										try
										{
											switch (ACell.Cell.CellType)
											{
												case TCellType.ctLevel:
													PM.OverDrawData(AGraphics, ACell, ACell.DrawData, VisualSettings.MouseOverCellLevel);
													break;
												case TCellType.ctMember:
													PM.OverDrawData(AGraphics, ACell, ACell.DrawData, VisualSettings.MouseOverCellMember);
													break;
											}
										}
										finally
										{
											if (SaveClip != null)
												AGraphics.Clip = SaveClip;
											else
												AGraphics.ResetClip();
										}
									}
									finally
									{
										if (r != null)
											r.Dispose();
									}
								}
								finally
								{
									ID.Rect = Tmp;
								}
							}
						}
				// Without a tab, the overlay covers the plain cell.
				if (D <= 0)
					switch (ACell.Cell.CellType)
					{
						case TCellType.ctLevel:
							PM.OverDrawData(AGraphics, ACell, ACell.DrawData, VisualSettings.MouseOverCellLevel);
							break;
						case TCellType.ctMember:
							PM.OverDrawData(AGraphics, ACell, ACell.DrawData, VisualSettings.MouseOverCellMember);
							break;
					}
			}
			DrawMemberDrillButtons(ACell, AGraphics);
			DrawCommentImage(ACell, AGraphics);
			if (ADPC == TDrawPartCell.dpcAll || ADPC == TDrawPartCell.dpcTextOnly)
				DrawMemberText(ACell, AGraphics, ACCS);
			// The clip stays when the draw args ask to continue, so later cells share it;
			// otherwise it is cleared.
			if (!e.Continue)
				CanvasUnClipByCell(AGraphics);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawCommentImage(TCustomSpan ACell, Graphics AGraphics)
		{
			// The comment image is pinned to the cell's top-right corner.
			if (!ACell.IsCommented) return;
			var R = ACell.Rect;
			AGraphics.DrawImage(this._CommentImage, R.Right - this._CommentImage.Width, R.Top);
		}

		/// <summary>
		/// Draws two nested rectangles in the focus color, adjusted by RectAdd, as a focus frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DrawFocused(TSpanData ACell, Graphics ACanvas, System.Drawing.Rectangle ARect)
		{
			Pen P = new Pen(VisualSettings.FocusedBoundColor);
			ARect = TCommon.RectAdd(ARect, 1, 1, 0, 0);
			ACanvas.DrawRectangle(P, ARect);
			ARect = TCommon.RectAdd(ARect, 1, 1, -1, -1);
			ACanvas.DrawRectangle(P, ARect);
		}
		/// <summary>
		/// Draws no text or fill itself. When the text part is requested and the cell is focused,
		/// it draws a two-line focus frame, inset by 1 and then 2 pixels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawTextAndFill(TSpanData ACell, Graphics ACanvas, TCellDataSettings ACCS, System.Drawing.Rectangle ARect, Boolean ASelected, Boolean AFocused, TDrawPartCell ADPC)
		{
			if (ADPC == TDrawPartCell.dpcAll || ADPC == TDrawPartCell.dpcTextOnly)
				if (AFocused)
				{
					Pen P = new Pen(ACCS.FocusedBoundColor, 1);
					ARect.Inflate(-1, -1);
					ACanvas.DrawRectangle(P, ARect);
					ARect.Inflate(-1, -1);
					ACanvas.DrawRectangle(P, ARect);
				}
		}
	}
}
