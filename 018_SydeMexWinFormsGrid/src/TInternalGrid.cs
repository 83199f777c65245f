/*
 * Handles keyboard, mouse and wheel input for the OLAP grid. Most handlers pass the event on to
 * ParentOLAP. Mouse down chooses a GridState: data selection, whole-row or whole-column selection,
 * column sizing, or member drag. Mouse move acts on that state, and mouse up or mouse leave
 * finishes it and returns the grid to gsNormal. The handlers share the hovered cell, the recorded
 * press and move points, and the sizing index, width and start point. A 100 ms timer scrolls
 * horizontally while a selection drag is beyond the left or right edge of the visible data area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal partial class TInternalGrid : TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable, IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable
    {
        internal const int _EdgeCellCount = 10000;
        /// <summary>
        /// Created on first use by the IsAutoExpandSelection setter, ticking every 100 ms. It is
        /// started and stopped only when that property changes value.
        /// </summary>
        Timer _AutoSelectTimer;
        /// <summary>
        /// Backing field for IsAutoExpandSelection. Set it through the property so the timer
        /// follows each change.
        /// </summary>
        bool _IsAutoExpandSelection;
        /// <summary>
        /// Current cell as a column/row pair. AutoExpandSelection takes its step from this point,
        /// not from the anchor.
        /// </summary>
        Point FCurrent;
        Point FCurrentFix;
        Point FAnchorFix;
        Point FTopLeftPix;
        Point FTopLeftCell;
        TLimitedArray FColWidths;
        TLimitedArray FRowHeights;
        TIntArray FMINHeights;
        TIntArray FMINWidths;
        TIntArray FWidthCumul;
        TIntArray FHeightCumul;
        TScrollStyle FScrollBars;
        bool FEditorMode;
        bool FEnabledRePaint;
        TSpansMemberLists FCellMems;
        internal TSpansDataLists FSpansDataLists;
        TgScrollBarH FScrollBarH;
        TgScrollBarV FScrollBarV;
        TCustomSpan FCellUnderMouse;
        TCustomSpan FCellUnderMouseLast;
        TPossibleDrillActions FBtnUnderMouseLast;
        TPossibleDrillActions FBtnUnderMouse;
        /// <summary>
        /// Client coordinates of the last mouse move. OnMouseUp uses it to find the released cell,
        /// and OnMouseLeave checks it against ClientRectangle.
        /// </summary>
        Point FMouseLastMove;
        /// <summary>
        /// Client coordinates of the last press. A member drag starts only after MouseLastMove is
        /// more than 1 pixel from this point.
        /// </summary>
        Point FMouseLastDown;
        TgMemPosition FMemPosition;
        /// <summary>
        /// Input state machine. OnMouseDown sets it, OnMouseMove reads it, and both OnMouseUp and
        /// OnMouseLeave reset it to gsNormal.
        /// </summary>
        TrsGridState FGridState;
        TInternalGridSelectionMode _SelectionMode;
        int FScrollDelay;
        /// <summary>
        /// Keys tested against DrillingHotKeys in OnKeyUp, then cleared to Keys.None so the next
        /// key-up does not repeat the toggle.
        /// </summary>
        Keys FShiftLast;
        TCellSet FCellSetInternal;
        ContextMenuStrip FPopupMenu;
        TgHintInternal FHintInternal;
        rsHintDrag FHint;
        Timer FTimer;
        TMember FMemberForDrag;
        TCustomSpan FCellTarget;
        /// <summary>
        /// Client point where column sizing began. The horizontal distance from here is added to
        /// FSizingWidth to get the new width.
        /// </summary>
        Point FStartMouseDrag;
        /// <summary>
        /// Column being resized. It is the column to the left of the boundary under the pointer,
        /// never below 0.
        /// </summary>
        int FSizingIndex;
        /// <summary>
        /// Width of the resized column at the press. Each new width is computed from this starting
        /// value, not from the last one.
        /// </summary>
        int FSizingWidth;
        /// <summary>
        /// Per-column sizing records. Live resizing writes both Width and WidthOLD, and the release
        /// runs RememberAndForget followed by NewDataAdd.
        /// </summary>
        TgMemUserSizing FSizingWidths;
        TIntArray FRowHeightsStart;
        TgHintNearCursor FHintNearCursor;
        TCustomSpan FCellSource;
        TgInplaceEdit FInplaceEditor;
        int FInplaceCol;
        int FInplaceRow;
        TMemberType FTargetType;
        int FCountClippingCanvas;
        internal Rectangle _SelectionInternal;
        TOIColorer _OIColorer;
        Graphics Fg;
        TDrawDataPool _DrawDataPool;
        ScrollEventType _LastScrollEventType;
        internal bool IsDispose;
        bool _InheritanceResizeWasCall;
        EventHandlerCellPaint _CellPaintHandler1;
        EventHandlerCellPaint _CellPaintHandler2;
        EventHandlerCellPaint _CellPaintHandler3;
        EventHandlerCellPaint _CellPaintHandler4;
        ToolTip _ToolTip;
        /// <summary>
        /// Sort popup opened by hovering over a sortable member cell's sort hotspot. Any later
        /// mouse move disposes it.
        /// </summary>
        TSortingSelector _SortingSelector;
        /// <summary>
        /// Vertical marker that follows the mouse during column sizing when RefreshOnResize is off,
        /// in place of live resizing.
        /// </summary>
        TSizeingLine _SizeingLine;
        TDragOverData _DragOverData;
        EventHandler _EventHandler1;
        TCustomSpan _DrawingCellUnderMouse;
        TSettings _Settings;
        TDrawDataAdvanced _DrawData;
        TOLAPControlGeneral FParentOLAP;
        TDesignMessageHelp _DesignMessageHelp;
        Dictionary<string, int> storedWidths = new Dictionary<string, int>();

        /// <summary>
        /// Calls the base handler and forwards the key to ParentOLAP, then acts on the editor mode.
        /// In InputEdit mode, a letter or digit opens the inplace editor with that character. In
        /// other modes with goEditing set, Enter calls HideEditor(false) and Escape calls
        /// HideEditor(true), each only while the editor is open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            ParentOLAP.KeyPressM(e);
            switch (VisualSettings.EditorMode)
            {
                case TEditMode.InputEdit:
                    if (char.IsLetterOrDigit(e.KeyChar))
                    {
                        // Only an unfocused editor is opened, so typing inside an open editor is
                        // not caught here again.
                        if (!InplaceEditor.Focused)
                        {
                            ShowEditor(e.KeyChar);
                        }
                    }
                    break;
                default:
                    if ((Options & TrsGridOptions.goEditing) != 0)
                    {
                        if (e.KeyChar == '\r')
                        {
                            if (EditorMode)
                            {
                                HideEditor(false);
                            }
                        }
                        else if (e.KeyChar == Convert.ToChar(Keys.Escape))
                        {
                            // Keys.Escape is 27, so Convert.ToChar gives the ESC character that
                            // KeyPress reports for the Escape key.
                            if (FEditorMode)
                            {
                                HideEditor(true);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Reports the key-up to ParentOLAP with the current Col, Row and cell. When the recorded
        /// keys match DrillingHotKeys, it toggles the drill-button display. If the temporary
        /// show-all mode rsAlwaysAllBtnsPSEUDO is active, the mode saved in
        /// DrillButtonsShowModeLast is restored. Otherwise all buttons are cleared and hover-only
        /// buttons are used. The visible member cells are then redrawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyUp(KeyEventArgs e)
        {
            ParentOLAP.KeyUpM(new TEventKeyUpArgs(Col, Row, Cells(Col, Row), e));

            if (TCommon.PresentParam(ShiftLast, VisualSettings.DrillingHotKeys))
            {
                if (VisualSettings.DrillButtonsShowMode == TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO)
                {
                    VisualSettings.DrillButtonsShowMode = VisualSettings.DrillButtonsShowModeLast;
                    // Clearing the hovered cell and button keeps the redraw from showing buttons
                    // for a cell that was hovered earlier.
                    CellUnderMouse = null;
                    BtnUnderMouse = TPossibleDrillActions.esNone;
                    DrawVisibleMemberCell(VisualSettings.DrillButtonsShowMode);
                }
                else
                {
                    // CellMemALL may be null, so the button reset is guarded.
                    if (CellMemALL != null)
                    {
                        CellMemALL.NulllAllBtns();
                    }
                    VisualSettings.DrillButtonsShowMode = TrsModeShowMembers.rsBtnUnderMouse;
                    DrawVisibleMemberCell(VisualSettings.DrillButtonsShowMode);
                }
            }
            // Runs after the toggle. The pseudo mode can remain if DrillButtonsShowModeLast itself
            // held it, or if no hot key matched. In that case it is forced to hover-only buttons,
            // but only when CellMemALL exists.
            if (VisualSettings.DrillButtonsShowMode == TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO && CellMemALL != null)
            {
                CellMemALL.NulllAllBtns();
                VisualSettings.DrillButtonsShowMode = TrsModeShowMembers.rsBtnUnderMouse;
                DrawVisibleMemberCell(VisualSettings.DrillButtonsShowMode);
            }
            ShiftLast = Keys.None;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// The setter acts only when the value changes. So OnMouseMove can assign it on every move
        /// without restarting the timer. True creates the timer if needed and starts it; false
        /// stops it if it exists.
        /// </summary>
        bool IsAutoExpandSelection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _IsAutoExpandSelection; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bool IsChanged = _IsAutoExpandSelection != value;
                _IsAutoExpandSelection = value;
                if (!IsChanged)
                {
                    return;
                }
                if (_IsAutoExpandSelection)
                {
                    if (_AutoSelectTimer == null)
                    {
                        _AutoSelectTimer = new Timer();
                        _AutoSelectTimer.Tick += new EventHandler(_AutoSelectTimer_Tick);
                        _AutoSelectTimer.Interval = 100;
                    }
                    _AutoSelectTimer.Start();
                }
                else
                {
                    if (_AutoSelectTimer != null)
                    {
                        _AutoSelectTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls one cell width to the left or right while the pointer is beyond the visible data
        /// area during a selection drag. The mouse position is converted to client coordinates and
        /// compared with the pixel bounds of the visible cells. Only the horizontal offset changes;
        /// the Y part of the delta stays zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void _AutoSelectTimer_Tick(object sender, EventArgs e)
        {
            Rectangle visibleRect = FGridDrawInfo.GetVisibleRect();
            Rectangle visibleDataRectColRow = DataColRowToPixRect(visibleRect);

            Point MousePosition = Control.MousePosition;
            MousePosition = PointToClient(MousePosition);

            int OldPos = LeftColPix;

            // Fallback step of 24 by 14 pixels, used when no cell exists at TopLeftCell. Otherwise
            // the top-left cell's size is the step.
            Point cellSizeSpan = new Point(24, 14);
            Point AutoExpandSelectionDelta = Point.Empty;
            TCustomSpan cellUp = GetCellFabrica(TopLeftCell.X, TopLeftCell.Y);
            if (cellUp != null)
            {
                cellSizeSpan.X = cellUp.Rect.Width;
                cellSizeSpan.Y = cellUp.Rect.Height;
            }

            if (MousePosition.X < visibleDataRectColRow.X)
            {
                AutoExpandSelectionDelta.X = -cellSizeSpan.X;
            }
            if (MousePosition.X > visibleDataRectColRow.Right)
            {
                AutoExpandSelectionDelta.X = cellSizeSpan.X;
            }
            // Clamped at 0. For example, with LeftColPix 100 and a 60 px cell, moving left gives
            // 40. With LeftColPix 30 it gives max(0, -30) = 0.
            int newAutoSelectHOffset = Math.Max(0, LeftColPix + AutoExpandSelectionDelta.X);
            // The scroll is sent as a single EndScroll event from the old to the new pixel offset,
            // and only when there is a delta.
            if (AutoExpandSelectionDelta.X != 0)
            {
                OnScrollBarH(this, new ScrollEventArgs(ScrollEventType.EndScroll, OldPos, newAutoSelectHOffset));
                // Tag counts the ticks that scrolled: it starts at 0 and then increases by one
                // each time.
                if (Tag == null)
                {
                    Tag = 0;
                }
                else
                {
                    int k = (int)Tag;
                    k++;
                    Tag = k;
                }
            }

        }

        /// <summary>
        /// Clears the drop target and any open sort popup, then records the position. While the
        /// cell set is valid, it finds the hovered cell and drill button, raises enter, leave and
        /// button-enter events, and shows a cell's comment as a tooltip. It then acts on GridState
        /// and sets the cursor. Unless dragging, it forwards a move event to ParentOLAP, with the
        /// cell and its rectangle when a cell is hovered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            CellTarget = null;
            if (_SortingSelector != null)
            {
                _SortingSelector.Dispose();
                _SortingSelector = null;
            }
            // An X of -1 means the pointer is not where column sizing starts. OnMouseDown treats
            // any other value as the boundary after column X-1.
            Point Td = ColRowUnderMouse(e.X, e.Y);
            MouseLastMove = new Point(e.X, e.Y);
            if (!CellSetInvalid)
            {
                #region Compute idata item and info
                CellUnderMouse = CursorXYToCustomCell(e.X, e.Y);
                TSpanMember cum = CellUnderMouse as TSpanMember;
                if (cum != null)
                {
                    // Drill buttons exist only on member cells. Other cells report esNone.
                    BtnUnderMouse = CursorAndCellToBtn(e.X, e.Y, cum);
                }
                else
                {
                    BtnUnderMouse = TPossibleDrillActions.esNone;
                }
                if (CellUnderMouse != CellUnderMouseLast)
                {
                    // Enter is raised for the new cell before leave is raised for the previous
                    // one.
                    OnCellEnter(new EventCellPaintArgs(CellUnderMouse));
                    OnCellLeave(new EventCellPaintArgs(CellUnderMouseLast));
                }
                if (CellUnderMouse != null && !string.IsNullOrEmpty(CellUnderMouse.Comment))
                {
                    // Hit area for the comment image, placed in the cell's top-right corner at the
                    // image's size.
                    Rectangle rect = new Rectangle(CellUnderMouse.Rect.Right - _CommentImage.Width, CellUnderMouse.Rect.Top, _CommentImage.Width, _CommentImage.Height);
                    if (TCommon.PointInRectReal(MouseLastMove, rect))
                    {
                        // The tooltip is reset only when its text differs, so moving inside the
                        // same corner does not restart it.
                        if (ToolTipHint.GetToolTip(this) != CellUnderMouse.Comment)
                        {
                            ToolTipHint.RemoveAll();
                            ToolTipHint.SetToolTip(this, CellUnderMouse.Comment);
                        }
                    }
                }
                if (BtnUnderMouse != BtnUnderMouseLast)
                {
                    OnCellDBtnEnter(new EventCellPaintArgs(CellUnderMouse));
                }
                #endregion
                switch (GridState)
                {
                    // Hovering a data cell stops auto-scrolling. A point from the first data
                    // column or row up to one past the last visible cell moves the anchor, if the
                    // anchor changes and the point lies within DataRectColRow. For example,
                    // FixedCols 2 with LastVisibleCell 9 accepts X from 2 to 10. Points outside
                    // that range turn on auto-scrolling.
                    case TrsGridState.gsSelecting:
                        Point Td1 = MouseCoordInternal(e.X, e.Y);
                        GetDataRect();
                        if (CellUnderMouse != null && CellUnderMouse is TSpanData)
                        {
                            IsAutoExpandSelection = false;
                        }
                        if (Td1.X >= FixedCols &&
                            Td1.Y >= FixedRows &&
                            Td1.X <= GridDrawInfo.Horz.LastVisibleCell + 1 &&
                            Td1.Y <= GridDrawInfo.Vert.LastVisibleCell + 1)
                        {
                            if ((Td1.X != FAnchor.X || Td1.Y != FAnchor.Y) &&
                                (TCommon.PointInRectReal(Td1, DataRectColRow)))
                            {
                                MoveAnchor(Td1);
                            }
                        }
                        else
                        {
                            IsAutoExpandSelection = true;
                        }
                        break;
                    // Runs only while a column header is hovered. The anchor goes to the last row,
                    // so whole columns are selected.
                    case TrsGridState.gsSelectingCols:
                        Point td4;
                        if (GetStartSelectionlocation(out td4) == TInternalGridSelectionMode.Columns)
                        {
                            td4.Y = RowCount - 1;
                            MoveAnchor(td4);
                        }
                        break;
                    // Runs only while a row header is hovered. The anchor goes to the last column,
                    // so whole rows are selected.
                    case TrsGridState.gsSelectingRows:
                        if (GetStartSelectionlocation(out td4) == TInternalGridSelectionMode.Rows)
                        {
                            td4.X = ColCount - 1;
                            MoveAnchor(td4);
                        }
                        break;
                    case TrsGridState.gsColSizing:
                        if (System.Windows.Forms.MouseButtons.Left == e.Button)
                        {
                            // New width is the start width plus the horizontal distance moved,
                            // clamped to the range from the column's minimum to __MaxColWidth. For
                            // example, width 80 with a press at X 200 and a move to X 230 gives
                            // 110.
                            int j = FSizingWidth + e.X;
                            Point mouseLastCell = StartMouseDrag;
                            int i = j - mouseLastCell.X;
                            if (i > __MaxColWidth)
                            {
                                i = __MaxColWidth;
                            }
                            if (i < FMINWidths[FSizingIndex])
                            {
                                i = FMINWidths[FSizingIndex];
                            }
                            // A width clamped to either bound is not applied, because both tests
                            // are strict. So the column stops one step short of its limits.
                            if (i > FMINWidths[FSizingIndex] && i < __MaxColWidth && ColWidths[FSizingIndex] != i)
                            {
                                // With live resizing, the width is applied and stored at once. The
                                // sizing records are written again after UpdateDesigner, so they
                                // end at i whatever UpdateDesigner does to them.
                                if (VisualSettings.RefreshOnResize)
                                {
                                    ColWidths[FSizingIndex] = i;
                                    AddStoredColumnWidth(FSizingIndex);
                                    for (int ii = 0; ii < SizingWidths.CountItems; ii++)
                                    {
                                        if (SizingWidths[ii].Col == FSizingIndex)
                                        {
                                            SizingWidths[ii].Width = i;
                                            SizingWidths[ii].WidthOLD = i;
                                        }
                                    }
                                    UpdateDesigner(FSizingIndex, false);
                                    for (int ii = 0; ii < SizingWidths.CountItems; ii++)
                                    {
                                        if (SizingWidths[ii].Col == FSizingIndex)
                                        {
                                            SizingWidths[ii].Width = i;
                                            SizingWidths[ii].WidthOLD = i;
                                        }
                                    }
                                }
                                else
                                {
                                    // Without live resizing, only the marker moves. The width is
                                    // applied on mouse up.
                                    _SizeingLine.Left = e.X;
                                }
                            }
                        }
                        break;
                    case TrsGridState.gsDrag:

                        // The drag begins only after the mouse moves more than 1 pixel from the
                        // press, and only in the standard OLAP mode.
                        if (TCommon.Distance(MouseLastDown, MouseLastMove) > 1)
                        {
                            if (ParentOLAP.Mode == OLAPGridMode.gmStandard)
                            {
                                DrawThisCustomCellinv(CellSource);
                                Hint.LoadDragData(PointToClient(Cursor.Position), CellSource);
                                ParentOLAP.BeginGetException();
                                // DoDragDrop blocks until the drop ends. It is wrapped in
                                // BeginGetException and EndGetException, and the drag hint is
                                // hidden once it returns.
                                DragDropEffects WhatDrag = DoDragDrop(CellSource, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Link | DragDropEffects.Scroll);
                                ParentOLAP.EndGetException();
                                Hint.Visible = false;
                                switch (WhatDrag)
                                {
                                    // A cancelled drag clears the source cell and repaints it so
                                    // its drag highlight disappears.
                                    case DragDropEffects.None:
                                        GridState = TrsGridState.gsNormal;
                                        Point DataPointSourceNone = new Point(CellSource.Col, CellSource.Row);
                                        CellSource = null;
                                        InvalidateCell(DataPointSourceNone.X, DataPointSourceNone.Y);
                                        break;
                                    case DragDropEffects.Copy:
                                        break;
                                    case DragDropEffects.Move:
                                        break;
                                }
                                GridState = TrsGridState.gsNormal;

                            }
                        }
                        break;
                    // The sort hotspot of a sortable member cell is an L shape at its bottom-left
                    // corner. It is a 20 by 4 strip along the bottom edge plus a 4 by 10 strip
                    // along the left edge. Hovering it opens the sort popup with ascending,
                    // descending and no-sort handlers.
                    default:
                        if (ItsSortedCANCell(CellUnderMouse as TSpanMember))
                        {
                            Rectangle az1 = new Rectangle(CellUnderMouse.Rect.Left, CellUnderMouse.Rect.Bottom - 4, 20, 4);
                            Rectangle az0 = new Rectangle(CellUnderMouse.Rect.Left, CellUnderMouse.Rect.Bottom - 10, 4, 10);
                            if (az1.Contains(MouseLastMove) || az0.Contains(MouseLastMove))
                            {
                                _SortingSelector = new TSortingSelector(this, CellUnderMouse as TSpanMember);
                                _SortingSelector.OnAscSort += new MouseEventHandler(ss_OnAscSort);
                                _SortingSelector.OnDecSort += new MouseEventHandler(ss_OnDecSort);
                                _SortingSelector.OnNoSort += new MouseEventHandler(ss_OnNoSort);
                                _SortingSelector.ShowSorter(e.Location);
                            }
                        }
                        break;
                }
                Cursor = Cursors.Arrow;
                // The split cursor is shown only over a sizing boundary, and only when the cell
                // set has at least one column and one row.
                if (Td.X > -1 && CellSetInternal.ColumnCount > 0 && CellSetInternal.RowCount > 0)
                {
                    Cursor = Cursors.VSplit;
                }
            }
            if (GridState != TrsGridState.gsDrag)
            {
                TEventMouseMoveArgs q = null;
                if (CellUnderMouse != null)
                {
                    q = new TEventMouseMoveArgs(CellUnderMouse.Cell, e, CellUnderMouse.Rect);
                }
                else
                {
                    q = new TEventMouseMoveArgs(e);
                }
                ParentOLAP.MouseMoveM(q);
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Moves the anchor one cell from FCurrent toward each side where APoint lies outside the
        /// pixel rectangle of DataRectColRow. For example, a point left of and below the area moves
        /// the anchor to (X-1, Y+1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AutoExpandSelection(Point APoint)
        {
            Rectangle rect = DataColRowToPixRect(DataRectColRow);
            var x = FCurrent;
            if (APoint.X < rect.X)
            {
                x.X -= 1;
            }
            if (APoint.X > rect.Right)
            {
                x.X += 1;
            }
            if (APoint.Y < rect.Y)
            {
                x.Y -= 1;
            }
            if (APoint.Y > rect.Bottom)
            {
                x.Y += 1;
            }
            MoveAnchorTo(x);
        }

        /// <summary>
        /// Pixel rectangle of the scrollable data area. It runs from the fixed boundaries to the
        /// control's edges, minus any visible scroll bar. For example, Width 500, a visible 17 px
        /// vertical bar and a fixed boundary of 120 give a width of 363.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Rectangle GetDataRect()
        {
            int yGridWidth = ScrollBarV.Visible ? ScrollBarV.Width : 0;
            int xGridHeight = ScrollBarH.Visible ? ScrollBarH.Height : 0;

            TgGridAxisDrawInfo DrawInfoHorz = GridDrawInfo.Horz;
            TgGridAxisDrawInfo DrawInfoVert = GridDrawInfo.Vert;
            //Data rectangle
            Rectangle rect = new Rectangle(DrawInfoHorz.FixedBoundary,
                DrawInfoVert.FixedBoundary,
                this.Width - yGridWidth - DrawInfoHorz.FixedBoundary,
                this.Height - xGridHeight - DrawInfoVert.FixedBoundary);
            return rect;
        }

        /// <summary>
        /// Stops the timer, closes the editor and hides hints, the colorer and tooltips, then
        /// records the press. A left double click sizes a column to fit, drills a member cell, or
        /// opens the editor. A left single click starts a selection, drill, sort, drag or column
        /// sizing. A right single click on a data cell can start a selection. The press is then
        /// forwarded to ParentOLAP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {

            FTimer.Enabled = false;
            HideEditor(false);
            if (HintInternal.Visible)
            {
                HintInternal.DeActivateHint();
            }
            OIColorer.Hide();
            ToolTipHint.RemoveAll();
            MouseLastDown = new Point(e.X, e.Y);
            Point Td1 = MouseCoordInternal(e.X, e.Y);
            if (!CellSetInvalid)
            {
                Point Td3 = ColRowUnderMouse(e.X, e.Y);
                TSpanMember im = CellUnderMouse as TSpanMember;
                TSpanData id = CellUnderMouse as TSpanData;
                if (System.Windows.Forms.MouseButtons.Left == e.Button)
                {
                    switch (e.Clicks)
                    {
                        case 2:
                            if ((CellSetInternal.ColumnCount != 1) && (CellSetInternal.RowCount != 1) && (Td3.X > -1)) // if empty do nothing
                            {
                                // The boundary after column Td3.X-1 is fitted, never below 0. For
                                // example, Td3.X 3 fits column 2.
                                int i6 = Math.Max(Td3.X - 1, 0);
                                FSizingWidths.RememberAndForget(i6);
                                DefineWidthOfCol(i6);
                                UpdateDesigner(i6, true);
                            }
                            else if (im != null)
                            {
                                if (im.SpanType != TSpanType.rsCaption)
                                {
                                    // The drill is wrapped in BeginUpdate and EndUpdate so the
                                    // selection change and the drill repaint once. The cell's own
                                    // PossibleDrillActions is used as the action.
                                    LastOperation = TGridEventType.geDrillAction;
                                    ParentOLAP.BeginUpdate(); //paint selection update for begin processed
                                    TPossibleDrillActions pd = im.PossibleDrillActions;
                                    SelectionToMem(pd, Td1);
                                    ((IMemberCell)CellSet.Cells(im.Col, im.Row)).DrillAction(pd);
                                    ParentOLAP.EndUpdate(); //paint selection update for end processed
                                }
                            }
                            else
                            {
                                // Other double clicks open the editor with no initial character.
                                ShowEditor(default(char?));
                            }
                            break;
                        case 1:
                            if (Td3.X == -1)
                            {
                                if (!this.Focused)
                                {
                                    this.Focus();
                                }
                                Point Ts0;
                                switch (GetStartSelectionlocation(out Ts0))
                                {
                                    case TInternalGridSelectionMode.Data:
                                        GridState = TrsGridState.gsSelecting;
                                        MoveCurrent(Td1.X, Td1.Y, true, true);
                                        break;
                                    // A row header starts a full-row selection only when Shift
                                    // alone is held and at least two non-fixed columns exist. For
                                    // example, FixedCols 2 needs ColCount of 4 or more. The
                                    // selection runs from the first data column to the last
                                    // column.
                                    case TInternalGridSelectionMode.Rows:
                                        if ((FixedCols < (ColCount - 1)) &&
                                            (Control.ModifierKeys == System.Windows.Forms.Keys.Shift))
                                        {
                                            GridState = TrsGridState.gsSelectingRows;
                                            MoveCurrent(FixedCols, Td1.Y, true, true);
                                            MoveAnchor(new Point(ColCount - 1, Td1.Y));
                                        }
                                        break;
                                    // Same rule for column headers: Shift alone and at least two
                                    // non-fixed rows. The selection runs from the first data row
                                    // to the last row.
                                    case TInternalGridSelectionMode.Columns:
                                        if ((FixedRows < (RowCount - 1)) &&
                                            (Control.ModifierKeys == System.Windows.Forms.Keys.Shift))
                                        {
                                            GridState = TrsGridState.gsSelectingCols;
                                            MoveCurrent(Td1.X, FixedRows, true, true);
                                            MoveAnchor(new Point(Td1.X, RowCount - 1));
                                        }
                                        break;
                                    default:
                                        if ((id != null) && VisualSettings.AllowEditing && (FEditorMode && Td1 != FCurrent))
                                        {
                                            MoveCurrent(Td1.X, Td1.Y, true, true);
                                            UpdateEdit(default(char?));
                                        }
                                        break;
                                }
                                // Member-cell clicks are handled only when no selection began. A
                                // drill button runs its drill action. A sortable cell without
                                // drill actions moves its column to the next sort condition. Any
                                // other member prepares a drag that OnMouseMove starts once the
                                // mouse moves.
                                if ((GridState != TrsGridState.gsSelecting) &&
                                    (GridState != TrsGridState.gsSelectingCols) &&
                                    (GridState != TrsGridState.gsSelectingRows) &&
                                    (im != null))
                                {
                                    if (BtnUnderMouse != TPossibleDrillActions.esNone)
                                    {
                                        TPossibleDrillActions pd1 = BtnUnderMouse;
                                        SelectionToMem(pd1, Td1);
                                        ((IMemberCell)CellSet.Cells(im.Col, im.Row)).DrillAction(pd1);
                                    }
                                    else if (ItsSortedCANCell(im) && (im.PossibleDrillActions == TPossibleDrillActions.esNone))
                                    {
                                        SelectionToMem(TPossibleDrillActions.esNone, Td1);
                                        TSpansMemberLists.NextSortCondition(CellSet, Td1.X);
                                    }
                                    else
                                    {
                                        MemberForDrag = MemberUnderMouse;
                                        if (MemberForDrag != null)
                                        {
                                            GridState = TrsGridState.gsDrag;
                                            CellSource = CellUnderMouse;
                                            FHint = new rsHintDrag();
                                            FHint.Parent = this;
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // A press on a column boundary starts sizing. The column's current
                                // width and the press point are kept as the baseline.
                                if (CellSetInternal.ColumnCount > 0 && CellSetInternal.RowCount > 0)
                                {
                                    StartMouseDrag = new Point(e.X, e.Y);
                                    FSizingIndex = Math.Max(Td3.X - 1, 0);
                                    FSizingWidth = ColWidths[FSizingIndex];
                                    GridState = TrsGridState.gsColSizing;
                                    if (!VisualSettings.RefreshOnResize)
                                    {
                                        if (_SizeingLine == null)
                                        {
                                            _SizeingLine = new TSizeingLine();
                                        }
                                        _SizeingLine.Init(this, FSizingIndex);
                                        // The marker starts one pixel right of the pointer.
                                        _SizeingLine.Left = e.X + 1;
                                        _SizeingLine.Show();
                                    }
                                }
                            }
                            break;
                    }
                }
                if (System.Windows.Forms.MouseButtons.Right == e.Button)
                {
                    switch (e.Clicks)
                    {
                        case 1:
                            if (Td3.X == -1)
                            {
                                if (!this.Focused)
                                {
                                    this.Focus();
                                }
                                if (CellUnderMouse != null)
                                {
                                    TSpanData id1 = CellUnderMouse as TSpanData;
                                    if (id1 != null)
                                    {
                                        // Right-button selection applies only to data cells and
                                        // only when the colorer uses right-button selection mode.
                                        // Shift extends to the anchor; otherwise the current cell
                                        // moves.
                                        if (OIColorer.ColorerOptions.SelectionMode == TConditionalSelectionMode.RightButton)
                                        {
                                            GridState = TrsGridState.gsSelecting;
                                            if (System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                                            {
                                                MoveAnchor(Td1);
                                            }
                                            else
                                            {
                                                MoveCurrent(Td1.X, Td1.Y, true, true);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            TEventMouseDownArgs q;
            if (CellUnderMouse != null)
            {
                q = new TEventMouseDownArgs(CellUnderMouse.Cell, e, CellUnderMouse.Rect);
            }
            else
            {
                q = new TEventMouseDownArgs(e);
            }
            ParentOLAP.MouseDownGRID(this, q);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Classifies the hovered cell. No cell gives None, and a data cell gives Data. A member
        /// cell whose last column is the last fixed column and that lies below the fixed rows gives
        /// Rows. A member cell right of the fixed columns whose last row is the last fixed row
        /// gives Columns. For example, with FixedCols 2, a member at Col 1 with ColSpan 1 ends at
        /// column 1 and so is a row header. APoint holds the cell's Col/Row, or (-1, -1) for None.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TInternalGridSelectionMode GetStartSelectionlocation(out Point APoint)
        {
            APoint = new Point(-1, -1);
            TInternalGridSelectionMode mode = TInternalGridSelectionMode.None;
            if (CellUnderMouse == null)
            {
                return TInternalGridSelectionMode.None;
            }
            APoint = new Point(CellUnderMouse.Col, CellUnderMouse.Row);
            TSpanData sd = CellUnderMouse as TSpanData;
            if (sd != null)
            {
                return TInternalGridSelectionMode.Data;
            }
            TSpanMember sm = CellUnderMouse as TSpanMember;
            if (sm != null)
            {
                if (sm.Col + sm.ColSpan - 1 == FixedCols - 1)
                {
                    if (sm.Row > FixedRows - 1)
                    {
                        return TInternalGridSelectionMode.Rows;
                    }
                }
                if (sm.Col > FixedCols - 1)
                {
                    if (sm.Row + sm.RowSpan - 1 == FixedRows - 1)
                    {
                        return TInternalGridSelectionMode.Columns;
                    }
                }
            }
            APoint = new Point(-1, -1);
            return mode;
        }


        /// <summary>
        /// Stops auto-scrolling and hides the sizing marker, then finishes the current state. It
        /// forwards the release to ParentOLAP unless dragging, and always returns to gsNormal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsAutoExpandSelection = false;
            Point Td1 = MouseCoordInternal(MouseLastMove.X, MouseLastMove.Y);
            // Uses the last move position, not the release point, to find the cell the selection
            // ended on.
            TCustomSpan Ti2 = CellByColRow(Td1.X, Td1.Y);
            if (_SizeingLine != null)
            {
                _SizeingLine.Hide();
            }
            switch (GridState)
            {
                case TrsGridState.gsSelecting:
                    // Releasing over a data cell replays a move at the release point so the anchor
                    // reaches that cell.
                    if (Ti2 != null && TCommonGrid.PresentDataBIT(Ti2.SpanType))
                    {
                        OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
                    }
                    break;
                case TrsGridState.gsColSizing:
                    // Width is accepted only when it is strictly between DefaultColWidthMin and
                    // __MaxColWidth. The pre-drag width is then recorded in FSizingWidths. With
                    // live resizing the column already has this width, so only the record changes.
                    int w = FSizingWidth + e.X - StartMouseDrag.X;
                    if (w > DefaultColWidthMin && w < __MaxColWidth)
                    {
                        FSizingWidths.RememberAndForget(FSizingIndex);
                        FSizingWidths.NewDataAdd(FSizingIndex, FSizingWidth);
                        if (ColWidths[FSizingIndex] != w)
                        {
                            ColWidths[FSizingIndex] = w;
                            UpdateDesigner(FSizingIndex, true);
                        }
                    }
                    break;
                case TrsGridState.gsDrag:
                    // The source cell is cleared and repainted so its drag highlight is removed.
                    Point DataPointSourceNone = new Point(CellSource.Col, CellSource.Row);
                    CellSource = null;
                    InvalidateCell(DataPointSourceNone.X, DataPointSourceNone.Y);
                    break;
            }
            if (GridState != TrsGridState.gsDrag)
            {
                TEventMouseUpArgs q;
                if (CellUnderMouse != null)
                {
                    q = new TEventMouseUpArgs(CellUnderMouse.Cell, e, CellUnderMouse.Rect);
                }
                else
                {
                    q = new TEventMouseUpArgs(e);
                }
                ParentOLAP.MouseUpM(q);
            }

            GridState = TrsGridState.gsNormal;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Each wheel event scrolls one step, whatever the Delta size. With Shift held, wheel down
        /// scrolls left and wheel up scrolls right. Without Shift, wheel down scrolls toward the
        /// bottom and wheel up toward the top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (e.Delta < 0)
                {
                    ScrollToDirection(TSpanDirect.rsLeft);
                }
                else
                {
                    ScrollToDirection(TSpanDirect.rsRight);
                }
            }
            else
            {
                if (e.Delta < 0)
                {
                    ScrollToDirection(TSpanDirect.rsBottom);
                }
                else
                {
                    ScrollToDirection(TSpanDirect.rsTop);
                }
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Clears hover state when the pointer leaves. The internal hint is hidden only if the last
        /// move was outside the client area. Drop-target and drag-source highlights are cleared and
        /// repainted. The last hovered cell is redrawn without its drill buttons, unless all
        /// buttons are always shown. Then the current cell is cleared, the state returns to normal
        /// and the event is forwarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            if (HintNearCursor.Visible)
            {
                HintNearCursor.DeActivateHint();
            }
            if (!TCommon.PointInRectReal(MouseLastMove, ClientRectangle))
            {
                if (HintInternal.Visible)
                {
                    HintInternal.DeActivateHint();
                }
            }
            // Both the hovered and the last hovered cell are repainted so no drop-target mark is
            // left behind.
            if (CellTarget != null)
            {
                CellTarget = null;
                TCustomSpan cust = CellUnderMouse;
                Point DataPointSource = new Point(cust.Col, cust.Row);
                InvalidateCell(DataPointSource.X, DataPointSource.Y);
                cust = CellUnderMouseLast;
                DataPointSource = new Point(cust.Col, cust.Row);
                InvalidateCell(DataPointSource.X, DataPointSource.Y);
            }

            if (GridState != TrsGridState.gsDrag)
            {
                if (CellSource != null)
                {
                    Point DataPointSource = new Point(CellSource.Col, CellSource.Row);
                    CellSource = null;
                    InvalidateCell(DataPointSource.X, DataPointSource.Y);
                }
            }
            if (CellUnderMouseLast != null)
            {
                CellUnderMouse = null;
                DrawThisCustomCellinv(CellUnderMouseLast);
            }
            if (CellUnderMouseLast != null)
            {
                // The mode is switched to rsBtnNone only for this one repaint, then restored, so
                // the drill buttons of the cell just left are erased.
                if (VisualSettings.DrillButtonsShowMode != TrsModeShowMembers.rsAlwaysAllBtns)
                {
                    TrsModeShowMembers mode = (VisualSettings.DrillButtonsShowMode);
                    (VisualSettings.DrillButtonsShowMode) = TrsModeShowMembers.rsBtnNone;
                    DrawThisCustomCellinv(CellUnderMouseLast);
                    (VisualSettings.DrillButtonsShowMode) = mode;
                    FCellUnderMouseLast = null;
                }
            }
            Current = null;
            GridState = TrsGridState.gsNormal;
            Cursor = Cursors.Default;
            ParentOLAP.MouseLeaveM(e);
            base.OnMouseLeave(e);
        }

    }
}
