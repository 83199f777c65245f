/*
 * Provides the grid's hit-testing, its in-place cell editor and its recalculation of row heights
 * and column widths. For hit-testing, FindCellAtPoint finds the span under the mouse.
 * GetDrillActionAt then checks the drill-button rectangles that PlaceDrillButtons laid out, using
 * IsDrillButtonAvailable. Editing runs EditCell → ShowEditor → PrepareEditor → UpdateEditor to
 * open the editor, and HideEditor → CloseEditor → CommitEditor → ApplyEditText to close it. The
 * edited cell is shared through t5SEzbFSqVA and rsOEzTAMPWX, where -1 means no cell, and the
 * request flag QuGEBZeQAiJ is set by ShowEditor and cleared by HideEditor. Layout runs
 * UpdateDesigner → ReCalcHeightByWidth → ReCalcHeightByWidthForCol → DoWithRowFromTo →
 * DoChangesForCell → CalcCellMinSizes, which grow the shared RowHeights and ColWidths arrays.
 */
namespace SydeMex.WinForms.Grid
{
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using SydeMex.Common;
	using SydeMex.WinForms.Grid;

	using DrillAction = SydeMex.Common.TPossibleDrillActions;

	internal partial class TInternalGrid : TInternalGridGeneral,  IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
	{
        /// <summary>
        /// Returns the first non-null span whose Rect contains the point, or null for points
        /// outside the client area or over no span. Points in the scrolling data area are searched
        /// in UBYEBUwuFic(); all other points, and data-area points when UBYEBUwuFic() is null, are
        /// searched in KIqEBX3wmvE().
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TCustomSpan FindCellAtPoint(int x, int y)
		{
            int col, row;
            TCustomSpan span = null;
            int rowCount, colCount = 0;
            System.Drawing.Point point = new System.Drawing.Point(x, y);
            Rectangle bounds = new Rectangle(0, 0, Width, Height);
            if ( bounds.Contains(point)) {
                // The data area runs from the fixed boundaries to the client edges. With
                // horizontal boundary 100, vertical boundary 40 and a 500x300 control, the point
                // (50, 20) fails this test and is searched in the header collection.
                Rectangle dataBounds = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary, GridDrawInfo.Vert.FixedBoundary, Width, Height);
                if ( dataBounds.Contains(point) && UBYEBUwuFic() != null) {
					colCount = UBYEBUwuFic().Count;
                    for (col = 0; col < colCount; ++col) {
						// Every column is scanned to the same RowCount of the collection.
						rowCount = UBYEBUwuFic().RowCount;
                        for (row = 0; row < rowCount; ++row) {
							span = UBYEBUwuFic()[col][row];
                            if (  span != null ) {
                                if ( span.Rect.Contains(point)) {
									return span;
								}
							}
						}
					}
				} else if (KIqEBX3wmvE() != null) {
					// Caps the scan at the last visible column and at the collection size:
					// LastVisibleCell 10 with 6 columns scans columns 0..5.
					int lastCol = Math.Min(GridDrawInfo.Horz.LastVisibleCell, KIqEBX3wmvE().Count - 1);
                    for (col = 0; col <= lastCol; ++col) {
						// Here each column supplies its own row count.
						int lastRow = KIqEBX3wmvE()[col].Count - 1;
                        for (row = 0; row <= lastRow; ++row) {
							span = KIqEBX3wmvE()[col][row];
                            if (span != null) {
                                if ( span.Rect.Contains(point)) {
									return span;
								}
							}
						}
					}
				}
			}
            return null;
		}

        /// <summary>
        /// Returns the drill button under the point, or esNone for a null member or a data span.
        /// Buttons are tested in the order collapse, next hierarchy, parent-child, next level, so
        /// the first hit wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DrillAction GetDrillActionAt( int x, int y, TSpanMember member)
		{
            int adjustedX = x;
            int adjustedY = y;
            DrillAction result = DrillAction.esNone;

            if ( member == null)
            {
                return result;
            }

            if (TCommonGrid.PresentDataBIT(member.SpanType))
            {
                return result;
            }

            // For a member in a scrolling column but a fixed row whose Rect starts inside the
            // fixed width, x is pulled back by the overlap. With FixedWidth 120 and Rect.X 80,
            // adjustedX = x - 40.
            if (member.Col >= FixedCols && member.Row < FixedRows)
            {
                if (FixedWidth > member.Rect.X)
                {
                    adjustedX -= FixedWidth - member.Rect.X;
                }
            }

            // The same correction applies vertically for a member in a scrolling row but a fixed
            // column.
            if (member.Row >= FixedRows && member.Col < FixedCols)
            {
                if (FixedHeight > member.Rect.Y)
                {
                    adjustedY -= FixedHeight - member.Rect.Y;
                }
            }

            if ( IsDrillButtonAvailable(DrillAction.esCollapsed, member) && TCommon.PointInRect(adjustedX, adjustedY, member.RectCollapse))
            {
                result = DrillAction.esCollapsed;
            }
            else
                if (IsDrillButtonAvailable(DrillAction.esNextHierarchy, member) && TCommon.PointInRect(adjustedX, adjustedY, member.RectCollapse))
                {
                    result = DrillAction.esNextHierarchy;
                }
                else if (IsDrillButtonAvailable(DrillAction.esParentChild, member) && TCommon.PointInRect(adjustedX, adjustedY, member.RectParendCh))
                {
                    result = DrillAction.esParentChild;
                }
                else if (IsDrillButtonAvailable(DrillAction.esNextLevel, member) && TCommon.PointInRect(adjustedX, adjustedY, member.RectNextLevl))
                {
                    result = DrillAction.esNextLevel;
                }

            return result;
		}

