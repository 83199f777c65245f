/*
 * Handles mouse input for the grid and rebuilds its header spans after a data change. A press
 * works out from the pointer and the active span whether to start a cell, row or column selection,
 * a drill action, a sort change, a fact drag or column sizing, and records the choice in
 * GridState. The release then finishes that work, such as applying a new column width or clearing
 * the drag span, and always returns GridState to gsNormal. UpDateSpanData clears per-cellset state
 * and calls UpdateMemberCells, which rebuilds sizes, spans, filter buttons and page cells before
 * the layout passes run in a fixed order. PageCells and PageCells_UniqueFocused carry pager
 * controls across rebuilds so that the focused pager can be marked as edited again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SydeMex.Common;
using System.Drawing.Drawing2D;

namespace SydeMex.WinForms.Grid
{
	// ---------------------------------------------------------------- \\
	//                        TInternalGrid                             \\
	// ---------------------------------------------------------------- \\
	internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
	{
		#region Variables
		/// <summary>
		/// Unique member name of the pager whose page cell should be edited again after a rebuild.
		/// last_step_2007 compares it with each PageCell key's parent member and clears it when
		/// nothing matches.
		/// </summary>
		internal string PageCells_UniqueFocused
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return MyjEzsaMTn8; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { MyjEzsaMTn8 = value; }
		}

		/// <summary>
		/// Maps each pager member cell to its PageCell control. There is no setter, so the same
		/// dictionary is reused. UpdateMemberCells disposes and clears every entry before
		/// AddPageCellMember fills it again.
		/// </summary>
		internal Dictionary<IMemberCell, PageCell> PageCells
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return UUIEz2ABnWk; }
		}
        #endregion

	    #region OnMouse... and virtual	
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowDragHint(Point pos)
		{
            Rectangle clntrct = DataRectColRow;
            // The zone is converted with SpanSurfaceRectFromRealRect before pos is compared
            // against its edges.
            Rectangle rctDataZone = SpanSurfaceRectFromRealRect(clntrct);
            Point newMouseLastMove = YjuEBY7iGBF;

            if (pos.X < rctDataZone.X)
                newMouseLastMove.X--;

            if (pos.X > rctDataZone.Right)
                newMouseLastMove.X++;

            if (pos.Y < rctDataZone.Y)
                newMouseLastMove.Y--;

            if (pos.Y > rctDataZone.Bottom)
                newMouseLastMove.Y++;

            ScrollByMouseMove(newMouseLastMove);
	    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle CalcDataRectColRow()
        {
            TgGridAxisDrawInfo h = GridDrawInfo.Horz;
            TgGridAxisDrawInfo v = GridDrawInfo.Vert;
            // A scrollbar's size is subtracted only while it is visible, so the rectangle grows
            // when a scrollbar disappears.
            int vpBottom = Height - (ScrollBarH.Visible ? ScrollBarH.Height : 0);
            int vpRight = Width - (ScrollBarV.Visible ? ScrollBarV.Width : 0);

            return new Rectangle(h.FixedBoundary, v.FixedBoundary, vpRight - h.FixedBoundary, vpBottom - v.FixedBoundary);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {

            YcoEzu9g3jB.Enabled = false;
            HideEditor(false);

            if (ToolTip.Visible)
                ToolTip.DeActivateHint();

            OIColorer.Hide();
            ToolTipObject = null;

            TPossibleDrillActions act;

            // MouseLastDown keeps raw client coordinates. pnt is the converted position that
            // CellSelect and the sort and drill calls receive.
            MouseLastDown = new Point(e.X, e.Y);

            Point pnt = MouseCoordInternal(e.X, e.Y);
            // With an invalid cellset all click handling is skipped, but the parent notification
            // below still runs.
            if (!CellSetInvalid)
            {
                // colrow.X of -1 takes the normal click path. Any other value is treated as a
                // column border, and the column at colrow.X - 1 (clamped to 0) is sized or
                // auto-fitted.
                Point colrow = CalcColRowPoint(e.X, e.Y);

                // At most one of these casts succeeds. Both are null when there is no active span
                // or it is of another span type.
                TSpanMember spmember = ActiveSpan as TSpanMember;
                TSpanData spdata = ActiveSpan as TSpanData;

                switch (e.Button)
                {

                    // user click in left button
                    case MouseButtons.Left:
                        {
                            // Only click counts 1 and 2 are handled. Other counts do nothing
                            // beyond the common notification.
                            switch (e.Clicks)
                            {
                                // clicks
                                case 1: // single click
                                    if (colrow.X == -1)
                                    {
                                        if (!Focused)
                                            Focus();

                                        Point colrowex;

                                        // The mode comes from the active span's position relative
                                        // to the fixed rows and columns. See
                                        // CurrentSelectionObject.
                                        TInternalGridSelectionMode selectionMode = CurrentSelectionObject(out colrowex);

                                        switch (selectionMode)
                                        {
                                            case TInternalGridSelectionMode.Data:

                                                // gsSelecting is set before CellSelect. OnMouseUp
                                                // relies on this state to replay a final move at the
                                                // release point.
                                                GridState = TrsGridState.gsSelecting;
                                                CellSelect(pnt.X, pnt.Y, true, true);

                                                break;

                                            case TInternalGridSelectionMode.Rows:

                                                // Whole-row selection needs Shift and at least two
                                                // non-fixed columns. It selects the clicked row from
                                                // the first data column to the last column.
                                                if ((FixedCols < ColCount - 1) && ((Control.ModifierKeys == Keys.Shift)))
                                                {
                                                    GridState = TrsGridState.gsSelectingRows;
                                                    CellSelect(FixedCols, pnt.Y, true, true);
                                                    CellSelectEndRC(new Point(ColCount - 1, pnt.Y));
                                                }
                                                break;
                                            case TInternalGridSelectionMode.Columns:

                                                // Mirrors the row case. With Shift and at least two
                                                // non-fixed rows, it selects the clicked column from
                                                // the first data row to the last row.
                                                if ((FixedRows < RowCount - 1) && ((Control.ModifierKeys == Keys.Shift)))
                                                {
                                                    GridState = TrsGridState.gsSelectingCols;
                                                    CellSelect(pnt.X, FixedRows, true, true);
                                                    CellSelectEndRC(new Point(pnt.X, RowCount - 1));
                                                }
                                                break;

                                            default: 
                                                if (spdata != null && VisualSettings.AllowEditing && QuGEBZeQAiJ && pnt != YjuEBY7iGBF)
                                                {
                                                    CellSelect(pnt.X, pnt.Y, true, true);
                                                    EditCell(default(Char?));
                                                }
                                                break;
                                        }

                                        // Drill, sort and drag handling runs only when no
                                        // selection started on this click and the active span is a
                                        // member. Header clicks without Shift therefore reach
                                        // here.
                                        if ((GridState != TrsGridState.gsSelecting) &&
                                            (GridState != TrsGridState.gsSelectingCols) &&
                                            (GridState != TrsGridState.gsSelectingRows) && 
                                            spmember != null)
                                        {
                                            // Priority is drill first. Next comes a sort-condition
                                            // change, but only when the span has no drill actions.
                                            // Otherwise a fact drag is tried. NextDrillAction is
                                            // called again to fetch the action it just tested.
                                            if (NextDrillAction() != TPossibleDrillActions.esNone)
                                            {
                                                act = NextDrillAction();
                                                SelectionToMem(act, pnt);
                                                ((IMemberCell)CellSet.Cells(spmember.Col, spmember.Row)).DrillAction(act);
                                            }
                                            else
                                            {
                                                if (IsEqualDrillSortCondition(spmember) && spmember.PossibleDrillActions == TPossibleDrillActions.esNone)
                                                {
                                                    SelectionToMem(TPossibleDrillActions.esNone, pnt);
                                                    // The sort condition advances for the column pnt.X,
                                                    // after SelectionToMem records the selection with
                                                    // esNone.
                                                    TSpansMemberLists.NextSortCondition(CellSet, pnt.X);
                                                }
                                                else
                                                {
                                                    // FindHotFact fills HotFactSpan, and a drag begins
                                                    // only if HotFact is then non-null. The drag stores
                                                    // ActiveSpan in DraggingSpan, which OnMouseUp clears
                                                    // and repaints, and creates a new rsHintDrag
                                                    // parented to the grid.
                                                    HotFactSpan = FindHotFact();
                                                    if (HotFact != null)
                                                    {
                                                        GridState = TrsGridState.gsDrag;
                                                        DraggingSpan = ActiveSpan;

                                                        mPqEzmXaqyX = new rsHintDrag();
                                                        mPqEzmXaqyX.Parent = this;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Header sizing start
                                        if (ActiveCellSet.ColumnCount > 0 && ActiveCellSet.RowCount > 0)
                                        {
                                            // OnMouseUp measures the drag as e.X - SizingOrigin.X
                                            // and adds it to the width saved below.
                                            BeginColumnSizing(new Point(e.X, e.Y));

                                            // FB9Ez3XAIIh keeps the index of the column being
                                            // sized and JB1EzeqdWoq its width at the press. Both
                                            // are read back in OnMouseUp. Example: colrow.X = 3
                                            // sizes column 2; colrow.X = 0 sizes column 0.
                                            FB9Ez3XAIIh = Math.Max(colrow.X - 1, 0);
                                            JB1EzeqdWoq = ColWidths[FB9Ez3XAIIh];

                                            GridState = TrsGridState.gsColSizing;

                                            // Without live refresh, a TSizeingLine is created
                                            // once, reused on later presses and placed one pixel
                                            // right of the pointer. OnMouseUp hides it. The column
                                            // width itself changes only on release.
                                            if (!VisualSettings.RefreshOnResize)
                                            {
                                                if (wscEzFKe7FG == null)
                                                    wscEzFKe7FG = new TSizeingLine();
                                                wscEzFKe7FG.Init(this, FB9Ez3XAIIh);
                                                wscEzFKe7FG.Left = e.X + 1;
                                                wscEzFKe7FG.Show();
                                            }
                                        }
                                    } // colrow.x == -1
                                    break; // single click

                                case 2: // double click
                                    {
                                        // A double click on a column border auto-fits that column,
                                        // unless the active cellset has exactly one column or one
                                        // row. Otherwise a member span runs its own drill actions,
                                        // caption spans are ignored, and any other position opens
                                        // the editor.
                                        if ((ActiveCellSet.ColumnCount != 1) && (ActiveCellSet.RowCount != 1) && (colrow.X > -1))
                                        {

                                            int currentColumn = Math.Max(colrow.X - 1, 0);

                                            // The same RememberAndForget call on n2nEzx3VxN0
                                            // precedes the width change in OnMouseUp as well.
                                            n2nEzx3VxN0.RememberAndForget(currentColumn);

                                            // autowidth

                                            DefineWidthOfCol(currentColumn);

                                            // UpdateDesigner receives the changed column, as it
                                            // does after a manual resize in OnMouseUp.
                                            UpdateDesigner(currentColumn, true);

                                        }
                                        else
                                            if (spmember != null)
                                            {
                                                if (spmember.SpanType != TSpanType.rsCaption)
                                                {
                                                    // The drill runs inside a ParentOLAP
                                                    // BeginUpdate/EndUpdate pair. UpDateSpanData returns
                                                    // immediately whenever ParentOLAP.IsUpdating is
                                                    // true.
                                                    LastOperation = TGridEventType.geDrillAction;
                                                    ParentOLAP.BeginUpdate();

                                                    // A double click applies the span's full
                                                    // PossibleDrillActions, whereas a single click uses
                                                    // NextDrillAction.
                                                    act = spmember.PossibleDrillActions;
                                                    SelectionToMem(act, pnt);

                                                    ((IMemberCell)CellSet.Cells(spmember.Col, spmember.Row)).DrillAction(act);

                                                    ParentOLAP.EndUpdate();
                                                }
                                            }
                                            else
                                            {

                                                OpenEditor(default(Char?));
                                            }
                                    }
                                    break;

                            }// mouse clicks
                        }
                        break;

                    // user click in right button
                    case MouseButtons.Right:
                        {
                            switch (e.Clicks)
                            {
                                case 1: // single click
                                    {
                                        if (colrow.X == -1)
                                        {
                                            if (!Focused)
                                                Focus();
                                            // A right click selects only on a data span, and only
                                            // when the colorer's selection mode is RightButton.
                                            // With Shift it extends the current selection to pnt
                                            // through CellSelectEndRC; otherwise it starts a new
                                            // one. A right double click does nothing.
                                            if ((ActiveSpan != null) && (ActiveSpan is TSpanData) && (OIColorer.ColorerOptions.SelectionMode == TConditionalSelectionMode.RightButton))
                                            {
                                                GridState = TrsGridState.gsSelecting;
                                                if ((Control.ModifierKeys == Keys.Shift))
                                                    CellSelectEndRC(pnt);
                                                else
                                                    CellSelect(pnt.X, pnt.Y, true, true);
                                            }
                                        }

                                    }
                                    break;

                                case 2: // double click
                                    break;
                            }
                        }
                        break;


                }; // switch (case e.Button of)
            } // CellSetInvalid

            // The arguments carry the active span's cell and rectangle when there is one;
            // otherwise they carry only the mouse data.
            TEventMouseDownArgs ed;
            if (ActiveSpan != null)
                ed = new TEventMouseDownArgs(ActiveSpan.Cell, e, ActiveSpan.Rect);
            else
                ed = new TEventMouseDownArgs(e);

	        ParentOLAP.MouseDownGRID(this, ed);

            base.OnMouseDown(e);
           
        }

        /// <summary>
        /// Returns the object of the current selection and it's column and row indexes if applicable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TInternalGridSelectionMode CurrentSelectionObject(out Point pCurrentCoords)
        {
            pCurrentCoords = new Point(-1, -1);

            if (ActiveSpan == null) return TInternalGridSelectionMode.None;
            // Coordinates are filled early for the Data and member cases. They are reset below
            // when no mode applies, so callers see (-1, -1) with None.
            pCurrentCoords = new Point(ActiveSpan.Col, ActiveSpan.Row);

            if (ActiveSpan is TSpanData) return TInternalGridSelectionMode.Data;

            TSpanMember currentMember = ActiveSpan as TSpanMember;
            if (currentMember != null)
            {
                if ((currentMember.Col + currentMember.ColSpan - 1) == FixedCols - 1 && (currentMember.Row > FixedRows - 1))
                    return TInternalGridSelectionMode.Rows;
                if (currentMember.Col > FixedCols - 1 && (currentMember.Row + currentMember.RowSpan - 1) == FixedRows - 1)
                    return TInternalGridSelectionMode.Columns;
            }
            pCurrentCoords = new Point(-1, -1);
            return TInternalGridSelectionMode.None;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e)
		{
            TEventMouseUpArgs ed;
            SetScrollBarsTimer(false);

            // MouseLastMove, not the release point, picks the span, so the test below uses the
            // cell under the last processed move.
            Point pnt = MouseCoordInternal(MouseLastMove.X, MouseLastMove.Y);

            TCustomSpan selectedSpan = CellByColRow(pnt.X, pnt.Y);
            
            if (wscEzFKe7FG != null)
                wscEzFKe7FG.Hide();

            switch (GridState)
            {
                case TrsGridState.gsSelecting:
                    // If the release is over a span whose type passes PresentDataBIT, OnMouseMove
                    // receives the release position while GridState is still gsSelecting. The
                    // state is reset only at the end of this method.
                    if (selectedSpan != null && TCommonGrid.PresentDataBIT(selectedSpan.SpanType))
                        OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
                    break;

                case TrsGridState.gsColSizing:
                    // Example: a starting width of 80, SizingOrigin.X of 200 and a release at e.X
                    // 230 give 110. The width is applied only strictly between y44EzomGn8U and
                    // __MaxColWidth; otherwise the column keeps its old width and nothing is
                    // recorded.
                    int newSize = JB1EzeqdWoq + e.X - SizingOrigin.X;

                    if (newSize > y44EzomGn8U && newSize < __MaxColWidth)
                    {
                        // The old width goes to n2nEzx3VxN0 before the change. It is recorded even
                        // when the new width turns out equal and ColWidths is left untouched.
                        n2nEzx3VxN0.RememberAndForget(FB9Ez3XAIIh);
                        n2nEzx3VxN0.NewDataAdd(FB9Ez3XAIIh, JB1EzeqdWoq);

                        if (ColWidths[FB9Ez3XAIIh] != newSize)
                        {
                            ColWidths[FB9Ez3XAIIh] = newSize;

                            UpdateDesigner(FB9Ez3XAIIh, true);
                        }
                    }
                    break;

                case TrsGridState.gsDrag:

                    // The coordinates are saved before DraggingSpan is cleared, so the former drag
                    // cell can still be invalidated and repainted.
                    Point poststart = new Point(DraggingSpan.Col, DraggingSpan.Row);
                    DraggingSpan = null;
                    InvalidateCell(poststart.X, poststart.Y);

                    break;
            }

            // A released drag skips MouseUpM. Every other state notifies the parent with the
            // active span's cell, when there is one.
            if (GridState != TrsGridState.gsDrag)
            {
                if (ActiveSpan != null)
                    ed = new TEventMouseUpArgs(ActiveSpan.Cell, e, ActiveSpan.Rect);
                else
                    ed = new TEventMouseUpArgs(e);

                ParentOLAP.MouseUpM(ed);
            }

            // Reset for every state, so the next press starts from gsNormal.
            GridState = TrsGridState.gsNormal;

            base.OnMouseUp(e);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseWheel(MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (e.Delta < 0)
                    MouseWheelScrollInGridRegion(TSpanDirect.rsLeft);
                else MouseWheelScrollInGridRegion(TSpanDirect.rsRight);
            }
            else if (e.Delta < 0)
                MouseWheelScrollInGridRegion(TSpanDirect.rsBottom);
            else MouseWheelScrollInGridRegion(TSpanDirect.rsTop);

	        base.OnMouseWheel(e);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs e)
		{
			if (Focused)
                HideTypedText();
	        if (HintWindow.Visible)
                HintWindow.DeActivateHint();
            if (!TCommon.PointInRectReal(MouseLastMove, ClientRectangle) && ToolTip.Visible)
                ToolTip.DeActivateHint();

            if (HotFactLast != null)
		        ToolTipObjectLast = new VisualType(HotFactLast);
            TCustomSpan span;
            Point poststart;
            if (HotFactObject != null)
            {
                HotFactObject = null;
                span = ActiveSpan;
                poststart = new Point(span.Col, span.Row);
                InvalidateCell(poststart.X, poststart.Y);

                span = HotFactLast;
                poststart = new Point(span.Col, span.Row);
                InvalidateCell(poststart.X, poststart.Y);
            }
            if (GridState != TrsGridState.gsDrag && DraggingSpan != null)
            {
                poststart = new Point(DraggingSpan.Col, DraggingSpan.Row);
                DraggingSpan = null;
                InvalidateCell(poststart.X, poststart.Y);
            }
            if (HotFactLast != null)
            {
                Button_CELLHOT = null;
                RecalcDrillButtonsOnScroll(HotFactLast);
            }
            // Unless all buttons are always shown, DrillButtonsShowMode is switched to rsBtnNone
            // only for this recalculation, so HotFactLast's drill buttons are laid out as hidden.
            // The original mode is restored right after.
            if ((HotFactLast != null) && (VisualSettings.DrillButtonsShowMode != TrsModeShowMembers.rsAlwaysAllBtns))
            {
                TrsModeShowMembers bak = VisualSettings.DrillButtonsShowMode;
                VisualSettings.DrillButtonsShowMode = TrsModeShowMembers.rsBtnNone;
                RecalcDrillButtonsOnScroll(HotFactLast);
                VisualSettings.DrillButtonsShowMode = bak;
	            SpREBB2Y04g = null;
            }
            // Leaving always ends the current interaction state: Current is cleared, GridState
            // returns to gsNormal and the default cursor is restored before the parent is told.
            Current = null;
            
            GridState = TrsGridState.gsNormal;
            Cursor = Cursors.Default;
            
            ParentOLAP.MouseLeaveM(e);

            base.OnMouseLeave(e);
		}
        #endregion

        #region UpDate...
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpDateSpanData(TGridEventType AGridEventType)
		{
            if (ParentOLAP.IsUpdating)
            {
                return;
            }

            EnabledRePaint = false;
			GridState = TrsGridState.gsUpdating;
			
			SuspendLayout();

		    // When zgyEz4aVHiK is set, the colorer's cell pool is emptied and the colorer is
		    // hidden before any rebuild.
		    if (zgyEz4aVHiK != null )
		    {
		        // clears all
                OIColorer.OICellPool.ClearAll();
		        OIColorer.Hide();
		    }

		    // An invalid cellset ends here after UpdateDataToNull, without clearing the size
		    // arrays or spans below.
		    if (CellSetInvalid)
			{
				UpdateDataToNull();
				GridState = TrsGridState.gsNormal;
				EnabledRePaint = true;
				ResumeLayout(false);
                Invalidate();
				return;
			}

            // These four arrays are cleared here and then recreated in UpdateMemberCells with the
            // new row and column counts.
            BH6EBkdcAIq.Clear();
            xHYEB1b1h37.Clear();
            xqWEBsyNBpY.Clear();
            MkgEB2O7pRs.Clear();
            ClearNonColorables();
			
            HideEditor(true);

            HideTypedText();
            // qBFEzQ6JGbR holds data spans through WeakReference values. Spans that are still
            // alive are disposed, collected ones are skipped, and the table is cleared afterwards.
            foreach (DictionaryEntry snd in qBFEzQ6JGbR)
            {
                WeakReference weakRef = snd.Value as WeakReference;
                if (weakRef != null && weakRef.Target != null)
                {   
                    ((TSpanData)weakRef.Target).Dispose();
                }
            }

            // The loop runs over a copy, so it stays valid even if EventHandlerRemover removes
            // entries from OnChangedHandlers. Only handlers whose target implements IEventCleaner
            // are detached.
            foreach (EventHandler handler in new List<EventHandler>(VisualSettings.OnChangedHandlers))
            {
                IEventCleaner handlerObject = handler.Target as IEventCleaner;
                if (handlerObject != null)
                {
                    handlerObject.EventHandlerRemover((object)handlerObject);
                }
            }

            qBFEzQ6JGbR.Clear();
            
            m1nEzj3aENl.Clear();
            
            // The order matters. Spans and base sizes come first, then draw info, buttons and
            // their rectangles, and draw info again once the buttons exist. Region placement and
            // selection restore follow, and the data region is rebuilt last.
            UpdateMemberCells();

			CalcDrawInfo(true);

			UpdateBtns();

			UpdateRectsBtnsAllCell();

			CalcDrawInfo(true);

			ReCalcRegionPlacement();

			ReStoreSelection(AGridEventType);


			// The old data region is disposed and FSpansDataLists dropped before
			// UpDateDataRegion(true) creates them anew.
			if (DataRegion != null)
			{
				DataRegion.Dispose();
				FSpansDataLists = null;
			}
			UpdateScrollRegionPlacement();

			UpDateDataRegion(true);

			// UpdateDesigner receives -1 here, where the mouse handlers pass a single column
			// index.
			UpdateDesigner(-1, false);

            GridState = TrsGridState.gsNormal;
            EnabledRePaint = true;
            // UpDatingSpanData is raised after repaint is re-enabled but before layout resumes and
            // the grid is invalidated.
            UpDatingSpanData(EventArgs.Empty);
			ResumeLayout(false);
			Invalidate();
		}
       	
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateMemberCells()
		{
            ICell cll;
            TSpanType spanType;
	        int _newCols = 0;
	        int _newRows = 0;
	        int _newFixedCols = 0;
	        int _newFixedRows = 0;
	        int i2 = 0;
	        int i3 = 0;
	        int i4 = 0;

            foreach (PageCell c in PageCells.Values)
            {
                // Each page cell is detached from the grid before disposal, and the dictionary is
                // emptied for AddPageCellMember.
                c.Parent = null;
                c.Dispose();
            }
            PageCells.Clear();

            Button_CELLHOT = null;
	        LastPossibleDrillActions = TPossibleDrillActions.esNone;

	        _newCols = ColCount;
            _newRows = RowCount;
            _newFixedCols = FixedCols;
            _newFixedRows = FixedRows;
            
	        if (CwEEB6nvGyc != null)
	        {
	            CwEEB6nvGyc.Dispose();
	        }

	        // Any previous span lists are disposed, and one list per column is created for the new
	        // column count.
	        CwEEB6nvGyc = new TSpansMemberLists(_newCols, this);

	        kPnEBHVAMtP = new TIntArray(_newRows);
	        fwGEBwTpXtE = new TIntArray(_newCols) ;
	        // default row height from gGIVisualSettings and 
	      	// it will overriden in cycle
	        for (i2 = 0; i2 < _newRows; i2++)
	        {
	            if (CellSet.IsRowVisible(i2))
	                kPnEBHVAMtP.Add(VisualSettings.DefaultRowHeight);
	            else
	                kPnEBHVAMtP.Add(0);
	        }

	        for (i2 = 0; i2 < _newCols; i2++)
	        {
	            if (CellSet.IsColumnVisible(i2))
	                fwGEBwTpXtE.Add(VisualSettings.DefaultColumnWidth);
	            else
	                fwGEBwTpXtE.Add(0);
	        }

	        // The base arrays kPnEBHVAMtP and fwGEBwTpXtE are wrapped in TLimitedArray objects
	        // sized to the row and column counts.
	        xHYEB1b1h37 = new TLimitedArray(_newRows, kPnEBHVAMtP);
	        BH6EBkdcAIq = new TLimitedArray(_newCols, fwGEBwTpXtE);
            
            // These loops copy int values, so later raises of kPnEBHVAMtP for filter-button rows
            // do not change RowHeights here. AddPageCellMember updates both arrays.
            for (i2 = 0; i2 < _newRows; i2++)
            {
                RowHeights.Add(kPnEBHVAMtP[i2]);
            }
            for (i2 = 0; i2 < _newCols; i2++)
            {
                ColWidths.Add(fwGEBwTpXtE[i2]);
            }

	        MkgEB2O7pRs = new TIntArray(ColWidths.Count + 1);
	        xqWEBsyNBpY = new TIntArray(RowHeights.Count + 1);

	        CalcPivotTableMatrix(true, true);

	        // With no cube, no spans or buttons are built, existing filter buttons stay, and
	        // last_step_2007 is not reached.
	        if (Grid.Cube == null)
	            return;

	        List<TgFilterGridButton> gridFilterButtons = new List<TgFilterGridButton>();

	        // Filter buttons are collected first and removed afterwards, so Controls is not
	        // altered during the scan.
	        for (int n = Controls.Count - 1;n >= 0;n--){
	            if (Controls[n] is TgFilterGridButton)
	                gridFilterButtons.Add(Controls[n] as TgFilterGridButton);
	        }

	        foreach (TgFilterGridButton tgFilt in gridFilterButtons)
	        {
	            Controls.Remove(tgFilt);
	            tgFilt.Dispose();
	        }
            gridFilterButtons = null;

	        // to add button for filtering and drilling

	        for (i4 = _newFixedCols - 1; i4 >= 0; i4--)
	        {
	            i2 = 0; // row counter
	            i3 = 0; // Margin for btn distribution if indent > 0
	            while (i2 < _newRows)
	            {
	                // If the cellset becomes invalid or a cell is missing, every span list is
	                // cleared and the rebuild stops. The remaining columns then have no spans and
	                // last_step_2007 does not run.
	                if (CellSetInvalid) // if failing
	                {
	                    SpansMemberLists.Clear();
	                    return;
	                }

	                if (!CellSet.IsRowVisible(i2) && (i4 == _newFixedCols - 1)) //emptyrow
	                {
	                    i2++;
	                    continue;
	                }

	                cll = CellSet.Cells(i4, i2);
	                if (cll == null)
	                {
	                    SpansMemberLists.Clear();
	                    return;
	                }

	                // check cell
	                if (i4 != cll.StartColumn || i2 != cll.StartRow)
	                {
	                    i2++;
	                    continue;
	                }

	                // Rows inside the fixed rows become captions. Member cells become total, group
	                // or plain member spans, and any other cell becomes a member span.
	                if (i2 < _newFixedRows)
	                    spanType = TSpanType.rsCaption;
	                else if (cll.CellType == TCellType.ctMember)
	                {
	                    IMemberCell memberCell = cll as IMemberCell;

	                    if (memberCell.IsTotal)
	                        spanType = TSpanType.rsTotal;
	                    else if (memberCell.Member != null &&
	                             memberCell.Member.MemberType == TMemberType.mtGroup)
	                        spanType = TSpanType.rsGroup;
	                    else
	                        spanType = TSpanType.rsMember;
	                }
	                else
	                    spanType = TSpanType.rsMember;

	                TSpanMember span;
	                span = new TSpanMember(i4, // col and row - col and row of cell
	                                       i2,
	                                       cll,  // cell for border info, identification etc
	                                       SettingsBySpanType(spanType), // settings for cell format and appearance
	                                       spanType, // span type
	                                       this, // grid for draw info, for ex face, cell sizes etc
	                                       null);

	                if (cll.CellType == TCellType.ctMember)
	                {
	                    IMemberCell ff = cll as IMemberCell;
	                    span.PossibleDrillActions = ff.PossibleDrillActions;
	                    span.Indents = ff.Indent;
                        if (ff.IsPager)
	                        AddPageCellMember(ff, span);
	                }

	                if (cll.CellType == TCellType.ctLevel)
	                {
	                    ILevelCell levelCell = cll as ILevelCell;
	                    span.Indents = levelCell.Indent;
	                }

	                // Only fixed-row level cells whose level is not htMeasures get a filter
	                // button. A close button is added only when Grid.ShowHierarchyCloseButton is
	                // set. The filter button follows the hierarchy's AllowFilter, while the close
	                // button is always visible.
	                if (i2 < _newFixedRows && cll.CellType != TCellType.ctNone)
	                {
	                    ILevelCell levelCell = cll as ILevelCell;
	                    if (levelCell != null &&
	                        levelCell.Level != null &&
	                        levelCell.Level.LevelType != THierarchyDataType.htMeasures)
	                    {
	                        // adding button ans set to span
	                        TgFilterGridButton filterButton = new TgFilterGridButton(ParentOLAP, span);
	                        span.FFilterButton = filterButton;

	                        TgHierCloseGridButton closeButton = null;
	                        if (Grid != null && Grid.ShowHierarchyCloseButton)
	                        {
	                            closeButton = new TgHierCloseGridButton(ParentOLAP, span);
	                        }
	                        if (closeButton != null)
	                        {
	                            span.FHierCloseButton = closeButton;
	                        }

	                        filterButton.Hierarhy = levelCell.Level.Hierarchy;
	                        if (closeButton != null)
	                        {
	                            closeButton.Hierarhy = levelCell.Level.Hierarchy;
	                        }
	                        filterButton.Visible = filterButton.Hierarhy.AllowFilter;
	                        if (closeButton != null)
	                        {
	                            closeButton.Visible = true;

	                        }

	                        filterButton.Parent = this;
	                        if (closeButton != null)
	                        {
	                            closeButton.Parent = this;
	                        }

	                        // The filter button is square with side FilteredWidth(span). The close
	                        // button uses FilteredWidth() for its width and the filter button's
	                        // width for its height.
	                        filterButton.Width = VisualSettings.FilteredWidth(span);
	                        filterButton.Height = filterButton.Width;

	                        if (closeButton != null)
	                        {
	                            closeButton.Width = VisualSettings.FilteredWidth();
	                            closeButton.Height = filterButton.Width;
	                        }

	                        // indents
	                        kPnEBHVAMtP[i2] = Math.Max(kPnEBHVAMtP[i2],
	                                              (VisualSettings.FilteredWidth(span) + span.Constrains.Vertical + 2));
	                    }
	                }

	                // distribute pad to left and right in case of indents
	                span.MarginByBtnsLEFT = CalcBtnsWidths(span);

	                // i3 keeps the largest button margin not already covered by indentation.
	                // Example: a margin of 30 with Indents 1 and DefaultIndent 12 adds 18, and an
	                // indent wider than the margin adds 0.
	                int indChange = 0;
	                indChange = span.Indents * VisualSettings.DefaultIndent;

	                i3 = Math.Max(i3, Math.Max(span.MarginByBtnsLEFT - indChange, 0));
	                SpansMemberLists[i4].Add(span);
	                i2++;

	            } // for (i2 = 0; i2 < nRows; i2++)

                // BtnAdd is set before DefineWidthOfCol runs. The column then ends no narrower
                // than the list's OptimW.
                SpansMemberLists[i4].BtnAdd = i3; //addition for align button
                // needed to be after distribution
                DefineWidthOfCol(i4);
                ColWidths[i4] = Math.Max((int)ColWidths[i4], SpansMemberLists[i4].OptimW);
	        } // for (i4 = 0; i4 < nFixedCols; i4++)


	        // Data columns are scanned only through the fixed rows, where their column headers
	        // sit.
	        for (i4 = _newFixedCols; i4 < _newCols; i4 ++)
	        {
	            i2 = 0; // row counter
	            i3 = 0; // Margin for btn distribution if indent > 0

                bool COLSPAN_FIX = false;
                TCellsetMember msF ;
                
                // FColMembersArray is row-major, so the index is column + row * ColumnCount.
                // Example: column 4, row 2 and 10 columns give 24. With i2 still 0 this checks row
                // 0: a header spanning several columns that starts here keeps a hidden column in
                // the scan so its span is still built.
                msF = (TCellsetMember)CellSet.FColMembersArray[i4 + i2 * CellSet.ColumnCount];
                if (msF != null && msF.FColSpan > 1 &&
                    msF.FStartColumn == i4 && msF.FStartRow == i2)
                {
                    COLSPAN_FIX = true;
                }
                
                // A column that is not visible gets width 0 and OptimW 0. It is skipped unless
                // COLSPAN_FIX is set.
                if (!CellSet.IsColumnVisible(i4))
                {
                    SpansMemberLists[i4].OptimW = 0;
                    ColWidths[i4] = 0;
                    if (!COLSPAN_FIX)
                        continue;
                }

	            while (i2 < _newFixedRows)
	            {
	                cll = CellSet.Cells(i4, i2);
	                if ((i4 != cll.StartColumn) || (i2 != cll.StartRow))
	                {
	                    i2++;
	                    continue;
	                }

	                msF = (TCellsetMember)CellSet.FColMembersArray[i4 + i2 * CellSet.ColumnCount];
	                // for dinamic col span, hide cells

	                if (msF != null && msF.FColSpan == 1 &&
                        msF.FStartColumn == i4 && msF.FStartRow == i2 &&
	                    !CellSet.IsColumnVisible(i4))
	                {
	                    i2++;
	                    continue;
	                }
	                    
	                // Only totals are singled out in data columns. Captions and groups are not
	                // assigned here.
	                if (cll.CellType == TCellType.ctMember &&
	                    ((IMemberCell)cll).IsTotal)
	                    spanType = TSpanType.rsTotal;
	                else
	                    spanType = TSpanType.rsMember;

                    TSpanMember span;	// axis of cell
                    
	                span = new TSpanMember(i4, // col and row - col and row of cell
                                           i2,
                                           cll,  // cell for border info, identification etc
                                           SettingsBySpanType(spanType), // settings for cell format and appearance
                                           spanType, // span type
                                           this, // grid for draw info, for ex face, cell sizes etc
                                           null);


	                if (cll.CellType == TCellType.ctMember)
	                {
	                    IMemberCell ff = cll as IMemberCell;
	                    span.PossibleDrillActions = ff.PossibleDrillActions;
                        if (ff.IsPager)
                            AddPageCellMember(ff, span);
                        
	                }

	                // distribute pad to left and right in case of indents
	                span.MarginByBtnsLEFT = CalcBtnsWidths(span);

	                int indChange = span.Indents * VisualSettings.DefaultIndent;

                    i3 = Math.Max(i3, Math.Max(span.MarginByBtnsLEFT - indChange, 0));
	                SpansMemberLists[i4].Add(span);
	                i2++;
	            } // for i2
                // The width of a visible column is reset to the larger of DefaultColumnWidth and
                // the measured formatted value plus 4 pixels.
                if (CellSet.IsColumnVisible(i4))
                {
	                SpansMemberLists[i4].BtnAdd = i3; //addition for align button
                    // needed to be after distribution
	                ColWidths[i4] = Math.Max(VisualSettings.DefaultColumnWidth, (MeasureStringWidth(GetFormattedValue(ParentOLAP, i4), VisualSettings.CellData.Font) + 4));
                }
                // sorting button
                if (TSpansMemberLists.Sorted(CellSet))
                {                   
                    if (i4 == TSpansMemberLists.SortedColumn(CellSet))
	                {
	                    for (i2 = 0; i2 < SpansMemberLists[i4].Count; i2++)
	                    {
	                        if ((SpansMemberLists[i4][i2].Row + SpansMemberLists[i4][i2].RowSpan) == GridDrawInfo.Vert.FixedCount)
	                        {
	                            SpansMemberLists[i4][i2].FSortedBtn = true;
	                            break;
	                        }
	                    }
	                } // columns for sorting
	            }

                // Column widths are finalized only for visible columns, after DefineWidthOfCol,
                // and are never narrower than OptimW.
                if(CellSet.IsColumnVisible(i4))
                {
                    DefineWidthOfCol(i4);
                    ColWidths[i4] = Math.Max((int)ColWidths[i4], (int)SpansMemberLists[i4].OptimW);
                }
	        } // for (i4 = nFixedCols; i4 < nCols; i4 ++)

	        last_step_2007();
		}
       	
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void last_step_2007()
		{  
			if (!Extentions.IsNullOrEmpty(PageCells_UniqueFocused))
			{
				foreach (KeyValuePair<IMemberCell, PageCell> i in PageCells)
				{
					if (i.Key.Parent.Member.UniqueName == PageCells_UniqueFocused)
					{
						i.Value.IsEdited = true;
						return;
					}
				}
				PageCells_UniqueFocused = null;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPageCellMember(IMemberCell pCell, TSpanMember pSpan)
		{
			PageCell pg = new PageCell(pCell, this);

			pg.SpanCell = pSpan;
			pg.Visible = false;
			PageCells.Add(pCell, pg);

			kPnEBHVAMtP[pCell.StartRow] = Math.Max(kPnEBHVAMtP[pCell.StartRow], pg.Height);
			fwGEBwTpXtE[pCell.StartColumn] = Math.Max(fwGEBwTpXtE[pCell.StartColumn], pg.Width + 6 + pSpan.Indents * VisualSettings.DefaultIndent);

			RowHeights[pCell.StartRow] = Math.Max(
				RowHeights[pCell.StartRow], kPnEBHVAMtP[pCell.StartRow]);
			ColWidths[pCell.StartColumn] = Math.Max(
				ColWidths[pCell.StartColumn], fwGEBwTpXtE[pCell.StartColumn]);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpDateDataRegion(bool ANewCellSet)
		{
			UpDateDataRegion(ANewCellSet, false);
		}
		#endregion
	}
}
