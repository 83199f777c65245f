/*
 * Sizes the cells of an internal pivot grid, tracks which rows and columns fall inside the
 * viewport, and drives scrolling. Cells are measured lazily: CheckChangePaintProperty calls
 * CheckChangeDrawProperty, which grows ColWidths, RowHeights and the minimum-size arrays.
 * WidthCumularr and HeightCumularr hold running pixel offsets. FGridDrawInfo records, for each
 * axis, the fixed counts, the fixed boundary and the first and last visible cells. Scroll bar
 * events set LeftColPix or TopRowPix, and ScrollRefreshData then recomputes draw info, clamps the
 * offsets in UpdateScrollRegionPlacement, refreshes offsets near the viewport and invalidates
 * regions. Disposal and several drag and container interface members also sit here.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using SydeMex.Common;


namespace SydeMex.WinForms.Grid
{
	internal partial class TInternalGrid: TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable,
        IAPDragContainer, IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, IMinSizeable
	{
        /// <summary>
        /// Measures one span's text and enlarges its row and column to fit, once per span: the
        /// CalcedSizesText flag makes repeat calls return at once until something clears it.
        /// Whether the span is measured at all depends on the auto-size mode, AutoWidthsMode and
        /// the span's cell type; spans left unmeasured only get the default sizes. The returned
        /// value stays false on every path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean CheckChangeDrawProperty(TCustomSpan ACell)
        {
            Boolean Result = false;

            if (ACell.CalcedSizesText)
            {
                return Result;
            }

            // Brings the span up to date with its source before measuring; the flag is read again
            // afterwards instead of being assumed still unset.
            ACell.ReplaceChangedSource();

            if (!ACell.CalcedSizesText)
            {
                // MustBCheck set to true excludes the span from measuring unless it is a level
                // cell. With asNone every span is excluded. With asAllCellsExceptColumnHeader only
                // level-caption spans and the member or total spans of column-area member cells
                // are excluded. Any other mode excludes none.
                Boolean MustBCheck = false;

                switch (VisualSettings.AutoSizeCellsMode)
                {
                    case TAutoSizeCellsMode.asNone:
                        {
                            MustBCheck = true;
                            break;
                        }
                    case TAutoSizeCellsMode.asAllCellsExceptColumnHeader:
                        {
                            if (ACell.Cell.CellType == TCellType.ctLevel && ACell.SpanType == TSpanType.rsCaption && ACell.Cell is T_LevelCell)
                            {
                                MustBCheck = true;
                            }
                            else
                                if (ACell.Cell.CellType == TCellType.ctMember)
                                {
                                    if ((ACell.SpanType == TSpanType.rsMember) || (ACell.SpanType == TSpanType.rsTotal))
                                    {
                                        if (ACell.Cell is T_MemberCell)
                                        {
                                            MustBCheck = ((T_MemberCell)ACell.Cell).Area == TLayoutArea.laColumn;
                                        }
                                    }
                                }
                            break;
                        }
                }

                // A span is measured when widths follow content and the span is not excluded;
                // level cells are measured in every case. Example: asNone with AutoWidthsMode on
                // gives MustBCheck true, so only level cells are measured and every other span
                // takes the default branch below.
                if ((AutoWidthsMode && !MustBCheck) || ((ACell.Cell != null) && (ACell.Cell.CellType == TCellType.ctLevel)))
                {
                    Int32 width;

                    // Text layout width starts at the column's current width.
                    width = ColWidths[ACell.Col];

                    // Spans for which PresentDataBIT holds lay out their text within the plain
                    // column width. Other spans that are a TSpanMember get the extra minAvalW, and
                    // their drill buttons are placed from the span rectangle's origin. For
                    // example, a column width of 80 with minAvalW 20 lays the text out in 100
                    // pixels.
                    if (TCommonGrid.PresentDataBIT(ACell.SpanType))
                    {
                        SetBoundsTextRect(ACell, true);
                        SetPaintTextRect(ACell, width);
                    }
                    else
                    {
                        SetBoundsTextRect(ACell, true);

                        TSpanMember lSpan = ACell as TSpanMember;
                        if (lSpan != null)
                        {
                            width += lSpan.minAvalW;
                            SetBoundsTextRect(lSpan, true);
                            SetPaintTextRect(lSpan, width);
                            Point lP = ACell.Rect.Location;
                            CalcRectBtnOnCell(lSpan, lP);
                        }
                    }

                    // Heights and widths only grow here: each is raised to the span's minimum size
                    // with Math.Max and never reduced.
                    Size lS = ACell.MinSize;

                    // Only single-row spans raise a row's height; a span covering several rows
                    // would otherwise push its whole height onto its first row. Level cells also
                    // raise FMINHeights for that row.
                    if (ACell.RowSpan == 1)
                    {//увеличение высоты строк
                        RowHeights[ACell.Row] = Math.Max(RowHeights[ACell.Row], lS.Height);

                        if ((ACell.Cell != null) && (ACell.Cell.CellType == TCellType.ctLevel))
                        {
                            FMINHeights[ACell.Row] = Math.Max(FMINHeights[ACell.Row], lS.Height);
                        }
                    }

                    // Likewise, only single-column spans widen a column.
                    if (ACell.ColSpan == 1)
                    {
                        ColWidths[ACell.Col] = Math.Max(ColWidths[ACell.Col], lS.Width);//увеличение ширины столбцов
                    }

                    // When AllowHyphernation is off, the span's width becomes a floor for the
                    // column in both CellMemALL and FMINWidths. For example, a stored minimum of
                    // 40 and a span 65 wide raise both to 65.
                    if (!ACell.DBU.AllowHyphernation)
                    {
                        if (CellMemALL[ACell.Col].minWidthColumn < lS.Width)
                        {
                            CellMemALL[ACell.Col].minWidthColumn = lS.Width;
                        }

                        if (FMINWidths[ACell.Col] < lS.Width)//расчет минимальной ширины столбца
                        {
                            FMINWidths[ACell.Col] = lS.Width;
                        }
                    }
                }
                else
                {
                    // Unmeasured spans ensure at least the default row height and column width.
                    // The column minimum is assigned rather than raised, so it replaces any larger
                    // minimum that an earlier measured span in the same column stored.
                    RowHeights[ACell.Row] = Math.Max(RowHeights[ACell.Row], VisualSettings.DefaultRowHeight);
                    ColWidths[ACell.Col] = Math.Max(ColWidths[ACell.Col], VisualSettings.DefaultColumnWidth);
                    FMINWidths[ACell.Col] = TOLAPGridBaseSettings.__ColumnWidthMin;
                    CellMemALL[ACell.Col].minWidthColumn = TOLAPGridBaseSettings.__ColumnWidthMin;
                }

                // Set after either branch, so each span feeds the row and column arrays only once.
                ACell.CalcedSizesText = true;
            }

            return Result;
        }

        /// <summary>
        /// Prepares a span for painting and lets the owning control's PaintCell handler draw it,
        /// measuring sizes first if needed. When no handler is present, nothing else happens and
        /// false is returned; otherwise the result is the handler's Modify flag. AContinue is
        /// passed into the event args, and when it is true the canvas is not clipped to the cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean CheckChangePaintProperty(TCustomSpan ACell, Boolean AContinue, TDrawArgs e)
        {
            Boolean Result = false;

            if (!ACell.CalcedSizesText)
            {
                CheckChangeDrawProperty(ACell);
            }

            if (ParentOLAP.PresentPaintCell)
            {
                TEventPaintCellArgs lCell = new TEventPaintCellArgs(ParentOLAP, ACell, AContinue);
                // The handler paints on the canvas the grid is painting (and clips below).
                lCell.Canvas = Graphics;
                lCell.FInternalGrid = this;
                lCell.FDrawArgs = e;

                // Clipping and unclipping bracket the handler call, and the args are disposed in
                // finally even when the handler throws.
                try
                {
                    if (!AContinue)
                    {
                        CanvasClipByCell(ACell);
                    }

                    ParentOLAP.PaintCell(lCell);

                    if (!AContinue)
                    {
                        CanvasUnClipByCell(Graphics);
                    }

                    Result = lCell.Modify;
                }
                finally
                {
                    lCell.Dispose();
                }
            }

            return Result;
        }

        /// <summary>
        /// For the two always-show drill button modes, stores in each column's BtnAdd the widest
        /// overflow of drill buttons past a member's indent space. Indent space is Indents *
        /// DefaultIndent + 2, and each visible button takes its width + 2. Example: DefaultIndent
        /// 10 and one indent give 12; two visible 9-pixel buttons need 22, so that member overflows
        /// by 10 and BtnAdd is at least 10. Members whose buttons fit contribute 0. Other modes
        /// leave BtnAdd untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ChangeBtnModeShow()
        {
            switch (VisualSettings.DrillButtonsShowMode)
            {
                case TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO:
                case TrsModeShowMembers.rsAlwaysAllBtns:
                    {
                        for (Int32 i = 0; i < CellMemALL.Count; i++)
                        {
                            Int32 am = 0;

                            for (Int32 j = 0; j < CellMemALL[i].Count; j++)
                            {
                                Int32 wBtn = 0;
                                TSpanMember lSMember = CellMemALL[i][j];
                                Int32 w = (lSMember.Indents * VisualSettings.DefaultIndent) + 2;

                                if (VisibleBtn(TPossibleDrillActions.esCollapsed, lSMember))
                                {
                                    wBtn += VisualSettings.DrillButtonSize.Width + 2;
                                }
                                if (VisibleBtn(TPossibleDrillActions.esNextHierarchy, lSMember))
                                {
                                    wBtn += VisualSettings.DrillButtonSize.Width + 2;
                                }
                                if (VisibleBtn(TPossibleDrillActions.esParentChild, lSMember))
                                {
                                    wBtn += VisualSettings.DrillButtonSize.Width + 2;
                                }
                                if (VisibleBtn(TPossibleDrillActions.esNextLevel, lSMember))
                                {
                                    wBtn += VisualSettings.DrillButtonSize.Width + 2;
                                }
                                am = Math.Max(am, Math.Max(wBtn - w, 0));
                            }

                            CellMemALL[i].BtnAdd = am;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Entry point for recomputing the visible ranges. An invalid cell set clears the grid's
        /// data and stops, and a cell set with no columns leaves the draw info as it was.
        /// AUpdateCumul also rebuilds the running offsets first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CalcDrawInfo(Boolean AUpdateCumul)
        {
            if (CellSetInvalid)
            {
                UpdateDataToNull();
                return;
            }

            if (CellSet.ColumnCount > 0)
            {
                CalcDrawInfoXY(AUpdateCumul);
            }
        }

        /// <summary>
        /// Derives one axis's visible range from the running offsets in ACumul and the scroll
        /// offset Delta. FirstGridCell is two cells before the index FindNearest reports for
        /// FixedBoundary + Delta, but never below FixedCount - 1. LastVisibleCell is the index
        /// reported for Delta + ASize, capped at Count - 1. Example: with FixedCount 1,
        /// FixedBoundary 20 and Delta 100, if FindNearest gives 6 for offset 120, FirstGridCell
        /// becomes 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RefreshINFOAxis(ref TgGridAxisDrawInfo ARef, TIntArray ACumul, Int32 Delta, Int32 ASize)
        {
            Int32 i = 0;

            ACumul.FindNearest(out i, ARef.FixedBoundary + Delta);
            ARef.FirstGridCell = Math.Max(ARef.FixedCount - 1, i - 2);

            ACumul.FindNearest(out i, Delta + ASize);
            i = Math.Min(ARef.Count - 1, i);

            ARef.LastVisibleCell = i;
        }

        /// <summary>
        /// Refreshes both axes from the current scroll offsets and control size, and does nothing
        /// while FHeightCumul or FWidthCumul is empty. The fixed boundary is the running offset at
        /// index FixedCount, the sum after the fixed cells. It must be set before RefreshINFOAxis
        /// reads it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshINFOVisible()
        {
            if ((FHeightCumul.Count == 0) || (FWidthCumul.Count == 0))
            {
                return;
            }

            FGridDrawInfo.Vert.FixedBoundary = HeightCumularr[FGridDrawInfo.Vert.FixedCount];
            FGridDrawInfo.Horz.FixedBoundary = WidthCumularr[FGridDrawInfo.Horz.FixedCount];

            RefreshINFOAxis(ref FGridDrawInfo.Vert, HeightCumularr, TopRowPix, Height);
            RefreshINFOAxis(ref FGridDrawInfo.Horz, WidthCumularr, LeftColPix, Width);
        }

        /// <summary>
        /// AUpdateCumul rebuilds every running offset through UpDateCumulCoord before the visible
        /// range is recomputed; pass false when only the scroll offset changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcDrawInfoXY(Boolean AUpdateCumul)
        {

            if (AUpdateCumul)
            {
                UpDateCumulCoord(true, true);
            }

            RefreshINFOVisible();
        }

        /// <summary>
        /// Recomputes running offsets only near the viewport instead of over the whole grid. For
        /// columns it rebuilds entries from 1 through the fixed part plus a viewport's worth of
        /// cells, then from just before FirstGridCell to one past LastVisibleCell. Example:
        /// FixedCount 1, Count 50, FirstGridCell 10 and LastVisibleCell 15 rebuild entries 1..6 and
        /// 9..16. Each entry is built from the one before it, so entries between the two windows
        /// keep their earlier values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshCUMULVisible()
        {
            RefreshINFOVisible();

            Int32 StartI = Math.Max(FGridDrawInfo.Horz.FirstGridCell - 1, FGridDrawInfo.Horz.FixedCount);
            StartI = Math.Max(StartI, 1);

            Int32 EndI = Math.Min(FGridDrawInfo.Horz.FixedCount + 1, FGridDrawInfo.Horz.Count);
            EndI = EndI + FGridDrawInfo.Horz.LastVisibleCell - FGridDrawInfo.Horz.FirstGridCell;
            TCommon.RestrictInteger(ref EndI, FGridDrawInfo.Horz.FixedCount + 1, FGridDrawInfo.Horz.Count);

            if (FGridDrawInfo.Horz.Count == 0)
            {
                EndI = 0;
            }

            for (Int32 i = 1; i < EndI; i++)
            {
                WidthCumularr[i] = WidthCumularr[i - 1] + ColWidths[i - 1];
            }

            EndI = Math.Min(FGridDrawInfo.Horz.LastVisibleCell + 1, FGridDrawInfo.Horz.Count);

            if (WidthCumularr.Count > 0)
            {
                for (Int32 i = StartI; i <= EndI; i++)
                {
                    WidthCumularr[i] = WidthCumularr[i - 1] + ColWidths[i - 1];
                }
            }

            // The column offsets have changed, so the visible ranges are refreshed before the row
            // windows are computed from them.
            RefreshINFOVisible();
            // Rows use a wider margin. The window starts two cells before FirstGridCell and ends
            // two past LastVisibleCell, and the leading run covers half the visible span. Example:
            // FixedCount 2, Count 100, FirstGridCell 20 and LastVisibleCell 30 rebuild entries
            // 1..8 and 18..32.
            StartI = Math.Max(FGridDrawInfo.Vert.FirstGridCell - 2, FGridDrawInfo.Vert.FixedCount);
            StartI = Math.Max(StartI, 1);

            EndI = Math.Min(FGridDrawInfo.Vert.FixedCount + 2, FGridDrawInfo.Vert.Count);
            EndI = EndI + ((FGridDrawInfo.Vert.LastVisibleCell - FGridDrawInfo.Vert.FirstGridCell) / 2);
            TCommon.RestrictInteger(ref EndI, FGridDrawInfo.Vert.FixedCount + 2, FGridDrawInfo.Vert.Count - 1);

            if (FGridDrawInfo.Vert.Count == 0)
            {
                EndI = 0;
            }

            // With no rows the loops below are skipped, and this clamp keeps EndI within the last
            // row index.
            TCommon.RestrictInteger(ref EndI, 0, FGridDrawInfo.Vert.Count - 1);

            for (Int32 i = 1; i < EndI; i++)
            {
                HeightCumularr[i] = HeightCumularr[i - 1] + RowHeights[i - 1];
            }

            EndI = Math.Min(FGridDrawInfo.Vert.LastVisibleCell + 2, FGridDrawInfo.Vert.Count - 1);
            TCommon.RestrictInteger(ref EndI, 0, FGridDrawInfo.Vert.Count - 1);

            if (HeightCumularr.Count > 0)
            {
                for (Int32 i = StartI; i <= EndI; i++)
                {
                    HeightCumularr[i] = HeightCumularr[i - 1] + RowHeights[i - 1];
                }
            }
        }

        /// <summary>
        /// Resets both axes and reloads their fixed and total counts from CellSetInternal, then
        /// rebuilds the running offsets over the fixed rows and columns only. Example: two fixed
        /// rows give HeightCumularr[1] = HeightCumularr[0] + RowHeights[0] and HeightCumularr[2] =
        /// HeightCumularr[1] + RowHeights[1]. The fixed boundaries come from FixedHeight and
        /// FixedWidth and are set only when row heights or column widths exist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalcFixedInfo()
        {
            ResetAll(ref FGridDrawInfo.Horz);
            ResetAll(ref FGridDrawInfo.Vert);

            FGridDrawInfo.Horz.FixedCount = CellSetInternal.FixedColumns;
            FGridDrawInfo.Horz.Count = CellSetInternal.ColumnCount;

            FGridDrawInfo.Vert.FixedCount = CellSetInternal.FixedRows;
            FGridDrawInfo.Vert.Count = CellSetInternal.RowCount;

            Int32 MaxI = Math.Min(HeightCumularr.Count, FGridDrawInfo.Vert.FixedCount + 1);

            for (Int32 i = 1; i < MaxI; i++)
            {
                HeightCumularr[i] = HeightCumularr[i - 1] + RowHeights[i - 1];
            }

            MaxI = Math.Min(WidthCumularr.Count - 1, FGridDrawInfo.Horz.FixedCount + 1);

            for (Int32 i = 1; i < MaxI; i++)
            {
                WidthCumularr[i] = WidthCumularr[i - 1] + ColWidths[i - 1];
            }

            if (FRowHeights.Count > 0)
            {
                FGridDrawInfo.Vert.FixedBoundary = FixedHeight;
            }

            if (FColWidths.Count > 0)
            {
                FGridDrawInfo.Horz.FixedBoundary = FixedWidth;
            }
        }

        /// <summary>
        /// Keeps the scroll offsets inside the grid after a resize or scroll. Negative offsets
        /// become zero, and draw info is recomputed from the existing running offsets. With no
        /// member cells both scroll bars are hidden. Otherwise, an offset that would leave blank
        /// space past the last row or column is pulled back. For example, a total height of 1000, a
        /// control height of 400 and a 17-pixel horizontal bar leave 383 visible pixels, so a
        /// TopRowPix of 700 becomes 617.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void UpdateScrollRegionPlacement()
        {
            Boolean HP = false;
            Boolean VP = false;
            Int32 C = 0;
            Int32 D = 0;

            Int32 i = Math.Max(LeftColPix, 0);

            if (LeftColPix != i)
            {
                LeftColPix = i;
            }

            i = Math.Max(TopRowPix, 0);

            if (TopRowPix != i)
            {
                TopRowPix = i;
            }

            CalcDrawInfo(false);

            if (CellMemALL == null)
            {
                ScrollBarH.Visible = HP;
                ScrollBarV.Visible = VP;
                return;
            }

            // Repainting is switched off from here until the offsets are final and both scroll
            // bars have refreshed their positions.
            EnabledRePaint = false;
            ScrollBarH.RefreshPosition();
            ScrollBarV.RefreshPosition();

            if (TopRowPix != 0)
            {
                if (ScrollBarH.Visible)
                {
                    D = ScrollBarH.Height;
                }
                else
                {
                    D = 0;
                }

                if (HeightAllCellSet - TopRowPix < Height - D)
                {
                    TopRowPix = Math.Max(HeightAllCellSet - (Height - D), 0);
                }
            }

            if (LeftColPix != 0)
            {
                if (ScrollBarV.Visible)
                {
                    C = ScrollBarV.Width;
                }
                else
                {
                    C = 0;
                }

                if (WidthAllCellSet - LeftColPix < Width - C)
                {
                    LeftColPix = Math.Max(WidthAllCellSet - (Width - C), 0);
                    // Only the horizontal correction rebuilds the data region here.
                    UpDateDataRegion(false);
                }
            }

            LeftColPix = Math.Max(LeftColPix, 0);
            TopRowPix = Math.Max(TopRowPix, 0);
            EnabledRePaint = true;
            // A visible in-place editor gets its region reset to match the final offsets.
            if (InplaceEditor != null && InplaceEditor.Visible)
                SetInplaceEditorRGN();
        }

        /// <summary>
        /// Acts only for the grid's scroll bar types. The vertical bar repaints the left region and
        /// the data region; any other such bar repaints the right region and the data region.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InvalidateScrollRegion(Object Sender)
        {
            if ((Sender is TgScrollBarH) || (Sender is TgScrollBarV))
            {
                if (Sender == ScrollBarV)
                {
                    InvalideLeftRegion();
                    InvalideDataRegion();
                }
                else
                {
                    InvalideRightRegion();
                    InvalideDataRegion();
                }
            }
        }

        /// <summary>
        /// Called by the snapping loops in the scroll handlers after each step. With SmoothScroll
        /// off it does nothing, so the intermediate steps are not drawn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void DelayScroll(Object Sender)
        {
            if (VisualSettings.SmoothScroll)
            {
                if (ScrollDelay >= 0)
                {
                    InvalidateScrollRegion(Sender);
                }
                InvalidateScrollRegion(Sender);
            }
        }

        /// <summary>
        /// Value changes of the horizontal bar go through ScrollRefreshData. ScrollAndRefresh
        /// decides whether every change does the full recalculation, and SmoothScroll decides
        /// whether the whole control is invalidated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnScrollBarHValueChanged(Object Sender, EventArgs e)
        {
            ScrollRefreshData(VisualSettings.ScrollAndRefresh, VisualSettings.SmoothScroll, false);
        }

        /// <summary>
        /// Turns a horizontal scroll event into LeftColPix and, on page steps and at the end of a
        /// drag, aligns it to column edges. The event type is kept in _LastScrollEventType, which
        /// makes ScrollRefreshData do a full refresh after EndScroll. The in-place editor is hidden
        /// first, and nothing more happens without member cells.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnScrollBarH(Object Sender, ScrollEventArgs e)
        {
            _LastScrollEventType = e.Type;

            Int32 i = 0;
            Int32 j = 0;
            Int32 sbWidth = 0;
            Int32 _sw = 0;
            Int32 vr = 0;

            HideEditor(false);

            if (CellMemALL == null)
            {
                return;
            }

            switch (e.Type)
            {
                // A page step moves by one column. The column under the left edge is found, and
                // NewValue is set to the start of the next column, or of that column for a page
                // back, both measured past the fixed width.
                case ScrollEventType.LargeIncrement:
                    WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, FixedWidth + LeftColPix);

                    if (i > 0 && i < ColCount)
                    {
                        e.NewValue = WidthCumularr[i + 1] - FixedWidth;
                    }
                    break;
                case ScrollEventType.LargeDecrement:
                    WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, FixedWidth + LeftColPix);

                    if (i > 0)
                    {
                        e.NewValue = WidthCumularr[i] - FixedWidth;
                    }
                    break;
            }

            j = e.NewValue;

            if (LeftColPix != j)
            {
                LeftColPix = j;
            }

            // After LeftColPix is applied, page steps are realigned against GridDrawInfo's fixed
            // boundary. A page back lands one column earlier and is kept at zero or more.
            switch (e.Type)
            {
                case ScrollEventType.LargeIncrement:
                    WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, GridDrawInfo.Horz.FixedBoundary + j);
                    if (i > 0)
                    {
                        j = WidthCumularr[i] - GridDrawInfo.Horz.FixedBoundary;
                    }
                    else
                    {
                        j = 0;
                    }
                    LeftColPix = j;
                    break;
                case ScrollEventType.LargeDecrement:
                    WidthCumularr.FindNearestOLD_DO_NOT_USE(out i, GridDrawInfo.Horz.FixedBoundary + j);

                    if (i > 0)
                    {
                        j = WidthCumularr[i - 1] - GridDrawInfo.Horz.FixedBoundary;
                    }
                    else
                    {
                        j = 0;
                    }

                    j = Math.Max(j, 0);
                    LeftColPix = j;
                    break;
                // At the end of a drag with AutoScrollBars on, the offset is snapped. Here vr is
                // the visible scrollable width: the control width minus the fixed columns and a
                // visible vertical bar. Snapping runs only while the offset is positive and short
                // of the scrollable end.
                case ScrollEventType.EndScroll:
                    if ((VisualSettings.AutoScrollBars) && (j > 0))
                    {
                        if (ScrollBarV.Visible)
                        {
                            sbWidth = ScrollBarV.Width;
                        }
                        else
                        {
                            sbWidth = 0;
                        }

                        Int32 FixWidth = GridDrawInfo.Horz.FixedBoundary;
                        vr = Math.Max(0, Width - GridDrawInfo.Horz.FixedBoundary - sbWidth);
                        Int32 i1 = WidthAllCellSet - vr;

                        if (j > 0 && FixWidth + j < i1)
                        {
                            if (CellDataALL != null)
                            {
                                _sw = CellDataALL.Count - 1;
                            }
                            else
                            {
                                _sw = 0;
                            }

                            // When the last column is in view and less than half of it remains
                            // hidden, the grid scrolls forward in 3-pixel steps, then single
                            // pixels within 5 of the end, until the right edge reaches
                            // WidthAllCellSet.
                            if ((GridDrawInfo.Horz.LastVisibleCell >= GridDrawInfo.Horz.Count - 1) &&
                                (WidthAllCellSet - (FixWidth + j + vr) < (ColWidths[FColWidths.Count - 1] / 2)))
                            {
                                while (FixWidth + j + vr < WidthAllCellSet)
                                {
                                    if (WidthAllCellSet - (FixWidth + j + vr) < 5)
                                    {
                                        j++;
                                    }
                                    else
                                    {
                                        j += 3;
                                    }

                                    DelayScroll(ScrollBarH);

                                    if (LeftColPix != j)
                                    {
                                        LeftColPix = j;
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the offset snaps to the nearer edge of the column it
                                // falls in. Example: for a column that starts at 300 and is 100
                                // wide, with its next edge at 400, an edge position of 330 (under
                                // half) steps back 3 pixels at a time to 303, then by ones to 300.
                                // A position of 370 (over half) steps forward to 400 the same way.
                                // Each step calls DelayScroll so that smooth scrolling can show
                                // it.
                                WidthCumularr.FindNearestOLD_DO_NOT_USE(out _sw, FixWidth + j);
                                while ((FixWidth + j > WidthCumularr[_sw - 1]) &&
                                    (FixWidth + j - WidthCumularr[_sw - 1] < (ColWidths[_sw - 1] / 2)))
                                {
                                    if (Math.Abs(WidthCumularr[_sw - 1] - (FixWidth + j)) < 5)
                                    {
                                        j--;
                                    }
                                    else
                                    {
                                        j -= 3;
                                    }

                                    DelayScroll(ScrollBarH);

                                    if (LeftColPix != j)
                                    {
                                        LeftColPix = j;
                                    }
                                }

                                while ((FixWidth + j < WidthCumularr[_sw]) &&
                                    (FixWidth + j - WidthCumularr[_sw - 1] > (ColWidths[_sw - 1] / 2)))
                                {
                                    if (Math.Abs(WidthCumularr[_sw] - (FixWidth + LeftColPix)) < 5)
                                    {
                                        j++;
                                    }
                                    else
                                    {
                                        j += 3;
                                    }

                                    DelayScroll(ScrollBarH);

                                    if (LeftColPix != j)
                                    {
                                        LeftColPix = j;
                                    }
                                }
                            }

                            // Focus returns to the grid after snapping, and the whole control is
                            // invalidated afterwards.
                            this.Focus();
                        }
                    }
                    Invalidate();
                    break;
            }

        }

        /// <summary>
        /// Repaints after a scroll position change. Draw info is always recomputed and OIColorer
        /// hidden, but the full refresh runs only when AReCalc is set or the last scroll event was
        /// EndScroll. That refresh rebuilds the data region, clamps the offsets and refreshes
        /// running offsets near the viewport from the clamped values. It then invalidates the left
        /// (vertical scroll) or right (horizontal) region plus the data region. ARefresh adds a
        /// whole-control Invalidate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void ScrollRefreshData(Boolean AReCalc, Boolean ARefresh, Boolean AScrollVert)
        {
            CalcDrawInfo(false);

            OIColorer.Hide();

            if (AReCalc || _LastScrollEventType == ScrollEventType.EndScroll)
            {
                UpDateDataRegion(false);
                UpdateScrollRegionPlacement();
                RefreshCUMULVisible();
                if (AScrollVert)
                {
                    InvalideLeftRegion();
                }
                else
                {
                    InvalideRightRegion();
                }

                InvalideDataRegion();

                if (ARefresh)
                {
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal value handler; it passes AScrollVert so the left
        /// region is repainted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnScrollBarVValueChanged(Object Sender, EventArgs e)
        {
            ScrollRefreshData(VisualSettings.ScrollAndRefresh, VisualSettings.SmoothScroll, true);
        }

        /// <summary>
        /// Vertical counterpart of OnScrollBarH, working on TopRowPix, HeightCumularr and
        /// RowHeights. The new value is clamped to zero or more before use, and the grid is not
        /// refocused after snapping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnScrollBarV(Object Sender, ScrollEventArgs e)
        {
            _LastScrollEventType = e.Type;

            Int32 i = 0;
            Int32 j = 0;
            Int32 sbWidth = 0;
            Int32 _sw = 0;
            Int32 vr = 0;
            Int32 jj = 0;

            HideEditor(false);

            if (CellMemALL == null)
            {
                return;
            }

            switch (e.Type)
            {
                case ScrollEventType.LargeIncrement:
                    HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, FixedHeight + TopRowPix);

                    if ((i > 0) && (i < RowCount))
                    {
                        jj = HeightCumularr[i + 1] - FixedHeight;
                    }
                    break;
                case ScrollEventType.LargeDecrement:
                    HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, FixedHeight + TopRowPix);

                    if (i > 0)
                    {
                        jj = HeightCumularr[i] - FixedHeight;
                    }
                    break;
            }

            j = e.NewValue;
            j = Math.Max(j, 0);
            if (TopRowPix != j)
            {
                TopRowPix = j;
            }

            // Page steps align TopRowPix to a row edge past the fixed boundary; a page back lands
            // one row earlier.
            switch (e.Type)
            {
                case ScrollEventType.LargeIncrement:
                    HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, GridDrawInfo.Vert.FixedBoundary + TopRowPix);
                    if (i > 0)
                    {
                        j = HeightCumularr[i] - GridDrawInfo.Vert.FixedBoundary;
                    }
                    else
                    {
                        j = 0;
                    }
                    TopRowPix = j;
                    break;
                case ScrollEventType.LargeDecrement:
                    HeightCumularr.FindNearestOLD_DO_NOT_USE(out i, GridDrawInfo.Vert.FixedBoundary + j);

                    if (i > 0)
                    {
                        j = HeightCumularr[i - 1] - GridDrawInfo.Vert.FixedBoundary;
                    }
                    else
                    {
                        j = 0;
                    }

                    j = Math.Max(j, 0);
                    TopRowPix = j;
                    break;
                // At the end of a drag with AutoScrollBars on, the offset is snapped. Here sbWidth
                // holds the horizontal bar's height, and vr is the visible scrollable height.
                case ScrollEventType.EndScroll:
                    if ((VisualSettings.AutoScrollBars) && (j > 0))
                    {
                        if (ScrollBarH.Visible)
                        {
                            sbWidth = ScrollBarH.Height;
                        }
                        else
                        {
                            sbWidth = 0;
                        }

                        Int32 FixHeight = GridDrawInfo.Vert.FixedBoundary;
                        vr = Math.Max(0, Height - GridDrawInfo.Vert.FixedBoundary - sbWidth);
                        Int32 lHA = HeightAllCellSet - vr;

                        if (j > 0 && FixHeight + j < lHA)
                        {

                            // If the last row is in view and less than half of the row at
                            // LastVisibleCell (capped at the last index) remains hidden, scrolling
                            // continues to the bottom. Otherwise the offset snaps to the nearer
                            // edge of its row, with the same steps as for columns.
                            if ((GridDrawInfo.Vert.LastVisibleCell >= GridDrawInfo.Vert.Count - 1) &&
                                (HeightAllCellSet - (FixHeight + j + vr) < (RowHeights[Math.Min(GridDrawInfo.Vert.LastVisibleCell, FRowHeights.Count - 1)] / 2)))
                            {
                                while (FixHeight + j + vr < HeightAllCellSet)
                                {
                                    if (HeightAllCellSet - (FixHeight + j + vr) < 5)
                                    {
                                        j++;
                                    }
                                    else
                                    {
                                        j += 3;
                                    }

                                    DelayScroll(ScrollBarV);

                                    if (TopRowPix != j)
                                    {
                                        TopRowPix = j;
                                    }

                                }
                            }
                            else
                            {
                                HeightCumularr.FindNearestOLD_DO_NOT_USE(out _sw, FixHeight + j);
                                while ((FixHeight + j > HeightCumularr[_sw - 1]) &&
                                    (FixHeight + j - HeightCumularr[_sw - 1] < (RowHeights[_sw - 1] / 2)))
                                {
                                    if (Math.Abs(HeightCumularr[_sw - 1] - (FixHeight + j)) < 5)
                                    {
                                        j--;
                                    }
                                    else
                                    {
                                        j -= 3;
                                    }

                                    DelayScroll(ScrollBarV);

                                    if (TopRowPix != j)
                                    {
                                        TopRowPix = j;
                                    }
                                }

                                while ((FixHeight + j < HeightCumularr[_sw]) &&
                                    (FixHeight + j - HeightCumularr[_sw - 1] > (RowHeights[_sw - 1] / 2)))
                                {
                                    if (Math.Abs(HeightCumularr[_sw] - (FixHeight + j)) < 5)
                                    {
                                        j++;
                                    }
                                    else
                                    {
                                        j += 3;
                                    }

                                    DelayScroll(ScrollBarV);

                                    if (TopRowPix != j)
                                    {
                                        TopRowPix = j;
                                    }
                                }
                            }
                        }
                    }
                    Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Suppresses finalization, releases resources through Close(true) and then sets IsDispose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Close(true);
            IsDispose = true;

        }


        /// <summary>
        /// Under a lock on the grid, unhooks the scroll bar, cell and popup handlers so they no
        /// longer run against a disposed grid. It then disposes both scroll bars, every child
        /// control and FCellMems, and clears that field. base.Dispose runs outside the lock for
        /// either value of disposing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Close(Boolean disposing)
        {
            lock (this)
            {
                if ((disposing))
                {
                    ScrollBarV.Scroll -= OnScrollBarV;
                    ScrollBarV.ValueChanged -= OnScrollBarVValueChanged;
                    ScrollBarV.Dispose();

                    ScrollBarH.Scroll -= OnScrollBarH;
                    ScrollBarH.ValueChanged -= OnScrollBarHValueChanged;
                    ScrollBarH.Dispose();

                    this.CellEnter -= OnCellEnter;
                    this.CellLeave -= OnCellLeave;
                    this.CellDBtnEnter -= OnCellDBtnEnter;
                    this.CellDBtnLeave -= OnCellDBtnLeave;

                    FPopupMenu.Opening -= PopupCancelEventHandler;

                    foreach (Control e in Controls)
                    {
                        IDisposable lD = e;
                        if (lD != null)
                            lD.Dispose();
                    }

                    IDisposable lDisposable = FCellMems;
                    if (lDisposable != null)
                        lDisposable.Dispose();
                    FCellMems = null;
                    lDisposable = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the pivot manager through ParentOLAP on every access, so it follows any change of
        /// parent.
        /// </summary>
        private TPivotManager Manager
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ParentOLAP.PivotManager; }
        }


        /// <summary>
        /// As a drag source the grid reports itself as the sender and pptGrid as the panel type.
        /// </summary>
        IAPContainer IAPDrag.Sender
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this; }
        }


        TPivotPanelType IAPDrag.PanelType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return TPivotPanelType.pptGrid; }
        }

        /// <summary>
        /// Drag hit tests return the grid itself as the drag item, whatever the location.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        IAPDragItem IAPDragContainer.GetData(Point ALocation)
        {
            return this;
        }

        TOLAPControlGeneral IOLAPGridParent.Grid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ParentOLAP;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IOLAPGridParent.Init(TOLAPControlGeneral AGrid)
        {
            // The parent: the analysis control in grid or chart mode.
            FParentOLAP = AGrid;
        }

        IEnumerable<IAPContainer> IAPContainer.Items
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { throw new Exception("The method or operation is not implemented."); }
        }

        


        #region IMinSizeable Members

		Size SydeMex.Common.IMinSizeable.MaxSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{throw new Exception("The method or operation is not implemented.");}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{throw new Exception("The method or operation is not implemented.");}
		}

		Size SydeMex.Common.IMinSizeable.MinSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{throw new Exception("The method or operation is not implemented.");}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{throw new Exception("The method or operation is not implemented.");}
		}

		#endregion

		#region IAPContainer Members

		Size IAPContainer.RecomendedSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{throw new Exception("The method or operation is not implemented.");}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{throw new Exception("The method or operation is not implemented.");}
		}

		/// <summary>
		/// Created on first read and cached in _Settings, so every caller shares one instance: a
		/// transparent background and border, the usual fill and an empty inner light.
		/// </summary>
		ISettings IAPContainer.Settings
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get 
			{
				if(_Settings == null)
				{
					_Settings = new TSettings();
					_Settings.Background = Color.Transparent;
					_Settings.BorderColor = Color.Transparent;
					_Settings.FillType = TFillType.gtUsual;
					_Settings.InnerLight = TGradientColorMarginal.Empty;
				}
				return _Settings;
			}
		}

		Image IAPContainer.Image
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{throw new Exception("The method or operation is not implemented.");}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set{throw new Exception("The method or operation is not implemented.");}
		}
		#endregion
    }
}
