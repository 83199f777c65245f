/*
 * Paints the pivot grid's cells. OnPaint fills the control with the background colour. If
 * repainting is enabled, the member span lists exist and are non-empty, and the cell set is valid,
 * it splits the client area into a corner, fixed rows, fixed columns and a data region. It then
 * redraws each region the clip rectangle touches. Each region painter walks its span lists, sets a
 * clip once through SetClip for the first span it handles, draws spans through IdyEMf2GsGp, and
 * fills any uncovered area. The Graphics property is set at the start of OnPaint and cleared at
 * the end; SetClip writes its clip and bumps clipCount, and ResetGraphicsClip undoes both. The
 * remaining helpers lay out drill buttons, sort symbols, scroll-adjusted text rectangles and
 * drag-target marks.
 */
using SydeMex.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace SydeMex.WinForms.Grid
{
internal partial class TInternalGrid : TInternalGridGeneral, IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
{
    /// <summary>
    /// If this is non-null once the regions are drawn, OnPaint draws it last with an expanded clip
    /// so it can overlap neighbouring regions.
    /// </summary>
    private TCustomSpan topSpan;
    private SydeMex.Common.TSettings settings;
    private SydeMex.Common.TDrawDataAdvanced drawDataAdvanced;
    private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
    private System.Drawing.Point storedPoint1;
    private System.Drawing.Point storedPoint2;
    private System.Drawing.Point storedPoint3;
    private System.Drawing.Point storedPoint4;
    private System.Drawing.Point storedPoint5;
    private TLimitedArray limitedArray1;
    private TLimitedArray limitedArray2;
    private SydeMex.Common.TIntArray intArray1;
    private SydeMex.Common.TIntArray intArray2;
    private SydeMex.Common.TIntArray intArray3;
    private SydeMex.Common.TIntArray intArray4;
    private TScrollStyle scrollStyle;
    private bool enabledRePaint;
    private bool stateFlag;
    private TSpansMemberLists spansMemberLists;
    internal TSpansDataLists FSpansDataLists;
    private TgScrollBarH scrollBarH;
    private TgScrollBarV scrollBarV;
    private TCustomSpan activeSpan;
    private TCustomSpan previousActiveSpan;
    private SydeMex.Common.TPossibleDrillActions drillAction;
    private SydeMex.Common.TPossibleDrillActions previousDrillAction;
    private System.Drawing.Point dragPoint1;
    private System.Drawing.Point dragPoint2;
    private TgMemPosition memPosition;
    private TrsGridState gridState;
    private TInternalGridSelectionMode selectionMode;
    private int updateCounter;
    private System.Windows.Forms.Keys lastKeys;
    private System.Windows.Forms.ContextMenuStrip contextMenu;
    private TgHintInternal hintInternal;
    private rsHintDrag hintDrag;
    private System.Windows.Forms.Timer timer;
    private TMember member;
    private TCustomSpan dragSpan;
    private System.Drawing.Point mousePoint;
    private int sizingStart;
    private int sizingIndex;
    private TgMemUserSizing userSizing;
    private SydeMex.Common.TIntArray intArray5;
    private TgHintNearCursor hintNearCursor;
    private TCustomSpan hintSpan;
    private TgInplaceEdit inplaceEdit;
    private int editCol;
    private int editRow;
    private SydeMex.Common.TMemberType memberType;
    /// <summary>
    /// Counts SetClip calls since the last ResetGraphicsClip, which sets it back to zero.
    /// </summary>
    private int clipCount;
    internal System.Drawing.Rectangle _SelectionInternal;
    private TOIColorer colorer;
    private System.Drawing.Graphics graphics;
    private TDrawDataPool drawDataPool;
    private System.Windows.Forms.ScrollEventType scrollEventType;
    private bool scrollFlag;
    private TInternalGrid.UJfhikZptHURnQnD6rG cellState1;
    private TInternalGrid.UJfhikZptHURnQnD6rG cellState2;
    private System.Windows.Forms.ToolTip toolTip;
    private SydeMex.Common.TDrawData drawData;
    private TBrushSelector brushSelector;
    private TSortingSelector sortingSelector;
    private TSizeingLine sizingLine;
    private TInternalGrid.QsJuTFZ2kbAxiCtcEK5 gridHelper;
    private System.EventHandler eventHandler;
    private TOLAPControlGeneral olapControl;
    internal const int _EdgeCellCount = 10000;
    private TDesignMessageHelp designMessageHelp;
    private System.Collections.Generic.Dictionary<string, int> indexByName;
    private System.Windows.Forms.Timer secondTimer;
    private bool timerFlag;
    private string textValue;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        // Cleared first so that only a span assigned during this paint pass gets the top-level
        // redraw below.
        topSpan = null;
        // SetClip and DrawDragTargetINNER work on this property, so it must point at this event's
        // surface before any region is drawn.
        Graphics = e.Graphics;
        int vScrollWidth, hScrollHeight;
        TDrawArgs drawArgs = new TDrawArgs(true, e.ClipRectangle);
        IAPContainer container;
        // Each of these three early branches paints only the background: repainting disabled, no
        // member span lists, or empty lists.
        if (!EnabledRePaint)
        {
            FillBackground(e.Graphics);
        }
        else if (KIqEBX3wmvE() == null)
        {
            FillBackground(e.Graphics);
        }
        else if (KIqEBX3wmvE().Count == 0)
        {
            FillBackground(e.Graphics);
        }
        else
        {
            FillBackground(e.Graphics);
            // With an invalid cell set only the background is painted, but the overlays after this
            // block still run.
            if (!CellSetInvalid)
            {
                gWWE8RLK2pu();
                xcZE8jK7jFO();
                // Scroll bar sizes are subtracted from region widths and heights, and count as
                // zero when a bar is hidden.
                vScrollWidth = ScrollBarV.Visible ? ScrollBarV.Width : 0;
                hScrollHeight = ScrollBarH.Visible ? ScrollBarH.Height : 0;
                TgGridAxisDrawInfo horz = GridDrawInfo.Horz;
                TgGridAxisDrawInfo vert = GridDrawInfo.Vert;
                System.Drawing.Rectangle clip = e.ClipRectangle;
                // Example with horizontal FixedBoundary 120, vertical 40, a 500x300 control and
                // both bars 17 wide: corner (0,0,120,40), fixed rows (0,40,120,260), fixed columns
                // (120,0,363,40), data (120,40,363,243).
                System.Drawing.Rectangle cornerRect = new System.Drawing.Rectangle(0, 0, horz.FixedBoundary, vert.FixedBoundary);
                System.Drawing.Rectangle fixRowsRect = new System.Drawing.Rectangle(0, vert.FixedBoundary, horz.FixedBoundary, Height - vert.FixedBoundary);
                System.Drawing.Rectangle fixColsRect = new System.Drawing.Rectangle(horz.FixedBoundary, 0, Width - vScrollWidth - horz.FixedBoundary, vert.FixedBoundary);
                System.Drawing.Rectangle dataRect = new System.Drawing.Rectangle(horz.FixedBoundary, vert.FixedBoundary, Width - vScrollWidth - horz.FixedBoundary, Height - hScrollHeight - vert.FixedBoundary);

                // A region is repainted only when the invalidated rectangle overlaps it. Regions
                // are drawn in the order data, fixed rows, fixed columns, corner, so later ones
                // paint over earlier ones where they meet.
                if (!System.Drawing.Rectangle.Intersect(clip, dataRect).IsEmpty)
                {
                    DrawDataRegion(Graphics, vScrollWidth, hScrollHeight, drawArgs);
                }

                if (!System.Drawing.Rectangle.Intersect(clip, fixRowsRect).IsEmpty)
                {
                    DrawFixRowCells(Graphics, vScrollWidth, hScrollHeight, drawArgs);
                }

                if (!System.Drawing.Rectangle.Intersect(clip, fixColsRect).IsEmpty)
                {
                    DrawFixColCells(Graphics, vScrollWidth, hScrollHeight, drawArgs);
                }

                if (!System.Drawing.Rectangle.Intersect(clip, cornerRect).IsEmpty)
                {
                    DrawCornerCells(Graphics, vScrollWidth, hScrollHeight, drawArgs);
                }

                j8kEM1OCB29(Graphics, e.ClipRectangle);
            }
        }

        // The expanded clip lets this span spill past its header strip. Its change flags are reset
        // so the next pass starts clean.
        if (topSpan != null)
        {
            SetClip(topSpan, true);
            IdyEMf2GsGp(Graphics, topSpan, drawArgs);
            topSpan.DrawData.ResetChanges();
        }

        // The clip is cleared so the pivot manager overlay and the next call can draw anywhere on
        // the control.
        ResetGraphicsClip(e.Graphics);
        container = this;
        ParentOLAP.PivotManager.OverDrawDataBack(Graphics, this, container.DrawData);
        i0wEMH9xGF7(e.Graphics, e.ClipRectangle);
        container.DrawData.ResetChanges();

        // The design-time message is drawn over everything. Its helper is created on first use and
        // then reused.
        if (ParentOLAP.IsDesignMode)
        {
            if (designMessageHelp == null)
            {
                designMessageHelp = new TDesignMessageHelp(ParentOLAP);
            }

            designMessageHelp.Draw(new System.Drawing.Rectangle(0, 0, Width, Height), Graphics);
        }

        base.OnPaint(e);
        // The graphics from PaintEventArgs is valid only during this event, so the reference is
        // dropped.
        Graphics = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void DrawDataRegion(System.Drawing.Graphics g, int v, int h, TDrawArgs e)
    {
        int listIndex = 0;
        int itemIndex;
        TSpanData span;
        // Starting at the fixed boundaries means that when no span is drawn, the fills begin at
        // the data area's edge.
        int right = GridDrawInfo.Horz.FixedBoundary;
        int bottom = GridDrawInfo.Vert.FixedBoundary;
        int clipped = 0;

        // Spans are drawn only when the list exists and has at least one row and one column;
        // otherwise only the fills below run.
        if (UBYEBUwuFic() != null && UBYEBUwuFic().RowCount > 0 && UBYEBUwuFic().ColCount > 0)
        {
            for (; listIndex < UBYEBUwuFic().Count; listIndex++)
            {
                itemIndex = 0;

                if (UBYEBUwuFic()[listIndex].Count > 0)
                {
                    while (itemIndex < UBYEBUwuFic()[listIndex].Count)
                    {
                        span = UBYEBUwuFic()[listIndex][itemIndex];
                        if (span == null)
                        {
                            itemIndex++;
                        }
                        else
                        {
                            // A single clip serves all data spans, because SetClip picks its
                            // region from the span's row and column, and every span here falls in
                            // the data quadrant.
                            if (clipped == 0)
                            {
                                SetClip(span);
                                clipped++;
                            }

                            IdyEMf2GsGp(g, span, e);
                            right = System.Math.Max(right, span.Rect.Right);
                            bottom = System.Math.Max(bottom, span.Rect.Bottom);
                            itemIndex++;
                        }
                    }
                }
            }
        }

        SsPEMNSFHVA(g, e.Rect);
        System.Drawing.Rectangle fillRect;
        System.Drawing.Brush brush;

        if (UBYEBUwuFic() != null)
        {
            // When a last cell exists, its edges replace the maxima from the loop, clamped at
            // zero.
            TSpanData lastSpan = UBYEBUwuFic().CellLast;
            if (lastSpan != null)
            {
                right = System.Math.Max(0, lastSpan.Rect.Right);
                bottom = System.Math.Max(0, lastSpan.Rect.Bottom);
            }

            // The clip is switched to the first cell's region so the fills stay inside the data
            // area and outside any visible popup.
            if (UBYEBUwuFic().Count > 0 && UBYEBUwuFic()[0].Count > 0)
            {
                SetClip(UBYEBUwuFic().GetCellFirst());
            }
        }

        // Fills the strip right of the cells. Example: right 400, bottom 250, Width 500, v 17 and
        // a vertical fixed boundary of 40 give x 401 to 483 and y 40 to 251.
        fillRect = SydeMex.Common.TCommon.RectangleLTRB(right + 1, GridDrawInfo.Vert.FixedBoundary, Width - v, bottom + 1);
        brush = new System.Drawing.SolidBrush(VisualSettings.Background);
        g.FillRectangle(brush, fillRect);

        // Fills the strip below the cells across the full data width, starting one pixel left of
        // the horizontal fixed boundary and ending above the horizontal bar.
        fillRect = SydeMex.Common.TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary - 1, bottom + 1, Width - v, Height - h);
        g.FillRectangle(brush, fillRect);
        ResetGraphicsClip(g);

        // The corner square between the bars exists only when both bars are visible.
        if (v != 0 && h != 0)
        {
            fillRect = SydeMex.Common.TCommon.RectangleLTRB(Width - v, Height - h, Width, Height);
            g.FillRectangle(brush, fillRect);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void DrawFixRowCells(System.Drawing.Graphics g, int v, int h, TDrawArgs e)
    {
        bool setFlag = true;
        int level, index, count;
        bool clipSet = false;
        int bottom, levelCount;
        TSpanMember span;
        int areaTop = GridDrawInfo.Vert.FixedBoundary;
        int areaBottom = Height;
        bottom = GridDrawInfo.Vert.FixedBoundary;
        // Clamped to zero so a negative fixed count cannot drive the loop.
        levelCount = System.Math.Min(GridDrawInfo.Horz.FixedCount, KIqEBX3wmvE().Count);
        levelCount = System.Math.Max(levelCount, 0);
        TSpansMemberList list;
        int spanTop = 0;

        for (level = 0; level < levelCount; level++)
        {
            index = 0;
            list = KIqEBX3wmvE()[level];
            // Only the span output is used here. Its IndexOf becomes the starting index, or 0 when
            // no span was found.
            index = GetFirstVisibleRow(RmAEBacvhfw.Vert, level, out span);
            index = span == null ? 0 : span.IndexOf;
            index = System.Math.Max(0, index);
            count = list.Count;
            while (index < count)
            {
                span = list[index++];
                // A span is kept if it ends at or below the last fixed row, is not a level cell,
                // and ends no more than ten rows before the first grid cell. That margin keeps
                // tall spans that begin above the view but reach into it.
                if (span.Row + span.RowSpan - 1 >= FixedRows - 1 && span.Cell.CellType != SydeMex.Common.TCellType.ctLevel && span.Row + span.RowSpan - 1 >= RmAEBacvhfw.Vert.FirstGridCell - 10)
                {
                    // Scanning of this level stops at the first kept span that starts more than
                    // one row past the last visible cell.
                    if (span.Row > RmAEBacvhfw.Vert.LastVisibleCell + 1)
                    {
                        break;
                    }

                    if (!clipSet)
                    {
                        SetClip(span);
                        clipSet |= setFlag;
                    }

                    // The span's top is shifted by the vertical scroll offset. It is drawn only if
                    // that range overlaps the area from the fixed boundary to the control bottom;
                    // touching edges count as overlap here.
                    spanTop = span.Top - TopRowPix;

                    if (System.Math.Max(spanTop, areaTop) <= System.Math.Min(spanTop + span.Height, areaBottom))
                    {
                        IdyEMf2GsGp(g, span, e);
                        bottom = System.Math.Max(bottom, span.Rect.Bottom + 1);
                    }
                }
            }
        }

        // Background fills the header column from the lowest drawn header down to the control
        // bottom.
        if (bottom < Height)
        {
            TRectangle fillRect = new TRectangle(0, bottom, GridDrawInfo.Horz.FixedBoundary, Height - bottom);
            System.Drawing.Brush brush;
            fillRect.SetBottom(Height);
            brush = new System.Drawing.SolidBrush(VisualSettings.Background);
            g.FillRectangle(brush, fillRect.AsRect);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DrawFixColCells(System.Drawing.Graphics graphics, int vScroll, int hScroll, TDrawArgs args)
    {
        TSpanMember span;
        int clipped = 0;
        int areaLeft = GridDrawInfo.Horz.FixedBoundary;
        int areaRight = Width;
        int level = GetFixedCount(GridDrawInfo.Horz);
        int right = GridDrawInfo.Horz.FixedBoundary;
        int levelCount = 0;
        levelCount = System.Math.Min(GridDrawInfo.Horz.Count, KIqEBX3wmvE().Count);
        levelCount = System.Math.Max(levelCount, 0);

        if (KIqEBX3wmvE() == null)
        {
            return;
        }

        int spanLeft = 0;
        for (; level < levelCount; level++)
        {
            int index = 0;
            while (index < KIqEBX3wmvE()[level].Count)
            {
                span = KIqEBX3wmvE()[level][index++];
                // A span is kept if it starts in a scrollable column and ends no more than two
                // columns before the first grid cell.
                if (span.Col >= FixedCols && span.Col + span.ColSpan - 1 >= RmAEBacvhfw.Horz.FirstGridCell - 2)
                {
                    if (span.Col > RmAEBacvhfw.Horz.LastVisibleCell + 1)
                    {
                        break;
                    }

                    if (clipped == 0)
                    {
                        SetClip(span);
                        clipped++;
                    }

                    spanLeft = span.Left - LeftColPix;
                    // The left edge is shifted by the horizontal scroll offset. The test is
                    // strict, so a span that only touches the area edge is skipped, unlike the
                    // row-header test.
                    if (System.Math.Max(spanLeft, areaLeft) < System.Math.Min(spanLeft + span.Width, areaRight))
                    {
                        IdyEMf2GsGp(graphics, span, args);
                        right = System.Math.Max(right, span.Rect.Right + 1);
                    }
                }
            }
        }

        // The clip is cleared first so the fill can cover the whole band.
        ResetGraphicsClip(graphics);

        if (right < Width)
        {
            // Fills from the rightmost drawn header to the control edge, FixedHeight tall.
            TRectangle fillRect = new TRectangle(right, 0, Width - right, FixedHeight);
            System.Drawing.Brush brush;
            fillRect.SetRight(Width);
            brush = new System.Drawing.SolidBrush(VisualSettings.Background);
            graphics.FillRectangle(brush, fillRect.AsRect);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void DrawCornerCells(System.Drawing.Graphics graphics, int vScroll, int hScroll, TDrawArgs args)
    {
        int index, levelCount;
        int clipped = 0;

        if (KIqEBX3wmvE() == null)
        {
            return;
        }
        {
            levelCount = System.Math.Min(GridDrawInfo.Horz.FixedCount, KIqEBX3wmvE().Count);
            TSpanMember span;
            int level = 0;

            for (; level < levelCount; level++)
            {
                index = 0;
                span = KIqEBX3wmvE()[level][index];

                if (span != null)
                {
                    for (; index < KIqEBX3wmvE()[level].Count; index++)
                    {
                        span = KIqEBX3wmvE()[level][index];
                        // The clip is set for the first span reached, even if that span then ends
                        // the level at the row check.
                        if (clipped == 0)
                        {
                            SetClip(span);
                            clipped++;
                        }

                        if (span.Row >= GridDrawInfo.Vert.FixedCount)
                        {
                            break;
                        }

                        if (span.FilterButton != null)
                        {
                            System.Windows.Forms.Padding filterPadding = span.Constrains;
                            // Right-aligns the filter button inside the padding, left of the close
                            // button when one exists. Example: Right 200, filter width 16, right
                            // padding 2, close width 14 gives Left 168.
                            span.FilterButton.Left = span.Right - span.FilterButton.Width - filterPadding.Right - (span.FHierCloseButton != null ? span.FHierCloseButton.Width : 0);
                            span.FilterButton.Top = span.Top + filterPadding.Top;
                        }

                        if (span.FHierCloseButton != null)
                        {
                            System.Windows.Forms.Padding closePadding = span.Constrains;
                            // The close button sits flush right inside the padding: 200 - 14 - 2 =
                            // 184 in the same example.
                            span.FHierCloseButton.Left = span.Right - span.FHierCloseButton.Width - closePadding.Right;
                            span.FHierCloseButton.Top = span.Top + closePadding.Top;
                        }

                        IdyEMf2GsGp(graphics, span, args);
                    }
                }
            }
        }

        ResetGraphicsClip(graphics);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private int GetFirstVisibleRow(SydeMex.WinForms.Grid.TgGridAxisDrawInfo axis, int level, out TSpanMember span)
    {
        span = null;
        int firstCell = axis.FirstGridCell;
        TSpanMember found = null;

        if (found == null)
        {
            ICell cell = aEIEBmVJpyJ().Cells(level, firstCell);
            found = KIqEBX3wmvE()[level].GetItemByICell(cell);

            if (found != null && found.SpanType == TSpanType.rsCaption)
            {
                found = KIqEBX3wmvE()[level].GetItemByRealRow(RmAEBacvhfw.Vert.FixedCount);
            }

            span = found;
        }

        if (found != null)
        {
            return found.Row;
        }

        return firstCell;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static int GetFixedCount(SydeMex.WinForms.Grid.TgGridAxisDrawInfo axis)
    {
        return axis.FixedCount;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FillBackground(System.Drawing.Graphics graphics)
    {
        System.Drawing.Brush brush = new System.Drawing.SolidBrush(VisualSettings.Background);
        graphics.FillRectangle(brush, new System.Drawing.Rectangle(0, 0, Width, Height));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetClip(TCustomSpan span)
    {
        SetClip(span, false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetClip(TCustomSpan span, bool expand)
    {
        System.Drawing.Region clip, excluded;
        int vScroll = ScrollBarV.Visible ? ScrollBarV.Width + 1 : 0;
        int hScroll = ScrollBarH.Visible ? ScrollBarH.Height + 1 : 0;

        if (span.Col < GridDrawInfo.Horz.FixedCount && span.Row < GridDrawInfo.Vert.FixedCount)
        {
            // Corner spans clip to the fixed area plus one pixel in each direction, so the
            // boundary line is included.
            clip = new System.Drawing.Region(new System.Drawing.Rectangle(0, 0, GridDrawInfo.Horz.FixedBoundary + 1, GridDrawInfo.Vert.FixedBoundary + 1));
        }
        else
        {
            int size;
            System.Drawing.Rectangle popupRect;

            if (span.Col < GridDrawInfo.Horz.FixedCount && span.Row >= GridDrawInfo.Vert.FixedCount)
            {
                if (expand)
                {
                    size = Width - vScroll;
                }
                else
                {
                    // Without expand, the row-header clip is the fixed width plus one, capped so
                    // it never reaches under the vertical scroll bar.
                    size = System.Math.Min(GridDrawInfo.Horz.FixedBoundary + 1, Width - vScroll);
                }

                System.Drawing.Rectangle rowsRect = new System.Drawing.Rectangle(0, GridDrawInfo.Vert.FixedBoundary, size, Height - GridDrawInfo.Vert.FixedBoundary);
                clip = new System.Drawing.Region(rowsRect);
                AdjustClipForPageCells(span, rowsRect, clip);
            }
            else if (span.Col >= GridDrawInfo.Horz.FixedCount && span.Row < GridDrawInfo.Vert.FixedCount)
            {
                if (expand)
                {
                    size = Height - hScroll;
                }
                else
                {
                    size = System.Math.Min(GridDrawInfo.Vert.FixedBoundary + 1, Height - hScroll);
                }

                System.Drawing.Rectangle colsRect = new System.Drawing.Rectangle(GridDrawInfo.Horz.FixedBoundary, 0, Width - GridDrawInfo.Horz.FixedBoundary, size);
                clip = new System.Drawing.Region(colsRect);
                AdjustClipForPageCells(span, colsRect, clip);
            }
            else
            {
                // Data spans clip to the area right of and below the fixed parts. When the
                // pFnE9QjjP93 popup is visible, its rectangle is cut out. Otherwise an empty
                // region is excluded, which changes nothing.
                System.Drawing.Region dataRegion = new System.Drawing.Region(new System.Drawing.Rectangle(FixedWidth, FixedHeight, Width - vScroll, Height - hScroll));

                if (pFnE9QjjP93() != null)
                {
                    if (pFnE9QjjP93().Visible)
                    {
                        popupRect = pFnE9QjjP93().RectDataInternal;
                        excluded = new System.Drawing.Region(new System.Drawing.Rectangle(popupRect.Left, popupRect.Top, pFnE9QjjP93().Width, pFnE9QjjP93().Height));
                    }
                    else
                    {
                        excluded = new System.Drawing.Region(new System.Drawing.Rectangle(0, 0, 0, 0));
                    }
                }
                else
                {
                    excluded = new System.Drawing.Region(new System.Drawing.Rectangle(0, 0, 0, 0));
                }
                clip = dataRegion;
                clip.Exclude(excluded);
            }
        }

        // This replaces the clip on the Graphics property, so it acts on whatever surface OnPaint
        // stored.
        Graphics.Clip = clip;
        clipCount++;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AdjustClipForPageCells(TCustomSpan span, System.Drawing.Rectangle rect, System.Drawing.Region clip)
    {
        if (!(span.Cell is IMemberCell))
        {
            return;
        }

        foreach (System.Collections.Generic.KeyValuePair<IMemberCell, SydeMex.WinForms.Grid.PageCell> pageCell in PageCells)
        {
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetGraphicsClip(System.Drawing.Graphics graphics)
    {
        graphics.ResetClip();
        clipCount = 0;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyModeShowMembers(TrsModeShowMembers mode)
    {
        yWlEMVJp0lg();
        eWNEMsfthgU();
        Od2EM2P32ew();
        IM2EMwNUh4d();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static bool VisibleBtn(TSpanMember ACell, TPossibleDrillActions Kind)
    {
        bool result = false;

        if ((Kind & ACell.PossibleDrillActions) != 0)
        {
            if (Kind == TPossibleDrillActions.esCollapsed)
            {
                result = !SydeMex.Common.TCommon.IsRectEmpty(ACell.RectCollapse);
            }
            else if (Kind == TPossibleDrillActions.esParentChild)
            {
                result = !SydeMex.Common.TCommon.IsRectEmpty(ACell.RectParendCh);
            }
            else if (Kind == TPossibleDrillActions.esNextLevel)
            {
                result = !SydeMex.Common.TCommon.IsRectEmpty(ACell.RectNextLevl);
            }
            else if (Kind == TPossibleDrillActions.esNextHierarchy)
            {
                result = !SydeMex.Common.TCommon.IsRectEmpty(ACell.RectCollapse);
            }
        }
        else
        {
            result = false;
        }

        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal System.Drawing.Rectangle SectTextByButtons(TSpanMember ACell, System.Drawing.Rectangle TextRect)
    {
        System.Drawing.Rectangle result = TextRect;

        if (Jj1E8Jw1JyV(TPossibleDrillActions.esCollapsed, ACell) || Jj1E8Jw1JyV(TPossibleDrillActions.esNextHierarchy, ACell))
        {
            result.X = System.Math.Max(result.Left, ACell.RectCollapse.Right);
        }

        if (Jj1E8Jw1JyV(TPossibleDrillActions.esNextLevel, ACell))
        {
            result.X = System.Math.Max(result.Left, ACell.RectNextLevl.Right);
        }

        if (Jj1E8Jw1JyV(TPossibleDrillActions.esParentChild, ACell))
        {
            result.X = System.Math.Max(result.Left, ACell.RectParendCh.Right);
        }

        // A two-pixel gap is added only when a button actually moved the left edge.
        if (result.Left != TextRect.Left)
        {
            result.X = result.Left + 2;
        }

        // When the cell lies outside the pHyE9HGBcLq rectangle and buttons are not shown only
        // under the mouse, the offset from the level list indexed by the cell's column is still
        // reserved.
        if (!SydeMex.Common.TCommon.PointInRect(ACell.Col, ACell.Row, pHyE9HGBcLq()) && VisualSettings.DrillButtonsShowMode != TrsModeShowMembers.rsBtnUnderMouse)
        {
            result.X = System.Math.Max(result.Left, TextRect.Left + KIqEBX3wmvE()[ACell.Col].BtnAdd);
        }

        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void DrawSortedSymbol(TSpanMember ACell, System.Drawing.Graphics ACanvas, System.Drawing.Rectangle ARect)
    {
        System.Drawing.Rectangle symbolRect;
        IMemberCell memberCell = ACell.Cell as IMemberCell;

        if (memberCell != null && memberCell.IsPager)
        {
            return;
        }

        System.Windows.Forms.Padding padding = ACell.DBU.Constraints;

        int symbolSize;

        if (ACell.SortedBtn)
        {
            symbolSize = 9;
            symbolRect = new System.Drawing.Rectangle(ARect.Left + padding.Left + 1, ARect.Bottom - padding.Bottom - symbolSize - 1, symbolSize, symbolSize);

            switch (CellSet.ValueSortingDirection)
            {
                case TValueSortingDirection.sdAscending:
                    SydeMex.Common.TDrawRouting.DrawSortedSymbol(ACanvas, SydeMex.Common.DrawCaches.GetPen(System.Drawing.Color.Black), symbolRect, TValueSortingDirection.sdAscending);
                    return;

                case TValueSortingDirection.sdDescending:
                    SydeMex.Common.TDrawRouting.DrawSortedSymbol(ACanvas, SydeMex.Common.DrawCaches.GetPen(System.Drawing.Color.Black), symbolRect, TValueSortingDirection.sdDescending);
                    return;
            }

            return;
        }

        if (BYaE88ABx2p(ACell))
        {
            symbolSize = 9;
            symbolRect = new System.Drawing.Rectangle(ARect.Left + padding.Left + 1, ARect.Bottom - padding.Bottom - symbolSize + 1, symbolSize, symbolSize);
            SydeMex.Common.TDrawRouting.DrawSortedSymbol(ACanvas, new System.Drawing.Pen(System.Drawing.Color.FromArgb(40, System.Drawing.Color.Black)), symbolRect, SydeMex.Common.TSortingDirection.sdNone, null);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal System.Drawing.Rectangle RestristByScrolling(TSpanMember ACell)
    {
        System.Drawing.Rectangle result = ACell.ContentRectangle;
        System.Drawing.Rectangle original = result;
        int margin = 2;
        System.Drawing.Size limit = ACell.DBU.StringLimit;

        if (ACell.Row >= GridDrawInfo.Vert.FixedCount)
        {
            // Applies to scrollable rows whose content starts less than the margin below the fixed
            // height.
            if (original.Top < FixedHeight + margin)
            {
                // Example: FixedHeight 40, content Top 20, cell Height 30, string limit 14, margin
                // 2. The threshold is 30-14-6-2 = 8, and 20 > 8, so Y = 40-(20-10) = 30, letting
                // the text ride up with the cell. With Top 38 the gap of 2 fails the test, so Y =
                // 42, just below the header.
                if (FixedHeight - original.Top > ACell.Height - limit.Height - 3 * margin - 2)
                {
                    result.Y = FixedHeight - (FixedHeight - original.Top - (ACell.Height - limit.Height - 3 * margin));
                }
                else
                {
                    result.Y = FixedHeight + margin;
                }
            }
        }
        else
        {
            // This is the same rule along X for column headers in scrollable columns. The entry
            // test uses the fixed boundary, while the placement uses FixedWidth.
            if (ACell.Col >= GridDrawInfo.Horz.FixedCount)
            {
                if (original.Left < GridDrawInfo.Horz.FixedBoundary + margin)
                {
                    if (FixedWidth - original.Left > ACell.Width - limit.Width - 3 * margin - 2)
                    {
                        result.X = FixedWidth - (FixedWidth - original.Left - (ACell.Width - limit.Width - 3 * margin));
                    }
                    else
                    {
                        result.X = FixedWidth + margin;
                    }
                }
            }
        }

        return result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void FillTriangle(System.Drawing.Graphics graphics, System.Drawing.Color color, System.Drawing.Point[] points)
    {
        // Anything other than exactly three points draws nothing. The path is filled as a closed
        // triangle.
        if (points == null || points.Length != 3)
        {
            return;
        }

        using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
        {
            path.AddLines(points);
            graphics.FillPath(new System.Drawing.SolidBrush(color), path);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void DrawDragTargetINNER(TSpanMember ACell, System.Drawing.Graphics ACanvas, System.Drawing.Rectangle ARect)
    {
        if (ACell == null)
        {
            return;
        }

        ACanvas.ResetClip();
        ARect = ACell.Rect;
        ACanvas = Graphics;
        int arrowHalfWidth = 6;
        int arrowLength = 9;
        System.Drawing.Pen pen = new System.Drawing.Pen(VisualSettings.DragColor, 3);

        // Group members get an outline one pixel inside the cell instead of arrows.
        if (QT7E9RlTA9N() == TMemberType.mtGroup)
        {
            ACanvas.DrawRectangle(pen, SydeMex.Common.TCommon.RectAdd(ARect, 1, 1, -1, -1));
            return;
        }

        SydeMex.Common.TRectUsial rect = new SydeMex.Common.TRectUsial(ACell.Rect);
        System.Drawing.Point[] points = new System.Drawing.Point[] { System.Drawing.Point.Empty, System.Drawing.Point.Empty, System.Drawing.Point.Empty };

        // For row headers: a line along the top edge with triangles outside each end pointing
        // inward. Example: Left 10, Top 50 puts the left tip at (12,50) and its base at (3,44) and
        // (3,56).
        if (ACell.Col < GridDrawInfo.Horz.FixedCount)
        {
            ACanvas.DrawLine(pen, rect.Location, rect.RTCorner);
            points[0] = new System.Drawing.Point(rect.Left + 2, rect.Top);
            points[1] = new System.Drawing.Point(points[0].X - arrowLength, points[0].Y - arrowHalfWidth);
            points[2] = new System.Drawing.Point(points[0].X - arrowLength, points[0].Y + arrowHalfWidth);
            FillTriangle(ACanvas, VisualSettings.DragColor, points);
            points[0].X = rect.Right - 2;
            points[1] = new System.Drawing.Point(points[0].X + arrowLength, points[0].Y - arrowHalfWidth);
            points[2] = new System.Drawing.Point(points[0].X + arrowLength, points[0].Y + arrowHalfWidth);
            FillTriangle(ACanvas, VisualSettings.DragColor, points);
            return;
        }

        // For column headers: a line down the left edge with triangles above the top and below the
        // bottom, pointing at the line; each tip sits two pixels inside the edge.
        ACanvas.DrawLine(pen, rect.Location, rect.LBCorner);
        points[0] = new System.Drawing.Point(rect.Left, rect.Top + 2);
        points[1] = new System.Drawing.Point(points[0].X - arrowHalfWidth, points[0].Y - arrowLength);
        points[2] = new System.Drawing.Point(points[0].X + arrowHalfWidth, points[0].Y - arrowLength);
        FillTriangle(ACanvas, VisualSettings.DragColor, points);
        points[0].Y = rect.Bottom - 2;
        points[1] = new System.Drawing.Point(points[0].X - arrowHalfWidth, points[0].Y + arrowLength);
        points[2] = new System.Drawing.Point(points[0].X + arrowHalfWidth, points[0].Y + arrowLength);
        FillTriangle(ACanvas, VisualSettings.DragColor, points);
    }
}
}