        /// <summary>
        /// A button is available only if its flag is in the member's PossibleDrillActions and its
        /// rectangle is not empty. If the action carries several flags, the first matching branch
        /// decides, in the order collapsed, parent-child, next level, next hierarchy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsDrillButtonAvailable(DrillAction action, TSpanMember member)
		{
            bool available = false;
            if ((action & member.PossibleDrillActions) != 0)
            {
                if ( (action & DrillAction.esCollapsed) != 0)
                {
                    available = !TCommon.IsRectEmpty(member.RectCollapse);
                }
                else if ((action & DrillAction.esParentChild) != 0)
                {
                    available = !TCommon.IsRectEmpty(member.RectParendCh);
                }
                else if ((action & DrillAction.esNextLevel) != 0)
                {
                    available = !TCommon.IsRectEmpty(member.RectNextLevl);
                }
                else if ((action & DrillAction.esNextHierarchy) != 0)
                {
                    available = !TCommon.IsRectEmpty(member.RectCollapse);
                }
            }
            else
            {
                available = false;
            }
            return available;
        }


        /// <summary>
        /// Clears all button rectangles, then lays the enabled buttons out left to right, each 3 px
        /// after the previous right edge and 1 px below the top. It returns the width used.
        /// Example: origin.X 10, Decreases.Left 4 and button width 12 give left 14, collapse at
        /// 17..29, parent-child at 32..44, and a return of 44 - 14 = 30. With no flags the return
        /// is 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int PlaceDrillButtons(TSpanMember member, Point origin)
		{
            int left, top;
            SydeMex.Common.IDrawData drawData = member.DrawData;
            System.Windows.Forms.Padding constrains = member.ConstrainsBUF;

            member.NillAllBtn();

            left = origin.X + drawData.Decreases.Left;

            top = origin.Y + constrains.Top;
            int startLeft = left;
            Size buttonSize = VisualSettings.DrillButtonSize;

            // Collapse and next hierarchy share the first slot; collapse takes it when both flags
            // are set.
            if ((member.PossibleDrillActions & DrillAction.esCollapsed) != 0)
            {
                member.RectCollapse = new Rectangle(left + 2 + 1, top + 1, buttonSize.Width, buttonSize.Height);
                left = member.RectCollapse.Right;
            }
            else
                if ((member.PossibleDrillActions & DrillAction.esNextHierarchy) != 0)
                {
                    member.RectCollapse = new Rectangle(left + 2 + 1, top + 1, buttonSize.Width, buttonSize.Height);
                    left = member.RectCollapse.Right;
                }

            if ((member.PossibleDrillActions & DrillAction.esParentChild) != 0)
            {
                member.RectParendCh = new Rectangle(left + 2 + 1, top + 1, buttonSize.Width, buttonSize.Height);
                left = member.RectParendCh.Right;
            }

            if ((member.PossibleDrillActions & DrillAction.esNextLevel) != 0)
            {
                member.RectNextLevl = new Rectangle(left + 2 + 1, top + 1, buttonSize.Width, buttonSize.Height);
                left = member.RectNextLevl.Right;
            }
            return left - startLeft;
        }

