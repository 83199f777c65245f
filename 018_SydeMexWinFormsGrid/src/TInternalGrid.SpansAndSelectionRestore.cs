/*
 * Builds and sizes the grid's header spans and visible data spans, and saves and restores the
 * selection and scroll position around data refreshes. UpDateFixSpans rebuilds the member spans
 * for the fixed area, sets minimum and current row heights and column widths, and recomputes the
 * cumulative pixel offsets. UpDateDataRegion builds the data spans for the visible cell range,
 * reusing earlier spans from an OICell pool or a weak-reference pool. SelectionToMem writes
 * selection, anchors, scroll cell and drill location into MemPosition, and ReStoreSelection reads
 * them back at geEndUpdate and turns the restored top-left cell into pixel scroll offsets through
 * WidthCumularr and HeightCumularr.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms;


namespace SydeMex.WinForms.Grid
{
	#pragma warning disable 1591
	/// <summary>
	/// Область прорисовки TCustomGrid (Sub)
	///
	/// </summary>
	internal partial class TInternalGrid: TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable, IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable
	{
		/// <summary>
		/// Rebuilds the fixed-area structure. It replaces FCellMems and the size arrays and
		/// recomputes cumulative offsets. When a cube is present it also removes the old filter
		/// buttons. It then creates one TSpanMember for each span origin: first over every row of
		/// the fixed columns, then over the fixed rows of the remaining columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpDateFixSpans()
		{
		    int i;
		    int n;
		    int r, c;
		    TSpanType ct;
		    int h, fc, fr;

		    // Hover state is cleared here because the span lists it may refer to are about to be
		    // replaced.
		    CellUnderMouse = null;
		    BtnUnderMouse = TPossibleDrillActions.esNone;

		    c = ColCount;
		    r = RowCount;
		    fc = FixedCols;
		    fr = FixedRows;
		    // The previous member lists are disposed before a new set, sized by the column count,
		    // takes their place.
		    if (FCellMems != null)
		    {
				FCellMems.Dispose();
            }
			FCellMems = new TSpansMemberLists(c, this);

			// Every row starts at DefaultRowHeight. A fixed column's minimum is the larger of
			// DefaultColumnWidth and Grid.RowHeaderMinWidth, so a default of 64 and a header
			// minimum of 80 give 80.
			FMINHeights = new TIntArray(r);
			FMINWidths = new TIntArray(c);

			for (i = 0; i < r; i++)
			{
				FMINHeights.Add(VisualSettings.DefaultRowHeight);
            }
			for (i = 0; i < c; i++)
			{
				FMINWidths.Add(i < fc ? Math.Max(VisualSettings.DefaultColumnWidth, Grid.RowHeaderMinWidth(i, fc)) : VisualSettings.DefaultColumnWidth);
            }
			// The limited arrays are built over the minimum arrays. FMINHeights is raised further
			// below when filter buttons need room.
			FRowHeights = new TLimitedArray(r, FMINHeights);
			FColWidths = new TLimitedArray(c, FMINWidths);



			// One entry per row and per column is added here, so the ColWidths[i] reads and writes
			// later in this method have an index to use.
			for (i = 0; i < r; i++)
			{
				RowHeights.Add(VisualSettings.DefaultRowHeight);
            }
			for (i = 0; i < c; i++)
			{
				ColWidths.Add(VisualSettings.DefaultRowHeight);
            }
			//  зарезервируем на 1 больше
			FWidthCumul = new TIntArray(ColWidths.Count + 1);
			FHeightCumul = new TIntArray(RowHeights.Count + 1);

			// The cumulative offsets are rebuilt before the cube check, so sizes stay consistent
			// even when no spans are built.
			UpDateCumulCoord(true, true);
			// Without a cube only the sizes are set; no spans or filter buttons are made.
			if (Grid.Cube == null)
			{
				return;
			}

			String vs;

			TgFilterGridButton btn;
			IMemberCell MC;

			List<TgFilterGridButton> LCtrl = new List<TgFilterGridButton>();
			// The filter buttons are gathered into a separate list first, so removing them from
			// Controls does not shift the indexes being walked. Each one is then removed and
			// disposed.
			for (i = this.Controls.Count - 1; i >= 0; i--)
			{
				if (this.Controls[i] is TgFilterGridButton)
				{
					LCtrl.Add(this.Controls[i] as TgFilterGridButton);
				}
			}
			foreach (TgFilterGridButton itm in LCtrl)
			{
				this.Controls.Remove(itm);
				itm.Dispose();
			}

			LCtrl = null;

			// Fixed columns are processed from last to first. For each column, h gathers the
			// widest button margin that exceeds the member's indent.
			for (i = fc - 1; i >= 0; i--)
			//  Делаем дерево из заголовков
			{
				//  По горизонтали
				h = 0;
				for (int j = 0; j < r; j++)
				//  По вертикали
				{
					// An invalid cell set or a missing cell clears CellMemALL and ends the
					// rebuild, so no partial header tree is left.
					if (CellSetInvalid)
					{
						CellMemALL.Clear();
						return;
					}
					ICell c0 = CellSet.Cells(i, j);
					if (c0 == null)
					{
						CellMemALL.Clear();
						return;
					}
					// Only the origin cell of a merged span creates a member. A span covering rows
					// 3 and 4 yields one member, at j = 3.
					if (((i != c0.StartColumn) || (j != c0.StartRow)))
					{
						continue;
					}

					// Cells in fixed rows are captions. Member cells are total, group or plain
					// member. Any other cell counts as a member.
					if (j < fr)
					{
						ct = TSpanType.rsCaption;
					}
					else if (c0.CellType == TCellType.ctMember)
					{
						MC = (IMemberCell)c0;
						if (MC.IsTotal)
						{
							ct = TSpanType.rsTotal;
						}
						else if ((MC.Member != null) && MC.Member.MemberType == TMemberType.mtGroup)
						{
							ct = TSpanType.rsGroup;
						}
						else
						{
							ct = TSpanType.rsMember;
						}
					}
					else
					{
						ct = TSpanType.rsMember;
					}
					vs = c0.Value;
					if (vs == null)
					{
						vs = Grid.FEmptyDataString;
					}

					TSpanMember mem = new TSpanMember(i, j, c0, SettingsBySpanType(ct), ct, this, null);
					if (j < fr)
					{
						vs = mem.Text;
					}
					if (c0.CellType == TCellType.ctMember)
					{
						IMemberCell MCT = (IMemberCell)c0;
						mem.PossibleDrillActions = MCT.PossibleDrillActions;
						mem.Indents = MCT.Indent;
					}
					if (c0.CellType == TCellType.ctLevel)
					{
						ILevelCell LCT = (ILevelCell)c0;
						mem.Indents = LCT.Indent;
					}
					// Caption cells whose level is not of type htMeasures get a filter button,
					// visible only when the hierarchy allows filtering. They also get a close
					// button when ShowHierarchyCloseButton is set. The row's minimum height then
					// grows to fit: a filtered width of 16 and vertical constraints of 4 give at
					// least 22.
					if (((j < fr) && (c0.CellType != TCellType.ctNone)))
					{
						ILevelCell LC = (ILevelCell)c0;
						if ((LC.Level != null) && (LC.Level.LevelType != THierarchyDataType.htMeasures))
						{
							btn = new TgFilterGridButton(ParentOLAP, mem);
							mem.FFilterButton = btn;

							TgHierCloseGridButton hbtn = null;

							if (Grid != null && Grid.ShowHierarchyCloseButton)
								hbtn = new TgHierCloseGridButton(ParentOLAP, mem);

							if (hbtn != null)
								mem.FHierCloseButton = hbtn;

							btn.Hierarhy = LC.Level.Hierarchy;
							if (hbtn != null)
								hbtn.Hierarhy = LC.Level.Hierarchy;

							btn.Visible = btn.Hierarhy.AllowFilter;
							if (hbtn != null)
								hbtn.Visible = true;

							btn.Parent = this;
							if (hbtn != null)
								hbtn.Parent = this;

							btn.Width = VisualSettings.FilteredWidth(mem);
							btn.Height = btn.Width;
							
							if (hbtn != null)
							{
								hbtn.Width = VisualSettings.FilteredWidth();
								hbtn.Height = btn.Width;
							}
							FMINHeights[j] = Math.Max(FMINHeights[j], VisualSettings.FilteredWidth(mem) + mem.Constrains.Vertical + 2);
						}
					}
					// The button margin beyond the indent counts toward the column's BtnAdd. A
					// margin of 30 with one indent of 12 adds 18, and negative results count as 0.
					mem.MarginByBtnsLEFT = CalcBtnsWidths(mem);
					int vIndent = mem.Indents * VisualSettings.DefaultIndent;
					h = Math.Max(h, Math.Max(mem.MarginByBtnsLEFT - vIndent, 0));

					CellMemALL[i].Add(mem);
				}

				CellMemALL[i].BtnAdd = h;

				// DefineWidthOfCol runs only after all members of the column exist. The column is
				// then widened to at least CellMemALL[i].OptimW.
				DefineWidthOfCol(i);

				ColWidths[i] = Math.Max(ColWidths[i], CellMemALL[i].OptimW);
			}

			// For data columns, only the fixed (caption) rows hold member spans.
			for (i = fc; i < c; i++)
				//  Делаем дерево из заголовков
			{
				//  По горизонтали
				h = 0;
				for (int j = 0; j < fr; j++)
				//  По вертикали
				{
					ICell c0 = CellSet.Cells(i, j);
					if ((i != c0.StartColumn) || (j != c0.StartRow))
					{
						continue;
					}

					if (c0.CellType == TCellType.ctMember && ((IMemberCell)c0).IsTotal)
					{
						ct = TSpanType.rsTotal;
					}
					else
					{
						ct = TSpanType.rsMember;
					}
					vs = c0.Value;
					if (vs.Length == 0)
					{
						vs = Grid.FEmptyDataString;
					}

					TSpanMember mem = new TSpanMember(i, j, c0, SettingsBySpanType(ct), ct, this, null);
					if (c0.CellType == TCellType.ctMember)
					{
						mem.PossibleDrillActions = ((IMemberCell)(c0)).PossibleDrillActions;
					}
					mem.MarginByBtnsLEFT = CalcBtnsWidths(mem);
					int vIndent = mem.Indents * VisualSettings.DefaultIndent;
					h = Math.Max(h, Math.Max(mem.MarginByBtnsLEFT - vIndent, 0));

					CellMemALL[i].Add(mem);
				}

				CellMemALL[i].BtnAdd = h;

				// The starting width is the GDI+ width of the formatted value in the CellData font
				// plus 4 pixels, but never below DefaultColumnWidth.
				ColWidths[i] = Math.Max(VisualSettings.DefaultColumnWidth, (WidthByGDIPLUS(GetFormattedValue(ParentOLAP, i), VisualSettings.CellData.Font) + 4));
				vs = GetFormattedValue(ParentOLAP, i);
				// When the cell set is sorted by this column, the first member whose span ends
				// exactly at the last fixed row (Row + RowSpan == Vert.FixedCount) gets the sort
				// button flag.
				if (TSpansMemberLists.Sorted(CellSet) && (i == TSpansMemberLists.SortedColumn(CellSet)))
				{
					for (n = 0; n < CellMemALL[i].Count; n++)
					{
						if ((CellMemALL[i][n].Row + CellMemALL[i][n].RowSpan == GridDrawInfo.Vert.FixedCount))
						{
							CellMemALL[i][n].FSortedBtn = true;
							break;
						}
					}
				}

				DefineWidthOfCol(i);

				ColWidths[i] = Math.Max(ColWidths[i], CellMemALL[i].OptimW);
			}

		}

		/// <summary>
		/// Maps a cube address to a column/row point through ParentOLAP.GetCellByAddress and
		/// restricts it into InRect. A null address starts from (0,0) and goes through the same
		/// restriction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Remember(ref Point res, ICubeAddress A, Rectangle InRect)
		{
			int C;
			int R;

			if (!(A == null))
			{
				ParentOLAP.GetCellByAddress(A, out R, out C);
				res = new Point(C, R);
				TCommon.RestrictPoint(ref res, InRect);
			}
			else
			{
				res = new Point(0, 0);
				TCommon.RestrictPoint(ref res, InRect);
			}
		}

		/// <summary>
		/// Same restriction as Remember, but for an already known column/row point. The result is
		/// returned as a new value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Point RememberM(Point APoint, Rectangle InRect)
		{
			Point Result = APoint;
			TCommon.RestrictPoint(ref Result, InRect);
			return Result;
		}

		/// <summary>
		/// Восстановление выделения после смены колонок и строк при схранении положения
		/// </summary>
		/// <param name="AGridEventType"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ReStoreSelection(TGridEventType AGridEventType)
		{
			int Pos;
			//  Если это не первое заполнение, тогда восстанавочным выделение
			Point TopLeft = new Point(FixedCols, FixedRows);

			// The selection is restored only at the end of an update, and not in query-result
			// mode. An invalid cell set clears the data instead.
			if (AGridEventType != TGridEventType.geEndUpdate)
				return;

			if (ParentOLAP.Mode == OLAPGridMode.gmQueryResult)
				return;

			if (CellSetInvalid)
			{
				UpdateDataToNull();
				return;
			}

			// FAnchor is a TPointClass, so it goes through a Point local to serve as the ref
			// argument and is converted back afterward.
			Point tmp = (Point)FAnchor;
			Remember(ref tmp, MemPosition.Anchor, DataRectColRow);
			FAnchor = (TPointClass)tmp;
			Remember(ref FCurrent, MemPosition.Current, DataRectColRow);
			//  Если вылезли за рамки то переопределим
			if ((FAnchor.X == ColCount - 1) || (FAnchor.X == RowCount - 1))
			{
				// In that case the anchor falls back to the stored AnchorPoint, restricted to the
				// data rectangle.
				FAnchor = (TPointClass)RememberM(MemPosition.AnchorPoint, DataRectColRow);
			}

			if ((FCurrent.X == ColCount - 1) || (FCurrent.X == RowCount - 1))
			{
				FCurrent = RememberM(MemPosition.CurrentPoint, DataRectColRow);
			}

			Rectangle t;
			// The fixed-area selection is restored into the rectangle of the region recorded by
			// SelectionToMem. Any other region value uses the data rectangle.
			switch (MemPosition.FixRegion)
			{
				case TrsTypeRegion.trCaptionFixed:
					t = CaptionRectColRow;
					break;
				case TrsTypeRegion.trColFixed:
					t = FixColRectColRow;
					break;
				case TrsTypeRegion.trRowFixed:
					t = FixRowRectColRow;
					break;
				default:
					t = DataRectColRow;
					break;
			}

			Remember(ref FAnchorFix, MemPosition.AnchorFix, t);
			Remember(ref FCurrentFix, MemPosition.CurrentFix, t);
			//  восстановить TopLeftCell
			TopLeft = MemPosition.TopLeftCell.AsPoint;
			TCommon.RestrictPoint(ref TopLeft, DataRectColRow);
			// After a drill other than parent-child, the top-left moves back so the drill position
			// stays in view. In the column-fixed area, a saved top row of 40 and a drill Y of 25
			// give 25.
			if (((MemPosition.Possible != TPossibleDrillActions.esParentChild) && (MemPosition.Possible != TPossibleDrillActions.esNone)))
			{
				switch (MemPosition.DrillArea)
				{
					case TrsTypeRegion.trColFixed:
						TopLeft.Y = Math.Min(TopLeft.Y, MemPosition.DrillRect.Y);
						break;
					case TrsTypeRegion.trRowFixed:
						TopLeft.X = Math.Min(TopLeft.X, MemPosition.DrillRect.X);
						break;
				}
			}

			//  есть ли пересечения
			FSizingWidths.LeaveOnlyExist();

			//  в видимую область
			Pos = Math.Min(TopLeft.X, WidthCumularr.Count - 1);
			// Cell indexes become pixel offsets: the cumulative offset at the index, minus the
			// fixed width. The index is capped at the last entry and kept at least at the fixed
			// count. With 4 columns, X = 9 uses entry 4.
			LeftColPix = WidthCumularr[Math.Max(GridDrawInfo.Horz.FixedCount, Pos)] - FixedWidth;
			Pos = Math.Min(TopLeft.Y, HeightCumularr.Count - 1);
			TopRowPix = HeightCumularr[Math.Max(GridDrawInfo.Vert.FixedCount, Pos)] - FixedHeight;
			// Setting LastOperation also writes the current selection back into MemPosition
			// through SelectionToMem, so it comes after everything restored from MemPosition.
			LastOperation = TGridEventType.geDrillAction;
			// The setter above just stored geDrillAction, so this branch runs unless
			// SelectionToMem replaced MemPosition with a fresh TgMemPosition.
			switch (MemPosition.GridEventType)
			{
				case TGridEventType.geEndUpdate:
				case TGridEventType.geDrillAction:
					SelectRectangleChanged(Rectangle.Empty, SelectionInternal);
					break;
			}

		}

		/// <summary>
		/// Write-only. It records the event type, then snapshots the selection with no drill action
		/// and an empty drill point.
		/// </summary>
		internal TGridEventType LastOperation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				MemPosition.GridEventType = value;
				SelectionToMem(TPossibleDrillActions.esNone, new Point());
			}
		}

		/// <summary>
		/// Snapshots the selection state into MemPosition. A null cell set, or one with no rows or
		/// columns, resets MemPosition to a new TgMemPosition. Otherwise it stores the raw points
		/// and the cube addresses of the relevant cells.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SelectionToMem(TPossibleDrillActions APossible, Point DrillPlace)
		{
			Rectangle tmpRect;
			Point tmpPt;
			ICell tmpCell;
			ICell A;

			if (CellSet == null)
			{
				MemPosition = new TgMemPosition();
				//  восстановление выделения (только обнуление)
				return;
			}

			MemPosition.Selection = SelectionInternal;

			MemPosition.AnchorPoint = (Point)this.FAnchor;

			MemPosition.CurrentPoint = this.FCurrent;


			// The clamps run Min first and Max second, so X and Y end up between 0 and count - 1.
			// The zero-count check comes before any Cells call.
			tmpRect = SelectionInternal;
			tmpRect.X = Math.Min(tmpRect.Left, CellSet.ColumnCount - 1);
			tmpRect.Y = Math.Min(tmpRect.Top, CellSet.RowCount - 1);
			tmpRect.X = Math.Max(tmpRect.Left, 0);
			tmpRect.Y = Math.Max(tmpRect.Top, 0);
			if (CellSet.ColumnCount == 0 || CellSet.RowCount == 0)
			{
				MemPosition = new TgMemPosition();
				return;
			}
			tmpCell = CellSet.Cells(tmpRect.Left, tmpRect.Top);

			// Only a data cell has a cube address to remember. Otherwise Anchor and Current become
			// null, and ReStoreSelection then falls back to (0,0).
			if (tmpCell.CellType == TCellType.ctData)
			{
				MemPosition.Anchor = ((IDataCell)tmpCell).Address;
				MemPosition.Current = ((IDataCell)tmpCell).Address;
			}
			else
			{
				MemPosition.Anchor = null;
				MemPosition.Current = null;
			}

			ICell tmp;

			// TopLeftCell receives LeftCol and TopRow here, and is replaced below by the point
			// restricted to the data rectangle.
			TPoint Min = MemPosition.TopLeftCell;

			Min.SetX(LeftCol);
			MemPosition.TopLeftCell.SetY(TopRow);

			//  выделение фикса
			tmpRect = SelectionFix;
			// The fixed selection is clamped to the draw-info counts. When the selection is not
			// degenerate, only member cells record AnchorFix and CurrentFix, and other cells leave
			// them unchanged. The region is tested column-fixed first, then row-fixed, then
			// caption.
			tmpRect.X = Math.Min(tmpRect.Left, GridDrawInfo.Horz.Count - 1);
			tmpRect.Y = Math.Min(tmpRect.Top, GridDrawInfo.Vert.Count - 1);
			tmpRect.X = Math.Max(tmpRect.Left, 0);
			tmpRect.Y = Math.Max(tmpRect.Top, 0);
			if (TCommon.RectNotDegenerat(tmpRect))
			{
				tmp = CellSet.Cells(tmpRect.Left, tmpRect.Top);
				if (tmp is IMemberCell)
				{
					MemPosition.AnchorFix = ((IMemberCell)tmp).Address;
				}

				if (tmp is IMemberCell)
				{
					MemPosition.CurrentFix = ((IMemberCell)tmp).Address;
				}

				if (TCommon.PointInRectReal(tmpRect.Location, FixColRectColRow))
				{
					MemPosition.FixRegion = TrsTypeRegion.trColFixed;
				}
				else if (TCommon.PointInRectReal(tmpRect.Location, FixRowRectColRow))
				{
					MemPosition.FixRegion = TrsTypeRegion.trRowFixed;
				}
				else if (TCommon.PointInRectReal(tmpRect.Location, CaptionRectColRow))
				{
					MemPosition.FixRegion = TrsTypeRegion.trCaptionFixed;
				}
			}
			else
			{
				MemPosition.AnchorFix = null;
				MemPosition.CurrentFix = null;
			}

			//  горизонтальная прокрутка
			tmpPt = new Point(LeftCol, TopRow);
			TCommon.RestrictPoint(ref tmpPt, DataRectColRow);
			MemPosition.TopLeftCell = new TPoint(tmpPt.X, tmpPt.Y);

			// A second clamp keeps the point inside the cell set before Cells is called.
			// TopLeftPos changes only when that cell is a data cell.
			tmpPt.X = Math.Max(tmpPt.X, 0);
			tmpPt.Y = Math.Max(tmpPt.Y, 0);
			tmpPt.X = Math.Min(tmpPt.X, CellSet.ColumnCount - 1);
			tmpPt.Y = Math.Min(tmpPt.Y, CellSet.RowCount - 1);
			A = CellSet.Cells(tmpPt.X, tmpPt.Y) as IDataCell;
			if ((A != null))
			{
				MemPosition.TopLeftPos = ((IDataCell)A).Address;
			}

			MemPosition.Possible = APossible;

			// The row-fixed test runs second, so it wins when both rectangles contain DrillPlace.
			// When neither does, DrillArea keeps its old value. DrillRect always receives the
			// point.
			if (TCommon.PointInRectReal(DrillPlace, FixColRectColRow))
			{
				MemPosition.DrillArea = TrsTypeRegion.trColFixed;
			}

			if (TCommon.PointInRectReal(DrillPlace, FixRowRectColRow))
			{
				MemPosition.DrillArea = TrsTypeRegion.trRowFixed;
			}

			MemPosition.DrillRect.X = DrillPlace.X;
			MemPosition.DrillRect.Y = DrillPlace.Y;
		}

		/// <summary>
		/// Recomputes the running heights from AStart through AFinish inclusive, where entry i =
		/// entry i - 1 + height of row i - 1. Start 0 becomes 1 because entry 0 is the base. A
		/// negative start, or a finish past the end, changes nothing. Heights 20 and 25 give 0, 20,
		/// 45.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpDateCumulPartArrayH(int AStart, int AFinish)
		{
			if (AStart >= 0)
			{
				if (AFinish > (FHeightCumul.Count - 1))
					return;

				if (AStart == 0)
				{
					AStart = 1;
				}

				for (int i = AStart; i <= AFinish; i++)
				{
					FHeightCumul[i] = FHeightCumul[i - 1] + RowHeights.GetValue(i - 1);
				}

			}
		}


		/// <summary>
		/// Делает кумуляты ширин и высот меньше ClientX. Кумуляты задаются Point(x=Ширины,y= высоты) 
		/// </summary>
		/// <param name="AWidth"></param>
		/// <param name="AHeight"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UpDateCumulCoord(bool AWidth, bool AHeight)
		{
			int AddNext;
			// Each array gets one left/top offset per column or row, then the total. Widths 50 and
			// 80 give 0, 50, 130. The draw-info counts are set to ColCount and RowCount along the
			// way.
			if (AWidth)
			{
				WidthCumularr.Clear();
				this.FGridDrawInfo.Horz.Count = ColCount;
				WidthCumularr.Capacity = ColWidths.Count + 1;
				AddNext = 0;
				for (int i = 0; i < ColWidths.Count; i++)
				{
					WidthCumularr.Add(AddNext);
					AddNext += ColWidths[i];
				}
				WidthCumularr.Add(AddNext);
			}

			if (AHeight)
			{
				HeightCumularr.Clear();
				FGridDrawInfo.Vert.Count = RowCount;
				HeightCumularr.Capacity = RowHeights.Count + 1;
				AddNext = 0;
				for (int i = 0; i < RowHeights.Count; i++)
				{
					HeightCumularr.Add(AddNext);
					AddNext += RowHeights[i];
				}
				HeightCumularr.Add(AddNext);
			}
		}

		/// <summary>
		/// Recomputes the button rectangles of every member span from its current Rect location.
		/// Nothing happens while CellMemALL is null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void UpdateRectsBtnsAllCell()
		{
			TSpanMember T;
			if (CellMemALL == null)
				return;

			for (int i = 0; i < CellMemALL.Count; i++)
			{
				for (int j = 0; j < CellMemALL[i].Count; j++)
				{
					T = CellMemALL[i][j];
					CalcRectBtnOnCell(T, T.Rect.Location);
				}
			}

		}

		/// <summary>
		/// Попытка получить ссылку на ячейку с последних прорисованных кадров. Диапазоны должны быть проверены. Если ничего не выйдет, то получим null
		/// </summary>
		/// <param name="ACol"></param>
		/// <param name="ARow"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ICell AttemptGetICellFromOldData(int ACol, int ARow)
		{
			ICell Res = null;
			if (FSpansDataLists != null)
			{
				TSpanData T = FSpansDataLists.GetItemByColRow(ACol, ARow);
				if (T != null)
				{
					Res = T.Cell;
				}
			}
			return Res;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TSpanData AttemptGetSpanData(int ACol, int ARow)
		{
			// Unlike AttemptGetICellFromOldData, this reads FSpansDataLists directly. Callers
			// therefore need UpDateDataRegion to have created it, since it stays null when the
			// visible range is empty.
			return FSpansDataLists.GetItemByColRow(ACol, ARow);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void UpDateDataRegion(bool ANewCellSet)
		{
			// Forwards with AVertScroll set to false.
			UpDateDataRegion(ANewCellSet, false);
		}
		/// <summary>
		/// Присоздании нового набора данных, в потомке зачистить все что надо, после определить данные и вызвать инхеритед
		/// </summary>
		/// <param name="ANewCellSet"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void UpDateDataRegion(bool ANewCellSet, bool AVertScroll)
		{
			int Col;
			int Row;

			ICell CC = null;
			int CountInterval;
			int RowCountInterval;
			int BCol;
			// Кол-во интервалов по колонкам (горизонт)
			int ERow;
			int BRow;
			int ECol;
			System.WeakReference tmpWeak;
			TSpanData CellDT = null;

			// CalcDrawInfo refreshes the first and last visible cells read below.
			CalcDrawInfo(false);

			Point TAnchor = new Point(LeftColPix, TopRowPix);
			Size XSize = new Size(Width, Height);

			CellUnderMouse = null;

			// The range starts at the first visible non-fixed cell and is end-exclusive. It
			// extends two columns and one row past the last visible cell, capped at the count.
			// LastVisibleCell 10 with 50 columns gives ECol 12.
			BCol = Math.Max(FGridDrawInfo.Horz.FirstGridCell, FGridDrawInfo.Horz.FixedCount);
			BRow = Math.Max(FGridDrawInfo.Vert.FirstGridCell, FGridDrawInfo.Vert.FixedCount);
			ECol = Math.Min(FGridDrawInfo.Horz.LastVisibleCell + 2, FGridDrawInfo.Horz.Count);
			ERow = Math.Min(FGridDrawInfo.Vert.LastVisibleCell + 1, FGridDrawInfo.Vert.Count);
			CountInterval = ECol - BCol;
			RowCountInterval = ERow - BRow;

			// The old lists are always disposed. New ones exist only when both intervals are
			// positive; otherwise no data spans are built.
			if (FSpansDataLists != null)
			{
				//  Уничтожить старую колекцию CellDataALL
				FSpansDataLists.Dispose();
				FSpansDataLists = null;
			}
			if (CountInterval > 0 && RowCountInterval > 0)
			{
				FSpansDataLists = new TSpansDataLists(CountInterval, RowCountInterval);
			}

			TSettings tSettingsCellData = VisualSettings.CellData;
			TSettings tSettingsCellDataTotal = VisualSettings.CellDataTotal;
			Col = BCol;

			if (ParentOLAP.CellSet != null)
				FCellSetInternal = ParentOLAP.CellSet;
			if (FSpansDataLists != null)
			{
				for (; Col < ECol; Col++)
				{
					for (Row = BRow; Row < ERow; Row++)
					{
						CellDT = null;

						CC = null;
						tmpWeak = null;
						Point ColRow = new Point(Col, Row);
						bool AddToPool = false;
						TOICell Otmp = null;

						// A new cell set reads and pools every cell. An update looks first in the
						// OICell pool, then in the weak-reference pool, where dead entries are
						// removed, and only then in the cell set.
						if (ANewCellSet)
						{
							CC = CellSetInternal.Cells(Col, Row);
							AddToPool = true;
						}
						else
						{
							//  если просто обновление, то попытаемся взять ячейку с OICell или из CellData
							Otmp = _OIColorer.OICellPool[ColRow];
							if (Otmp != null)
							{
								CC = Otmp.Cell;
								CellDT = Otmp.SpanData;
							}
							if (CC == null)
							{
								//  может мы уже забыла ссылку но еще живем
								object SaveCellData = _CellDataPool[ColRow];
								if (SaveCellData != null)
								{
									tmpWeak = (System.WeakReference)SaveCellData;
									if (tmpWeak.Target != null)
									{
										CellDT = tmpWeak.Target as TSpanData;
										CC = CellDT.Cell;
									}
									else
									{
										CellDT = null;
										_CellDataPool.Remove(ColRow);
									}
								}
							}
							if (CC == null)
							{
								CC = CellSetInternal.Cells(Col, Row);
								//   Добавить и при этом случае
								AddToPool = true;
							}
						}

						// A span is created with the total or normal data settings. The cast to
						// IDataCell expects only data cells in the visible range.
						if (CellDT == null)
						{
							//  Ячейка пока еще не создавалась
							if (((IDataCell)CC).IsTotal)
							{
								CellDT = new TSpanData((IDataCell)CC, tSettingsCellDataTotal, TSpanType.rsDataTotal, this);
								
							}
							else
							{
								CellDT = new TSpanData((IDataCell)CC, tSettingsCellData, TSpanType.rsData, this);
								
							}
						}

						// An OICell entry and its span are linked both ways. The draw-change state
						// is reset and replaced by a similar copy from DrawDataPool.
						if (Otmp != null)
						{
							//  нам есть откуда брать
							Otmp.SpanData = CellDT;
							CellDT.OICell = Otmp;
							TDrawDataChangeAbleCell tdc = CellDT.DrawDataChangeble();
							tdc.ResetChanges();
							tdc = DrawDataPool.DataSimilarCopy(tdc);
							CellDT.DrawData.DrawDataChangeble = tdc;
						}

						// The pool holds weak references so it does not keep spans alive. An entry
						// is added only if none exists for that position.
						if (AddToPool)
						{
							//  добавить в пул старых ячеек
							if (_CellDataPool[ColRow] == null)
							{
								_CellDataPool.Add(ColRow, new WeakReference(CellDT));
							}
						}
						// Each span goes into the list of its column, at offset Col - BCol.
						FSpansDataLists[Col - BCol].Add(CellDT);
						CheckChangeDrawProperty(CellDT);
					}
				}
			}

			// Once the pool grows past 32000 entries, it is cleared entirely.
			if (_CellDataPool.Count > 32000)
			{
				_CellDataPool.Clear();
			}
			//  Почистить старые колекции
			FGridDrawInfo.Horz.FirstGridCell = 0;
			FGridDrawInfo.Vert.FirstGridCell = 0;
			FGridDrawInfo.Horz.LastVisibleCell = 0;
			FGridDrawInfo.Vert.LastVisibleCell = 0;
			// The visible range is reset to zero and, when CellDataALL exists, taken from its
			// first and last spans before the cumulative heights are refreshed.
			if (CellDataALL != null)
			{
				CellDT = CellDataALL.GetCellFirst();
				CellDataALL.FFirstCell = CellDT;
				CellDataALL.FFirstCellPoint = new Point(CellDT.Col, CellDT.Row);
				FGridDrawInfo.Horz.FirstGridCell = CellDT.Col;
				FGridDrawInfo.Vert.FirstGridCell = CellDT.Row;
				CellDT = CellDataALL.GetCellLast();
				CellDataALL.FLastCell = CellDT;
				CellDataALL.FLastCellPoint = new Point(CellDT.Col, CellDT.Row);

				FGridDrawInfo.Horz.LastVisibleCell = CellDT.Col;
				FGridDrawInfo.Vert.LastVisibleCell = CellDT.Row;
			}
			RefreshCumulHeight();
		}


		/// <summary>
		/// Задает точку левого верхнего угла ячейки
		/// </summary>
		/// <param name="ACell"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetRectCell(TCustomSpan ACell)
		{
			// The grid-space rectangle is shifted by the scroll offset. Indented member spans move
			// right and narrow by their indent: 2 indents of 10 give Left + 20 and Width - 20.
			Rectangle res = new Rectangle(ACell.Left, ACell.Top, ACell.Width, ACell.Height);
			Point LeftTopVisPos = ShiftOfMemberCell(ACell);
			res.Offset(-LeftTopVisPos.X, -LeftTopVisPos.Y);

			if (ACell is TSpanMember)
			{
				TSpanMember mem = (ACell as TSpanMember);
				if (mem.Indents > 0)
				{
					int vIndent = mem.Indents * VisualSettings.DefaultIndent;
					res = new Rectangle(res.Left + vIndent, res.Top, res.Width - vIndent, res.Height);
				}
			}

			//  добавить отступы
			ACell.Rect = res;
		}

		/// <summary>
		/// Задает точку левого верхнего угла ячейки
		/// </summary>
		/// <param name="ACell"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Point ShiftOfMemberCell(TCustomSpan ACell)
		{
			// Data spans scroll both ways. Other spans with Col <= fixed columns and Row >= fixed
			// rows take the vertical offset, and those with Col >= fixed columns and Row <= fixed
			// rows take the horizontal one. A null span gives (0,0).
			Point Result = new Point(0, 0);

			if (ACell == null)
				return new Point(0, 0);

			if (!TCommonGrid.PresentDataBIT(ACell.SpanType))
			{
				if ((ACell.Col <= GridDrawInfo.Horz.FixedCount) && (ACell.Row >= GridDrawInfo.Vert.FixedCount))
				{
					Result.Y = TopRowPix;
				}

				if ((ACell.Col >= GridDrawInfo.Horz.FixedCount) && (ACell.Row <= GridDrawInfo.Vert.FixedCount))
				{
					Result.X = LeftColPix;
				}
			}
			else
			{
				return new Point(LeftColPix, TopRowPix);
			}

			return Result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TSettings SettingsBySpanType(ICell ACell)
		{
			// The cell is mapped to a span type by TCommonWF.ToSpanType, and the settings come
			// from ParentOLAP.OLAPGridSettingsGeneral.
			return SettingsBySpanType(TCommonWF.ToSpanType(ACell));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TSettings SettingsBySpanType(TSpanType ASpanType)
		{
			return TCommonWF.SettingsBySpanType(ParentOLAP.OLAPGridSettingsGeneral, ASpanType);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TSettings SettingsBySpanType(TOLAPGridSettings AGS, ICell ACell)
		{
			// The static form takes the settings object explicitly and casts it to
			// TOLAPGridBaseSettings.
			return TCommonWF.SettingsBySpanType((TOLAPGridBaseSettings)AGS, TCommonWF.ToSpanType(ACell));
		}

		/// <summary>
		/// Прорисовать ячейку данных или Member
		/// </summary>
		/// <param name="ACell"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CanvasClipByCell(TCustomSpan ACell)
		{
			// Forwards with the second argument set to false.
			CanvasClipByCell(ACell, false);
		}
	}

	#pragma warning restore 1591
}