        /// <summary>
        /// When the lowest bit of Options is set, this extends the selection to the cell. Otherwise
        /// it passes the cell to a1bEMCS2J1C.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectCellsTo(Point cell)
		{
			if ((1 & (int)Options) == 1) {
                // The old selection is captured before the corners change, so both the old and the
                // new areas can be passed on below.
                Rectangle oldSelection = SelectionInternal;
                if (TCommon.PointInRect(cell.X, cell.Y, DataRectColRow)) {
                    OeCEBoTTFrI = (TPointClass)cell;
                    // A cell inside DataRectColRow that lies in a fixed column or row also moves
                    // the matching coordinate of eo5EBdv0Ho1.
                    if (cell.X < FixedCols) {
                        eo5EBdv0Ho1.X = cell.X;
                    }
                    if (cell.Y < FixedRows) {
                        eo5EBdv0Ho1.Y = cell.Y;
                    }
				} else {
                    // Outside the data rectangle both corners start at the cell. OeCEBoTTFrI is
                    // then snapped to the first scrolling column and/or row when the cell lies in
                    // the regions returned by pHyE9HGBcLq, JBQE92h3qYn or mYgE9Vicm3I.
                    eo5EBdv0Ho1 = cell;
                    OeCEBoTTFrI = (TPointClass)cell;
                    if (TCommon.PointInRect(cell.X, cell.Y, pHyE9HGBcLq())) {
						OeCEBoTTFrI.X = FixedCols;
						OeCEBoTTFrI.Y = FixedRows;
					}
                    if (TCommon.PointInRect(cell.X, cell.Y, JBQE92h3qYn())) {
						OeCEBoTTFrI.X = FixedCols;
					}
                    if (TCommon.PointInRect(cell.X, cell.Y, mYgE9Vicm3I())) {
						OeCEBoTTFrI.Y = FixedRows;
					}
				}

				TcHEMqJZdGV(SelectionInternal);
				TcHEMqJZdGV(oldSelection);
				uaXEM6FtWMn(oldSelection, SelectionInternal);
			} else {
				a1bEMCS2J1C(cell.X, cell.Y, true, true);
			}
		}

        /// <summary>
        /// Points the editor at the current Col and Row and reloads its contents, but only if that
        /// cell lies in the data rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateEditor(char? AStartChar )
		{
			Rectangle dataRect = DataRectColRow;
			// Makes the right and bottom edges inclusive. With X 2 and Width 8, column 10 passes
			// only after the increment, because Rectangle.Contains excludes the right edge.
			++dataRect.Width;
			++dataRect.Height;

			if ( !dataRect.Contains(new Point(Col, Row))) {
				return;
			}
			
			// Records the edited cell so that CommitEditor later knows where to write.
			t5SEzbFSqVA = Col;
			rsOEzTAMPWX = Row;
			wDqEzI2oQtt.Col = Col;
			wDqEzI2oQtt.Row = Row;
			wDqEzI2oQtt.UpdateContents(AStartChar);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareEditor(char? AStartChar )
		{
			// Nothing happens unless ShowEditor has already set the request flag.
			if (IsEditorRequested()) {
				pFnE9QjjP93().Font = VisualSettings.CellData.Font;
				UpdateEditor(AStartChar);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommitEditor()
		{
			// A value of -1 in either field means no cell is being edited, so nothing is
			// committed.
			if ( t5SEzbFSqVA != -1 &&  rsOEzTAMPWX != -1 ) {
				
				ApplyEditText(t5SEzbFSqVA, rsOEzTAMPWX, wDqEzI2oQtt.Text);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsEditorRequested()
        {
            // Both bit 2 of Options and the flag set by ShowEditor and cleared by HideEditor are
            // required.
            return (2 & (int)Options) != 0 && QuGEBZeQAiJ;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyEditText( int col, int row, string text ) 
		{
			// Text is applied only through the OLAPGrid handler. StartText, stored by GetEditText,
			// gives the handler the original text.
			if ( OLAPGrid != null  && OLAPGrid.PresentSetEditText) {
				TEventSetEditTextArgs args = new TEventSetEditTextArgs(this.Grid, wDqEzI2oQtt.Col, wDqEzI2oQtt.Row, wDqEzI2oQtt.StartText, text);
				try {
					OLAPGrid.SetEditText(args);
					
					// The handler decides whether NewValue is written back to the cell at col,row.
					if ( args.AllowWriteBack ) {
						((IDataCell)(Cells(col, row))).Writeback(args.NewValue, args.WriteBackMethod);
					}
				}
                finally
                {
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetEditText( int ACol, int ARow )
		{
			// Non-data cells and cells with null Data yield an empty string; otherwise the text is
			// Data.ToString().
			IDataCell dataCell = aEIEBmVJpyJ().Cells(ACol, ARow) as IDataCell;
			if ( dataCell == null ) {
				return string.Empty;
			}

			string text;
			if ( dataCell.Data == null ) {
				text = string.Empty;
			} else {
				text = dataCell.Data.ToString();
			}

			// Stored as the starting text so ApplyEditText can report the original value.
			wDqEzI2oQtt.StartText = text;
			if ( OLAPGrid != null  && OLAPGrid.PresentGetEditText ) {
				TEventGetEditTextArgs args = new TEventGetEditTextArgs(ParentOLAP, ACol, ARow, text, VisualSettings.AllowEditing);
				
				OLAPGrid.GetEditText(args);
				
				// A handler that refuses editing hides the editor and commits; the unmodified text
				// is still returned. A handler that allows editing may replace the text.
				if ( !args.AllowEditing ) {
					HideEditor(false);
				} else {
					text = args.Text;
				}
			}

			return text;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseEditor(bool quiet) 
		{
			// The commit runs only when quiet is false. The finally block clears the tracked cell
			// and hides the editor even if the commit throws.
			if ( wDqEzI2oQtt != null ) {
				try {
					if ( !quiet) {
						
						CommitEditor();
					}
				} finally {

					t5SEzbFSqVA = -1;
					rsOEzTAMPWX = -1;

					wDqEzI2oQtt.Hide();
					wDqEzI2oQtt.Col = -1;
					wDqEzI2oQtt.Row = -1;

                    // Repaints only the current cell through CCNEMQM0Ohm when both collections are
                    // non-empty, the cell set is valid and the parent is not updating; otherwise
                    // the whole control is invalidated.
                    if (xqWEBsyNBpY.Count > 0 && MkgEB2O7pRs.Count > 0 && !CellSetInvalid && !ParentOLAP.IsUpdating)
                    {
						CCNEMQM0Ohm(Col, Row);
					} else {
						Invalidate();
					}
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void HideEditor( bool Quiet )
		{
            // The flag is cleared first, even if the editor stays open, so later IsEditorRequested
            // calls return false.
            QuGEBZeQAiJ = false;
			TEditMode editMode = VisualSettings.EditorMode;
			// In InputEdit mode the editor is not closed while it has focus.
			if ( editMode == TEditMode.InputEdit) {
				if ( !pFnE9QjjP93().Focused ) {
					
					CloseEditor(Quiet);
				}
			} else {
				CloseEditor(Quiet);
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EditCell(int ACol, int ARow)
		{
			// Returns silently for a missing span or cell, and throws ArgumentException for any
			// cell that is not a data cell. Otherwise it makes the cell current and opens the
			// editor with no start character.
			TCustomSpan span = GetCellFabrica(ACol, ARow);
			if ( span == null ) {
				return;
			}

			if ( span.Cell == null ) {
				return;
			}

            if (span.Cell.CellType != TCellType.ctData)
            {
				throw new ArgumentException("Invalide CellType to edit !!!");
			}

			Col = ACol;
			Row = ARow;

			ShowEditor(default(char?));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowEditor(char? AStartChar)
        {
            // Does nothing when editing is disabled or the cell set is a single cell.
            if (VisualSettings.AllowEditing)
            {
                if ((aEIEBmVJpyJ().ColumnCount == 1 && aEIEBmVJpyJ().RowCount == 1))
                    return;

                // Must be set before PrepareEditor, which checks it through IsEditorRequested.
                QuGEBZeQAiJ = true;
                PrepareEditor(AStartChar);
                SetInplaceEditorRGN();
                TSpanData dataSpan = CellByColRow(pFnE9QjjP93().Col, pFnE9QjjP93().Row) as TSpanData;
                if (dataSpan != null)
                {
                    // Plain data spans take the CellData colors; other data spans take
                    // CellDataTotal. The background is passed through ColorBrightDown with 150.
                    TSettings settings = dataSpan.SpanType == TSpanType.rsData ? VisualSettings.CellData : VisualSettings.CellDataTotal;

                    pFnE9QjjP93().BackColor = TCommon.ColorBrightDown(settings.Background, 150);
                    pFnE9QjjP93().ForeColor = (settings.ForeColor);
                }
                pFnE9QjjP93().Show();
                pFnE9QjjP93().Invalidate();
                pFnE9QjjP93().BringToFront();
                pFnE9QjjP93().Focus();
                pFnE9QjjP93().Refresh();
                // When editing starts from a typed character, the selection is cleared and the
                // caret is placed after that first character.
                if (AStartChar != null)
                {
                    pFnE9QjjP93().DeselectAll();
                    pFnE9QjjP93().SelectionStart = 1;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ChangeInPlaceEditorText(ref string Value)
        {
			// Lets the handler replace the typed text through the ref parameter; without a handler
			// the value is unchanged.
			if ( OLAPGrid != null  && OLAPGrid.PresentChangeEditText) {
				TEventChangeEditTextArgs args = new TEventChangeEditTextArgs(this.Grid, wDqEzI2oQtt.Col, wDqEzI2oQtt.Row, Value);
				OLAPGrid.ChangeEditText(args);
				Value = args.NewValue;
			}
        }

        /// <summary>
        /// Gives the editor the scrolling data area, which excludes the fixed area and any visible
        /// scroll bar plus 1 px. Example: Width 600, FixedWidth 100 and a 17 px vertical bar give a
        /// width of 600 - 18 - 100 = 482.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetInplaceEditorRGN()
		{
			if ( wDqEzI2oQtt != null ) {
                int vertScrollWidth = 0;
                int horzScrollHeight = 0;
				if (INdE9euyCgS()) {
                    vertScrollWidth = ScrollBarV.Width + 1;
				}
				if (TlXE9KeEUYp()) {
                    horzScrollHeight = ScrollBarH.Height + 1;
				}

                // An inactive parent hides the editor with a commit and leaves RectData unchanged.
                if (!ParentOLAP.Active)
                {
                    HideEditor(false);
                    return;
                }

				Rectangle dataRect = new Rectangle(FixedWidth, FixedHeight, Width - vertScrollWidth - FixedWidth, Height - horzScrollHeight - FixedHeight);

				wDqEzI2oQtt.RectData = dataRect;
				pFnE9QjjP93().SetPosition();
				pFnE9QjjP93().Invalidate();
			}
		}


        /// <summary>
        /// Returns the column index in X and the row index in Y of a border within 2 px of the
        /// point, and -1 where there is none. It matches the cumulative width and height arrays
        /// shifted by the scroll offsets.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point FindSizingBorderAt( int x, int y )
		{
            Point nearest;
            Rectangle selectedRect;
            int inset = 0;
            int leftOffset = 0;
            int index = 0;
            nearest = new Point(-1, -1);
			Point result=nearest;
			leftOffset = LeftColPix;
			if (CellSetInvalid) {
				return result;
			}
            // Fixed columns do not scroll, so the horizontal offset is ignored left of the fixed
            // boundary. The vertical test always subtracts TopRowPix.
            if (x < GridDrawInfo.Horz.FixedBoundary + 1)
            {
				leftOffset = 0;
			}
            if (WidthCumularr.Count == 0 || HeightCumularr.Count == 0)
            {
				return result;
			}

			WidthCumularr.FindNearest(out index, x + leftOffset + 2);
			nearest.X = index;
            // Example: with LeftColPix 0 and x 79, if FindNearest yields an index whose cumulative
            // width is 80, then |80 - 0 - 79| = 1 < 2 and that index is returned. Points with x ≤
            // 2 never match.
            if (Math.Abs(WidthCumularr[nearest.X] - leftOffset - x) < 2 && x > 2)
            {
				result.X = nearest.X;
			}

			index = 0;
			HeightCumularr.FindNearest(out index, y + TopRowPix + 2);
			nearest.Y = index;
            if (Math.Abs(HeightCumularr[nearest.Y] - TopRowPix - y) < 2 && y > 2)
            {
				result.Y = nearest.Y;
			}

			// When i1gE9lkEZhI() is non-null, its rectangle is moved into client coordinates and
			// adjusted by a 2 px inset. A point strictly between its left and right cancels the
			// column match, and a point strictly between its top and bottom cancels the row match.
			if (i1gE9lkEZhI() != null ) {
				inset = 2;
				selectedRect = new Rectangle(i1gE9lkEZhI().Left - leftOffset, i1gE9lkEZhI().Top - TopRowPix, i1gE9lkEZhI().Width, i1gE9lkEZhI().Height);
				selectedRect = TCommon.RectAdd(selectedRect, inset, inset, -inset, -inset);
				if ( x > selectedRect.Left  && x < selectedRect.Right ) {
					result.X = -1;
				}

				if ( y > selectedRect.Top  && y < selectedRect.Bottom ) {
					result.Y = -1;
				}
			}

			return result;
		}

        /// <summary>
        /// Rebuilds the layout in a fixed order: save the selection, clamp the scroll offsets to ≥
        /// 0, and turn off EnabledRePaint. It then computes draw info, heights and drill buttons,
        /// and computes draw info again because the heights have changed. After that come the
        /// widths, the selection restore and the data region, then the scroll placement, and
        /// finally it turns EnabledRePaint back on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateDesigner(int ACol, bool AFullReCalc)
		{
			if ( ParentOLAP.IsUpdating ) {
				return;
			}

			// An invalid cell set clears the displayed data instead of recalculating it.
			if ( CellSetInvalid ) {
				UpdateDataToNull();
				return;
			}

            if ( CellSet.ColumnCount == 1 && CellSet.RowCount == 1 ) {
				return;
			}

            SelectionToMem(TPossibleDrillActions.esNone, new Point(-1, -1));
            TopRowPix = Math.Max(TopRowPix, 0);
            LeftColPix = Math.Max(LeftColPix, 0);
            EnabledRePaint = false;
            CalcDrawInfo(false);

            cRwE8WnjoK8();
            ReCalcHeightByWidth(ACol);
            UpdateRectsBtnsAllCell();
            ChangeBtnModeShow();

            CalcDrawInfo(false);

            if (AutoWidthsMode)
            {
                xcZE8jK7jFO();
                cRwE8WnjoK8();
            }
            else
            {
                RecalcColumnWidths();
            }

            ReStoreSelection(TGridEventType.geEndUpdate);
            // Resetting KIqEBX3wmvE() forces a full recalculation before the data region is
            // rebuilt.
            if (AFullReCalc)
            {
                KIqEBX3wmvE().ResetCalc();
            }
            UpDateDataRegion(AFullReCalc);

            // Without auto widths, heights for all fixed columns and the column widths are
            // recomputed again after the data region has changed.
            if (!AutoWidthsMode )
            {
                ReCalcHeightByWidth(-1);
                RecalcColumnWidths();
            }

            UpdateScrollRegionPlacement();
            EnabledRePaint = true;

            yWlEMVJp0lg();
            eWNEMsfthgU();
            Od2EM2P32ew();
            IM2EMwNUh4d();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecalcColumnWidths()
        {
            // Runs xcZE8jK7jFO, then ko7E9DQT7Vo over indices 1 to xqWEBsyNBpY.Count - 1.
            xcZE8jK7jFO();
            ko7E9DQT7Vo(1, xqWEBsyNBpY.Count - 1);
        }

        internal override TDrawDataPool DrawDataPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m1nEzj3aENl;
            }
        }


        /// <summary>
        /// Builds draw-cell arguments only when needed. Font overrides come from the data cell,
        /// with each missing part taken from the arguments' default font. A fore or back color
        /// counts when the cell sets a non-empty color that differs from the current draw data.
        /// Color changes mark the cell modified; a font override alone does not. When DrawCell has
        /// a handler, the arguments are always created and the event is raised. Finally the
        /// changeable part is copied into DrawData, Modify is merged in, and the arguments are
        /// disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool CheckChangeDrawPropertyEVENT(TCustomSpan ACell)
		{
            bool changed = true;
			bool modified = false;
			TEventDrawCellArgs eventDrawCellArgs = null;

			IDataCell dataCell = ACell.Cell as IDataCell;
			if ( dataCell != null ) {

				bool hasFontFamily = !string.IsNullOrEmpty(dataCell.FontFamily);
				bool hasFontSize = dataCell.FontSize != null;
				bool hasFontStyle = dataCell.FontStyle != null;

				if ( hasFontFamily || hasFontSize || hasFontStyle ) {
					eventDrawCellArgs = new TEventDrawCellArgs(ParentOLAP, ACell);
					eventDrawCellArgs.Font = new Font(hasFontFamily ? dataCell.FontFamily : eventDrawCellArgs.Font.FontFamily.Name, hasFontSize ? (float)dataCell.FontSize.Value : eventDrawCellArgs.Font.Size, hasFontStyle ? dataCell.FontStyle.Value : eventDrawCellArgs.Font.Style);
				}

				TDrawData drawData = ACell.DrawData;
				if ( dataCell.ForeColor != Color.Empty  && !TCommon.ColorEquals(drawData.ForeColor, dataCell.ForeColor) ) {
					// changed is always true, so this sets modified. Example: cell ForeColor red
					// over black draw data gives modified true.
					modified |= changed;
					eventDrawCellArgs = eventDrawCellArgs ?? new TEventDrawCellArgs(ParentOLAP, ACell);
					eventDrawCellArgs.ForeColor = dataCell.ForeColor;
				}

				if ( dataCell.BackColor != Color.Empty  && !TCommon.ColorEquals(drawData.Background, dataCell.BackColor)  ) {
					modified |= changed;
					eventDrawCellArgs = eventDrawCellArgs ?? new TEventDrawCellArgs(ParentOLAP, ACell);
					eventDrawCellArgs.BackColor = dataCell.BackColor;
				}
			}

			if ( ParentOLAP.PresentDrawCell ) {
				eventDrawCellArgs = eventDrawCellArgs ?? new TEventDrawCellArgs(ParentOLAP, ACell);
				modified |= RaiseDrawCell(ACell, modified, eventDrawCellArgs);
			}

			if ( eventDrawCellArgs != null ) {
				ACell.DrawData.DrawDataChangeble = eventDrawCellArgs.ChangablePart;
				modified |= eventDrawCellArgs.Modify;
				eventDrawCellArgs.Dispose();
				eventDrawCellArgs = null;
			}
            return modified;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RaiseDrawCell(TCustomSpan span, bool modified, TEventDrawCellArgs args)
		{
            // The result is the handler's Modify. CalcedSizesText stays true only when the handler
            // reports a modification, so otherwise the sizes are measured again on the next pass.
            ParentOLAP.DrawCell(args);
            modified = args.Modify;
            span.CalcedSizesText = (modified && span.CalcedSizesText);
            return modified;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CalcCellMinSizes(TCustomSpan span)
		{
            bool result = false;
			// Each span is measured once; CalcedSizesText, set at the end, makes later calls
			// no-ops until it is cleared.
			if (span.CalcedSizesText) {
                return result;
			}

			if ( !span.CalcedSizesText) {
				bool useDefaultSize = false;
                // asNone always uses default sizes. asAllCellsExceptColumnHeader uses defaults for
                // level captions and for member or total spans in the column area. Other modes
                // measure the span.
                switch (VisualSettings.AutoSizeCellsMode)
                {
					case TAutoSizeCellsMode.asNone:
						useDefaultSize = true;
						break;
					case TAutoSizeCellsMode.asAllCellsExceptColumnHeader:
						if (span.Cell.CellType == SydeMex.Common.TCellType.ctLevel && span.SpanType == TSpanType.rsCaption && span.Cell is T_LevelCell)
                        {
                            useDefaultSize = true;
						}
						else if (span.Cell.CellType == TCellType.ctMember && (span.SpanType == TSpanType.rsMember || span.SpanType == TSpanType.rsTotal) && span.Cell is T_MemberCell)
                        {
                            useDefaultSize = ((T_MemberCell)span.Cell).Area == TLayoutArea.laColumn;
						}
						break;
				}

                // Measuring happens in auto-widths mode for non-default spans, and for every level
                // cell regardless of mode.
                if (AutoWidthsMode && !useDefaultSize || (span.Cell != null && span.Cell.CellType == SydeMex.Common.TCellType.ctLevel))
                {
					int width = ColWidths[span.Col];
					Size minSize;

					if ( TCommonGrid.PresentDataBIT(span.SpanType) ) {
                        W3NE8mT8jkS(span, true);
						
						qUwE8SgNE11( span , width);
					} else {
                        W3NE8mT8jkS(span, true);
						TSpanMember member = span as TSpanMember;
						if ( member != null ) {
							// Members get minAvalW of extra width before measuring, and their
							// drill buttons are placed at the span's location.
							width+=member.minAvalW;
                            W3NE8mT8jkS(member, true);
                            
							qUwE8SgNE11( member , width );
							
							Point location = span.Rect.Location;
							PlaceDrillButtons(member, location);
						}
					}

					minSize = span.MinSize;
					// Only single-row and single-column spans grow the shared heights and widths;
					// Math.Max keeps the largest span in each row or column. Level cells also
					// raise kPnEBHVAMtP.
					if ( span.RowSpan == 1 ) {
						RowHeights[span.Row] = Math.Max(RowHeights[span.Row], minSize.Height);
						if ( span.Cell != null  && span.Cell.CellType == SydeMex.Common.TCellType.ctLevel ) {
							kPnEBHVAMtP[span.Row] = Math.Max(kPnEBHVAMtP[span.Row], minSize.Height);
						}
					}

					if ( span.ColSpan == 1 ) {
						ColWidths[span.Col] = Math.Max(ColWidths[span.Col], minSize.Width);
					}

					// Without hyphenation the text cannot wrap, so its minimum width raises both
					// column minimums.
					if ( !span.DBU.AllowHyphernation ) {
						if ( KIqEBX3wmvE()[span.Col].minWidthColumn < minSize.Width ) {
							KIqEBX3wmvE()[span.Col].minWidthColumn = minSize.Width;
						}

						if ( fwGEBwTpXtE[span.Col] < minSize.Width ) {
							fwGEBwTpXtE[span.Col] = minSize.Width;
						}
					}
				} else {
					// The default path ensures the default row height and column width and resets
					// both column minimums to __ColumnWidthMin.
					RowHeights[span.Row] = Math.Max(RowHeights[span.Row], VisualSettings.DefaultRowHeight);
					ColWidths[span.Col] = Math.Max(ColWidths[span.Col], VisualSettings.DefaultColumnWidth);
					fwGEBwTpXtE[span.Col] = TOLAPGridBaseSettings.__ColumnWidthMin;

					KIqEBX3wmvE()[span.Col].minWidthColumn = TOLAPGridBaseSettings.__ColumnWidthMin;
				}
				span.CalcedSizesText = true;
			}
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DoChangesForCell(TCustomSpan ACell, TIntArray Aia, bool AOneColumn)
		{
			// Null, disposed and invalid spans are ignored.
			if ( ACell == null ) {
				return;
			}

			if ( ACell.IsDisposed ) {
				return;
			}

			if ( !ACell.IsValidChangableData ) {
				return;
			}

            int filteredWidth;

			SetRectCell(ACell);

            CalcCellMinSizes(ACell);

            // Stops when the column width is unchanged since this span was last processed;
            // LastWidth is stored at the end.
            if (ACell.LastWidth == ColWidths[ACell.Col])
            {
				return;
			}

            TSpanMember member = null;
			if ( !TCommonGrid.PresentDataBIT(ACell.SpanType) ) {
				member = ACell as TSpanMember;
			}

			qUwE8SgNE11(ACell, 0);

			filteredWidth = 0;

			if ( member != null ) {
				
				filteredWidth = VisualSettings.FilteredWidth(member);
			}

            int position;
			Size minSize = ACell.MinSize;
			// The first cell seen in a row resets that row's height rather than growing it. Aia
			// records the row, so later cells in the same row only grow it. Example: row 5 first
			// seen with a minimum height of 18 is set to 18; a later cell with minimum height 22
			// changes it only through MinSizeFULL or filteredWidth.
			if ( !Aia.FindNearest(out position, ACell.Row) ) {
                if (!TCommonGrid.PresentDataBIT(ACell.SpanType))
                {
                    if (AOneColumn)
                    {
                        if (member.RowSpan == 1)
                        {
                            RowHeights[member.Row] = minSize.Height;
                        }
                    } else if (member.RowSpan == 1)
                    {
                        RowHeights[member.Row] = minSize.Height;
                    } else if (member.Row >= GridDrawInfo.Vert.FixedCount)
                    {
                        RowHeights[member.Row] = Math.Min(VisualSettings.DefaultRowHeight, minSize.Height);
                    } else
                    {
                        RowHeights[member.Row] = Math.Max(kPnEBHVAMtP[member.Row], minSize.Height);
                    }
				} else {
					RowHeights[ACell.Row] = minSize.Height;
				}
				Aia.Add(ACell.Row);
			}

            if (ACell.RowSpan == 1)
            {
				Size minSizeFULL = ACell.MinSizeFULL;

                if (AutoWidthsMode)
                {
					RowHeights[ACell.Row] = Math.Max(RowHeights[ACell.Row], minSizeFULL.Height);
				}
			}

			// The row is also made tall enough for the member's filtered width; data spans use 0
			// here.
			RowHeights[ACell.Row] = Math.Max(RowHeights[ACell.Row], filteredWidth);
			ACell.LastWidth = ColWidths[ACell.Col];
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DoWithRowFromTo(int AACol, int AFrom, int ATo, TIntArray AIA, bool AOneColumn )
		{
            TCustomSpan span;
            // Processes rows AFrom to ATo inclusive, skipping positions with no span.
            for ( int row = AFrom; row <= ATo; row = row + 1 ) {
				span = GetCellFabrica(AACol, row, false);
				if ( span != null ) {
					DoChangesForCell(span, AIA, AOneColumn);
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReCalcHeightByWidthForCol(int ACol, TIntArray AWasChanged, bool AOneColumn)
		{
			// Nothing is recalculated when auto-sizing is off.
			if ( VisualSettings.AutoSizeCellsMode == TAutoSizeCellsMode.asNone ) {
				return;
			}

            int lastRow;
			int lastFixedRow = GridDrawInfo.Vert.FixedCount - 1;
			// Scrolling rows start one row above FirstGridCell but never inside the fixed rows.
			// With FixedCount 2, FirstGridCell 10 gives firstRow 9 and FirstGridCell 2 gives
			// firstRow 2.
			int firstRow = Math.Max(lastFixedRow + 1, GridDrawInfo.Vert.FirstGridCell - 1);

			// Fixed header rows are skipped in the mode that excludes column headers.
			if ( VisualSettings.AutoSizeCellsMode != TAutoSizeCellsMode.asAllCellsExceptColumnHeader ) {
				DoWithRowFromTo(ACol, 0, lastFixedRow, AWasChanged, AOneColumn);
			}

            // Auto widths process rows up to Vert.Count; otherwise only up to the last visible
            // row.
            if (AutoWidthsMode)
            {
				lastRow = GridDrawInfo.Vert.Count;
            } else
            {
				lastRow = GridDrawInfo.Vert.LastVisibleCell;
			}
            DoWithRowFromTo(ACol, firstRow, lastRow, AWasChanged, AOneColumn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ReCalcHeightByWidth(int ACol)
		{
			// Without auto widths, only the fixed rows 0 to RmAEBacvhfw.Vert.FixedCount are
			// processed, for the given column or, when ACol is -1, for every fixed column.
			if ( !AutoWidthsMode ) {
                TIntArray changedRows = new TIntArray(0);
				changedRows.Sort();

                if (ACol != -1)
                {
					DoWithRowFromTo(ACol, 0, RmAEBacvhfw.Vert.FixedCount, changedRows, false);
				} else {
					for ( int i = 0; i < RmAEBacvhfw.Horz.FixedCount; i++ ) {
						DoWithRowFromTo(i, 0, RmAEBacvhfw.Vert.FixedCount, changedRows, false);
					}
				}

				ColumnResize(ACol);
			} else {
				if ( VisualSettings.AutoSizeCellsMode != TAutoSizeCellsMode.asNone ) {
					cRwE8WnjoK8();

                    // One changedRows array is shared across all columns, so each row's height is
                    // reset once and then only grown.
                    TIntArray changedRows = new TIntArray(0);
                    changedRows.Sort();
                    if (ACol != -1)
                    {
						ReCalcHeightByWidthForCol(ACol, changedRows, true);
					} else {
						// For -1, fixed columns are processed right to left, then visible
						// scrolling columns from LastVisibleCell down to FirstGridCell.
						int col = GridDrawInfo.Horz.FixedCount - 1;
						while ( col >= 0 ) {
							ReCalcHeightByWidthForCol(col--, changedRows, false);
						}

						col = GridDrawInfo.Horz.LastVisibleCell;
						while ( col >= GridDrawInfo.Horz.FirstGridCell ) {
							ReCalcHeightByWidthForCol(col--, changedRows, false);
						}
					}
				}

				ColumnResize(ACol);
			}
		}
	}
}
