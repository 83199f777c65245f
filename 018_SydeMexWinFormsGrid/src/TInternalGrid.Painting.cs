/*
 * Paints an internal OLAP pivot grid control. OnPaint fills the background, recomputes fixed-area
 * info and splits the control into four regions: the top-left caption corner, the left strip below
 * it, the top strip right of it, and the data area. A region is painted only when the clip
 * rectangle touches it. Each region painter walks its span lists, clips the canvas once to its
 * first span, and sends every span through DrawThisCustomCell and DrawThisCellInternal, which
 * dispatch to member or data painting. The shared _DrawingCellUnderMouse field lets one data cell
 * be skipped during the region pass and painted on top at the end of OnPaint.
 */
using System;using System.Collections;using System.ComponentModel;using System.Drawing;
using System.Windows.Forms;using System.Windows.Forms.Design;using SydeMex.Common;
using SydeMex.WinForms.Docking;
using SydeMex.WinForms.Grid;
using System.Drawing.Text; using System.Collections.Generic; 
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{

/// <summary>Внутренний визуальный контрол на основе Grid; предназначен только для внутреннего использования</summary>
internal partial class TInternalGrid : TInternalGridGeneral,
    IAPContainer
{
    /// <summary>
    /// Returns the settings of whichever of the two known parent kinds hosts the grid, and null for
    /// any other parent; the painting members below dereference it without a null check.
    /// </summary>
    internal IOLAPGridSettings VisualSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (ParentOLAP is TOLAPGridObsolete)
                return ((TOLAPGridObsolete)ParentOLAP).OLAPGridSettings;
            if (ParentOLAP is SydeMex.WinForms.Analysis.TOLAPAnalysis)
                return ((SydeMex.WinForms.Analysis.TOLAPAnalysis)ParentOLAP).IOLAPGridSettings;
            return null;
        }
    }

    /// <summary>
    /// Forwards to the parent OLAP control with no null check, so the parent must be set before
    /// this is read.
    /// </summary>
    internal TCellSet CellSet
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ParentOLAP.CellSet; }
    }

    internal TOLAPControlGeneral ParentOLAP
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return FParentOLAP; }
    }

#region Methods
  #region Commands

  #region Drawing Cells and Header
    #region Data Cells


    /// <summary>
    /// For a selected cell, when the grid is not in OI preview and selection is enabled, the
    /// selection color is written into the draw data before painting; a gradient fill gets the same
    /// color at both ends, which gives a uniform selected fill.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawDataBackGround(TSpanData ACell, Graphics ACanvas, TSettings ACCS)
    {
        Rectangle r = ACell.Rect;
        Rectangle r1 = r;
        r1.Width++;
        r1.Height++;
        IDrawData DD = ACell.DrawData;
        TccCondition aCondition = ACell.Condition;
        if (aCondition == TccCondition.ccSelected)
        {
            if (GridState == TrsGridState.gsOIPreview || !ACell.EnabledSelection )
                TDrawRouting.DrawBackground(ACanvas, DD);
            else
            {
                if (DD.FillType == TFillType.gtUsual)
                    DD.Background = VisualSettings.SelectedColor;
                else
                    DD.Gradient = new TGradientColor(VisualSettings.SelectedColor, VisualSettings.SelectedColor);
            }
            TDrawRouting.DrawBackground(ACanvas, DD);
        }
        else
        {
            TDrawRouting.DrawBackground(ACanvas, DD);
        }
        // Runs on every path, after the selection color may have been written into the draw data.
        ACell.DrawData.ResetChanges();
    }

    /// <summary>
    /// Selected cells get ForeSelect only for this one text draw, and the saved color is put back
    /// afterwards. Focused cells then get two nested frames in FocusedBoundColor, 1 and 2 pixels
    /// inside Rect. For example, Rect (10,10,50,20) gives frames (11,11,48,18) and (12,12,46,16),
    /// so the border is two pixels wide.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawDataText(TSpanData ACell, Graphics ACanvas, TSettings ACCS)
    {
        Rectangle rt = ACell.RectText.ToRectangle;
        IDrawData DD = ACell.DrawData;
        TccCondition aCondition = ACell.Condition;
        if (aCondition == TccCondition.ccSelected)
        {
            Color c = DD.ForeColor;
            if (GridState != TrsGridState.gsOIPreview && ACell.EnabledSelection)
                DD.ForeColor = VisualSettings.ForeSelect;
            TDrawRouting.DrawTextImage(ACanvas, DD);
            DD.ForeColor = c;
        }
        else
        {
            TDrawRouting.DrawTextImage(ACanvas, DD);
        }
        if (aCondition == TccCondition.ccFocused)
        {
            rt = ACell.Rect;
            Pen p = DrawCaches.GetPen(VisualSettings.FocusedBoundColor);
            rt.Inflate(-1, -1); ACanvas.DrawRectangle(p, rt);
            rt.Inflate(-1, -1); ACanvas.DrawRectangle(p, rt);
        }

    }

    /// <summary>
    /// Paints one data cell in this order: changes from OI actions, background, OI drawables,
    /// under-mouse overlay, comment image, then text. ADPC can limit the work to background only or
    /// text only.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawDataCell(TSpanData ACell, Graphics AGraphics, TDrawArgs e, TDrawPartCell ADPC)
    {
        if (ACell == null)
        {
            return;
        }

            #region DrawUnderData
        TPivotManager pm = ParentOLAP.PivotManager;
        // Only the first cell the pivot manager claims is stored, because of the null test. It is
        // skipped here, and OnPaint draws it again after all regions. On that second call the
        // field is already set, so painting goes on.
        if (_DrawingCellUnderMouse == null && pm.OverDrawUnderMouse(ACell))
        {
            _DrawingCellUnderMouse = ACell;
            return;
        }
        #endregion

        // Starts enabled; any OI action below turns it off, so the selection color is not laid
        // over conditional formatting in the background pass.
        ACell.EnabledSelection = true;
        ACell.ResetChanges();
        TSettings CCS = SettingsBySpanType(ACell.SpanType);

        // The constraints and the requested part are stored on the cell, so later drawing code
        // reads them from the cell itself.
        ACell.ConstrainsBUF = ACell.DBU.Constrains;
        ACell.DrawPartCell = ADPC;
        #region OI

        List<TOIActionEmpty> FOIActions = null;
        List<TOIDrawAble> m = null;
        if (ACell.OICell != null)
        {
            m = new List<TOIDrawAble>();
            FOIActions = ACell.OICell.OIActions;
            // When the host handles DrawCellFormat, each OI action is raised as an event that
            // carries DrawDataBackGround and DrawDataText as delegates, and exceptions from the
            // handler are swallowed. The method then returns even when there are no actions, so
            // for such a cell the default background, text and comment image are left to the
            // handler.
            if (OLAPGrid != null && OLAPGrid.PresentDrawCellFormat)
            {
                if (FOIActions != null)
                {
                    foreach (TOIActionEmpty OIAction_ in FOIActions)
                    {
                        ACell.EnabledSelection = false;
                        try
                        {
                            TEventDrawCellFormatArgs e_ = new TEventDrawCellFormatArgs(
                                ACell, OIAction_, AGraphics,
                                    new TDrawSpanDataCell(DrawDataBackGround), new TDrawSpanDataCell(DrawDataText));
                            OLAPGrid.DrawCellFormat(e_);
                        }
                        catch
                        {
                        }
                    }
                }
                return;
            }
            else
            {
                // Without a host handler, drawable actions are queued and painted after the
                // background. Changeable actions modify the cell at once, before anything is
                // drawn.
                IOIDrawAble ida;
                IOIChangeAble ica;
                if (FOIActions != null)
                {
                    foreach (TOIActionEmpty OIAct in FOIActions)
                    {
                        ida = OIAct as IOIDrawAble;
                        if (ida != null)
                        {
                            m.Add(ida.Draw);
                            ACell.EnabledSelection = false;
                        }
                        ica = OIAct as IOIChangeAble;
                        if (ica != null)
                        {
                            ACell.EnabledSelection = false;
                            ica.Change(ACell);
                        }
                    }
                }
            }
        }
        #endregion OI
        // dpcTextOnly skips the background here, and dpcBackGround skips the text at the end.
        if (ACell.DrawPartCell != TDrawPartCell.dpcTextOnly)
        {
            DrawDataBackGround(ACell, AGraphics, CCS);
        }
        // Queued OI drawables paint over the background, in the order of the cell's action list,
        // each given the cell's rectangle.
        if (m != null && m.Count > 0)
        {
            foreach (TOIDrawAble OIDrawAble_
                        in m)
            { OIDrawAble_(AGraphics, ACell.Rect); }
        }
         // The overlay is drawn only on the deferred pass from OnPaint, when this cell is the
         // stored under-mouse cell.
         if (ACell.DrawPartCell != TDrawPartCell.dpcTextOnly
            && _DrawingCellUnderMouse!=null 
            && _DrawingCellUnderMouse == ACell)
        { 
            pm.OverDrawData(AGraphics, 
                ACell, ACell.DrawData, VisualSettings.ViewUnderMouseData); 
        }
        // Restored before the text pass, so the selected text color is applied even when OI
        // actions disabled the selected background.
        ACell.EnabledSelection = true;
        DrawCommentImage(ACell, AGraphics);
        if (ACell.DrawPartCell != TDrawPartCell.dpcBackGround)
        {
            DrawDataText(ACell, AGraphics, CCS);
        }
    }

    /// <summary>
    /// Only invalidates; it does not paint. Both bounds are inclusive, so Rectangle(1,2,2,1) has
    /// Right 3 and Bottom 3, and it visits columns 1 to 3 and rows 2 to 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawCellFromRect(Rectangle ARect)
    {
        for (int i = ARect.Left; i <= ARect.Right; i++)
        {
            for (int j = ARect.Top; j <= ARect.Bottom; j++)
            {
                this.DrawThisCustomCellinv(this.CellByColRow(i, j));
            }
        }
    }

    /// <summary>
    /// Uses the same inclusive column and row walk as DrawCellFromRect, invalidating each cell
    /// through InvalidateCell.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalidateCellFromRect(Rectangle ARect)
    {
        for (int i = ARect.Left; i <= ARect.Right; i++)
        {
            for (int j = ARect.Top; j <= ARect.Bottom; j++)
            {
                this.InvalidateCell(i, j);
            }
        }
    }

    /// <summary>
    /// SetRectCell refreshes the span's Rect before it is handed to Invalidate; a null span is
    /// ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalidateCellSpan(TCustomSpan ACell)
    {
        if (ACell == null)
        { return;}

        SetRectCell(ACell);
        Invalidate(ACell.Rect);
    }

    /// <summary>
    /// A column and row that map to no span fall through the null check in InvalidateCellSpan.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalidateCell(int ACol, int ARow)
    {
        TCustomSpan lCell = CellByColRow(ACol, ARow);
        InvalidateCellSpan(lCell);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawThisCustomCellinv(TCustomSpan ACell)
    {
        InvalidateCellSpan(ACell);
    }

    /// <summary>
    /// Draws nothing when repainting is disabled or the span is null. The full cell is drawn only
    /// when CheckChangePaintProperty returns false. When e.Continue is false, the canvas is clipped
    /// to this cell for the draw and unclipped afterwards; otherwise the caller's clipping stays in
    /// force.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawThisCustomCell(Graphics AGraphics, TCustomSpan ACell, TDrawArgs e)
    {
        if (!EnabledRePaint)
        {
            return;
        }

        if (ACell == null)
        {
            return;
        }

        // Rect is refreshed here only when the host paints cells itself; DrawThisCellInternal
        // refreshes it again anyway.
        if (ParentOLAP.PresentPaintCell)
        {
            SetRectCell(ACell);
        }
        if (!CheckChangePaintProperty(ACell, e.Continue, e))
        {
            if (!e.Continue)
            {
                CanvasClipByCell(ACell);
            }
            DrawThisCellInternal(AGraphics, ACell, e, TDrawPartCell.dpcAll);
            if (!e.Continue)
            {
                CanvasUnClipByCell(AGraphics);
            }
        }
    }

    /// <summary>
    /// When the visible in-place editor sits over this cell, only the editor region is set and
    /// nothing is painted. Otherwise a cell whose Rect misses e.Rect is skipped: for example, Rect
    /// (0,0,10,10) against clip (20,20,5,5) intersects to Empty. The data bit of SpanType then
    /// picks the member or the data painter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawThisCellInternal(Graphics AGraphics, TCustomSpan ACell, TDrawArgs e, TDrawPartCell ADPC)
    {
        if (ACell == null)
        {
            return;
        }

        if (FEditorMode && InplaceEditor.Visible && ACell.Col == FInplaceCol && ACell.Row == FInplaceRow)
        {
            SetInplaceEditorRGN(); 
            return;
        }
        SetRectCell(ACell);
        Rectangle r = ACell.Rect;
        r.Intersect(e.Rect);
        if (r == Rectangle.Empty)
        { return; }

        if (!TCommonGrid.PresentDataBIT(ACell.SpanType))
        {
            DrawMemberCell((TSpanMember)ACell, AGraphics, e, ADPC);
        }
        else
        {
            DrawDataCell((TSpanData)ACell, AGraphics, e, ADPC);
        }
    }
    #endregion

    #region Member Cells
    #region Service
            #region Draw Image

    /// <summary>
    /// Kind is tested as a flag. If the cell's PossibleDrillActions shares no bit with it, the AND
    /// gives 0 and nothing is drawn. A positive MaxTop or MaxLeft replaces the matching coordinate
    /// of PlaceRect.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawOneButton(TSpanMember ACell, Graphics ACanvas, TPossibleDrillActions Kind, Rectangle PlaceRect)
    {
        if ((Kind & ACell.PossibleDrillActions) == 0) { return; }
        if (VisibleBtn(Kind, ACell))
        {
            if (ACell.MaxTop > 0) { PlaceRect.Y = ACell.MaxTop; }
            if (ACell.MaxLeft > 0) { PlaceRect.X = ACell.MaxLeft; }

            ACanvas.DrawImage(VisualSettings.BmpByTypeBtn(Kind, false, true), PlaceRect.Left, PlaceRect.Top);
        }
    }

    /// <summary>
    /// Walks the first min(Horz.FixedCount, CellMemALL.Count) member lists. In each list it draws
    /// spans in order until it meets one whose Row reaches Vert.FixedCount, so only spans in fixed
    /// rows are drawn. The canvas is clipped once, to the very first span.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawCaption(Graphics g, int v, int h, TDrawArgs e)
    {
        int i,  iii;
        int nCaption = 0;
		if (CellMemALL == null)
            return;
		iii = Math.Min(GridDrawInfo.Horz.FixedCount, CellMemALL.Count);
        for (int ii = 0; ii < iii; ii++)
        {
            i = 0;
            TSpanMember lTSpanMember = CellMemALL[ii][i];
            if (lTSpanMember != null)
            {
                for (; i < CellMemALL[ii].Count; i++)
                {
                    lTSpanMember = CellMemALL[ii][i];
                    if (nCaption == 0)
                    {
                        CanvasClipByCell(lTSpanMember);
                        nCaption++;
                    }
                    if (lTSpanMember.Row >= GridDrawInfo.Vert.FixedCount)
                    { break; }
                    // The filter button is placed at the top right inside Constrains, left of the
                    // close button. For example, Right 200, both buttons 16 wide and
                    // Constrains.Right 2 put the close button at Left 182 and the filter button at
                    // 200-16-2-16 = 166.
                    if (lTSpanMember.FilterButton != null)
                    {
                        Padding buttonPositionDelta = lTSpanMember.Constrains;

                        lTSpanMember.FilterButton.Left = lTSpanMember.Right - lTSpanMember.FilterButton.Width - buttonPositionDelta.Right - (lTSpanMember.FHierCloseButton != null ? lTSpanMember.FHierCloseButton.Width : 0);
                        lTSpanMember.FilterButton.Top = lTSpanMember.Top + buttonPositionDelta.Top;
                    }
                    if (lTSpanMember.FHierCloseButton != null)
                    {
                        Padding closeButtonPositionDelta = lTSpanMember.Constrains;

                        lTSpanMember.FHierCloseButton.Left = lTSpanMember.Right - lTSpanMember.FHierCloseButton.Width - closeButtonPositionDelta.Right;
                        lTSpanMember.FHierCloseButton.Top = lTSpanMember.Top + closeButtonPositionDelta.Top;
                    }
                    DrawThisCustomCell(g, lTSpanMember, e);
                }
            }
        }
        CanvasUnClipByCell(g);
    }

    /// <summary>
    /// For each of the first min(Horz.FixedCount, CellMemALL.Count) lists, painting starts at the
    /// span found for the top visible row and walks forward. The bottom-most painted edge is
    /// tracked so the strip below it can be filled with the background color.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawFixRowCells(Graphics g, int v, int h, TDrawArgs e)
    {
        int i, jj = 0, c;
        bool CheckEnabledCanvasClip = false;
        int iii;
        TSpanMember IndexOfStart;
        int FLeftPixBorder = GridDrawInfo.Vert.FixedBoundary;
        int IndexOf;
        IndexOf = GridDrawInfo.Vert.FixedBoundary;
		iii = Math.Min(GridDrawInfo.Horz.FixedCount, CellMemALL.Count);
		iii = Math.Max (iii, 0);
        TSpansMemberList X;
        int toppos = 0;
        for (i = 0; i < iii; i++)
        {
            jj = 0;
            X = CellMemALL[i];
            // Only the out span is used: its IndexOf is the starting position, or 0 when no span
            // was found.
            jj = GetFirstForPaint(FGridDrawInfo.Vert, i, out IndexOfStart);
            jj = IndexOfStart == null ? 0 : IndexOfStart.IndexOf;
            jj = Math.Max(0, jj);
            c = X.Count;
            while (jj < c)
            {
                IndexOfStart = X[jj++];
                // A span is taken only when its last row reaches FixedRows-1 and comes within 10
                // rows of FirstGridCell. The walk stops at the first span starting past
                // LastVisibleCell+1.
                if ((IndexOfStart.Row + IndexOfStart.RowSpan - 1) >= (FixedRows - 1)
                    &&
                    ((IndexOfStart.Row + IndexOfStart.RowSpan - 1) >= FGridDrawInfo.Vert.FirstGridCell - 10)
                    )
                {
                    if (IndexOfStart.Row > FGridDrawInfo.Vert.LastVisibleCell + 1) { break; }
                    if (!CheckEnabledCanvasClip)
                    {
                        CanvasClipByCell(IndexOfStart);
                        CheckEnabledCanvasClip = true;
                    }
                    toppos = IndexOfStart.Top - TopRowPix;
                    // This is an on-screen test that also counts touching edges. For example, Top
                    // 300, TopRowPix 250, Height 20, fixed boundary 40 and control height 400 give
                    // toppos 50, and max(50,40)=50 <= min(70,400)=70, so the span is drawn.
                    if (Math.Max(toppos,
                        FLeftPixBorder) <=
                        Math.Min(toppos + IndexOfStart.Height, base.Height))
                    {
                        DrawThisCustomCell(g, IndexOfStart, e);
                        IndexOf = Math.Max(IndexOf, IndexOfStart.Rect.Bottom + 1);
                    }
                }
            }
        }
        // Fills from the lowest painted bottom down to the control's bottom edge, across the width
        // of the fixed columns.
        if (IndexOf < Height)
        {
            TRectangle r = new TRectangle(0, IndexOf, GridDrawInfo.Horz.FixedBoundary, Height - IndexOf);
            r.SetBottom(Height);
            Brush lBrush = new SolidBrush(VisualSettings.Background);
            g.FillRectangle(lBrush, r.AsRect);
        }
    }

    /// <summary>
    /// Looks up list i's span for the cell at FirstGridCell. A caption span is swapped for the span
    /// at real row Vert.FixedCount. The result is that span's Row, or FirstGridCell when nothing is
    /// found.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetFirstForPaint(TgGridAxisDrawInfo AxisDrawInfo, int i, out TSpanMember ACell)
    {
        ACell = null;
        int i_ = AxisDrawInfo.FirstGridCell;
        TSpanMember r = null;

        if (r == null)
        {
            ICell c = CellSetInternal.Cells(i, i_);
            r = CellMemALL[i].GetItemByICell(c);
            if (r != null && r.SpanType == TSpanType.rsCaption)
            {
                r = CellMemALL[i].GetItemByRealRow(FGridDrawInfo.Vert.FixedCount);
            }
            ACell = r;
        }
        if (r != null)
        {
            return r.Row;
        }
        return i_;
    }

    /// <summary>
    /// Walks member lists from index Horz.FixedCount up to min(Horz.Count, CellMemALL.Count). It
    /// draws spans at or past FixedCols whose last column reaches FirstGridCell-2, and breaks once
    /// a span starts past LastVisibleCell+1. The area right of the rightmost painted span is then
    /// filled over the height FixedHeight.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawFixColumnCells(Graphics g, int v, int h, TDrawArgs e)
    {
        TSpanMember ClT;
		int nCol = 0;
        int FFixedColPix = GridDrawInfo.Horz.FixedBoundary;
        int FTopPixBorder = base.Width;
        int IndexOfStart = GetFirstForPaint(GridDrawInfo.Horz);
        int IndexOf = GridDrawInfo.Horz.FixedBoundary;
        int RCount = 0;
        RCount = Math.Min(GridDrawInfo.Horz.Count, CellMemALL.Count);
		RCount = Math.Max(RCount, 0);
		if (CellMemALL == null)
            return;
        int leftpox = 0;
        int j;
        for (; IndexOfStart < RCount; IndexOfStart++)
        {
            j = 0;
            while (j < CellMemALL[IndexOfStart].Count)
            {
                ClT = CellMemALL[IndexOfStart][j++];
                if (ClT.Col>=FixedCols &&
                    ((ClT.Col + ClT.ColSpan - 1) >= (FGridDrawInfo.Horz.FirstGridCell - 2)))
                {
                    if (ClT.Col > FGridDrawInfo.Horz.LastVisibleCell + 1) break;

                    if (nCol == 0) { CanvasClipByCell(ClT); nCol++;}

                    leftpox = ClT.Left - LeftColPix;
                    // This test is strict, unlike the row test. For example, Left 500, LeftColPix
                    // 400, Width 80, fixed boundary 120 and control width 600 give leftpox 100,
                    // and max(100,120)=120 < min(180,600)=180, so the span is drawn.
                    if (Math.Max(leftpox, FFixedColPix) <
                        Math.Min(leftpox + ClT.Width, FTopPixBorder))
                    {
                        DrawThisCustomCell(g, ClT, e);
                        IndexOf = Math.Max(IndexOf, ClT.Rect.Right + 1);
                    }
                }
            }
        }
        CanvasUnClipByCell(g);
        if (IndexOf < base.Width)
        {
            TRectangle r = new TRectangle(
                IndexOf, 0, Width - IndexOf, FixedHeight);
            r.SetRight(Width);
            Brush lBrush = new SolidBrush(VisualSettings.Background);
            g.FillRectangle(lBrush, r.AsRect);
        }
    }

    /// <summary>
    /// The first list index past the fixed ones; it ignores scrolling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int GetFirstForPaint(TgGridAxisDrawInfo tgGridAxisDrawInfo)
    {
        return
           tgGridAxisDrawInfo.FixedCount;
    }

    #endregion
    #endregion

    #region Data
    /// <summary>
    /// Sends every data span through DrawThisCustomCell, where spans outside the paint rectangle
    /// are dropped, then draws the OI frames. It then fills the background right of and below the
    /// last cell and in the corner between the two scrollbars.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawDataRegion(Graphics g, int v, int h, TDrawArgs e)
    {

        int i = 0;
        int ii; 
        TSpanData t;
        int FMaxHorzPixBorder = GridDrawInfo.Horz.FixedBoundary;
        int FMaxVertPixBorder = GridDrawInfo.Vert.FixedBoundary;
        int nCol = 0;
        if (CellDataALL != null && CellDataALL.RowCount > 0 && CellDataALL.ColCount > 0)
        {
            for (; i < CellDataALL.Count; i++)
            {
                ii = 0;
                if (CellDataALL[i].Count > 0)
                {
                    for (; ii < CellDataALL[i].Count; ii++)
                    {
                        t = CellDataALL[i][ii];
                        if (nCol == 0) { CanvasClipByCell(t); nCol++;}
                        DrawThisCustomCell(g, t, e);
                        FMaxHorzPixBorder = Math.Max(FMaxHorzPixBorder, t.Rect.Right);
                        FMaxVertPixBorder = Math.Max(FMaxVertPixBorder, t.Rect.Bottom);
                    }
                }
            }

        }

        DrawOIRegions(g, e.Rect);
        if (CellDataALL != null)
        {
            // The maxima gathered in the loop are replaced by CellLast's edges, clamped at 0.
            FMaxHorzPixBorder = Math.Max(0, CellDataALL.CellLast.Rect.Right);
            FMaxVertPixBorder = Math.Max(0, CellDataALL.CellLast.Rect.Bottom);
            if (CellDataALL.Count > 0 && CellDataALL[0].Count > 0)
            { CanvasClipByCell(CellDataALL[0][0]); }
        }
        // For example, Width 800, v 17, Height 600, h 17, boundaries 100 and 40, and CellLast
        // right 500 and bottom 300 give a fill of LTRB(501,40,783,301), then LTRB(99,301,783,583),
        // and the corner (783,583,800,600).
        Rectangle r = TCommon.RectangleLTRB(FMaxHorzPixBorder + 1, GridDrawInfo.Vert.FixedBoundary,
                                                Width - v, FMaxVertPixBorder + 1);
        Brush lBrush = new SolidBrush(VisualSettings.Background);
        g.FillRectangle(lBrush, r);

        r = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary - 1, FMaxVertPixBorder + 1,
                                                Width - v, Height - h);
        g.FillRectangle(lBrush, r);
        CanvasUnClipByCell(g);

        if (v != 0 && h != 0)
        {
            r = TCommon.RectangleLTRB(Width - v, Height - h, Width, Height);
            g.FillRectangle(lBrush, r);
        }

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void FillAll(Graphics g)
    {
        Brush lBrush = new SolidBrush(VisualSettings.Background);
        g.FillRectangle(lBrush, new Rectangle(0, 0, Width, Height));
    }
    #endregion
    #endregion

    #region Overrides

    /// <summary>Обработчик события PaintEventArgs</summary>
    /// <param name="e"> </param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnPaint(PaintEventArgs e)
    { 
        // Cleared so that each paint pass picks its under-mouse cell anew in DrawDataCell.
        _DrawingCellUnderMouse = null;
        // The Graphics property is valid only during this call and is reset to null at the end.
        Graphics=e.Graphics;
		int v, h;
        Graphics AGraphics = e.Graphics;
        TDrawArgs lTDrawArgs = new TDrawArgs(true, e.ClipRectangle);
        if (!EnabledRePaint)
        {
            this.FillAll(e.Graphics);
        }
        else if (CellMemALL == null)
        {
            this.FillAll(e.Graphics);
        }
        // A closed cube leaves the spans of its last cell set but no cell set.
        else if (CellMemALL.Count == 0 || CellSetInternal == null)
        {
            this.FillAll(e.Graphics);
        }
        else
        {
            // The whole control is filled first, so areas no painter covers show the background
            // color.
            this.FillAll(e.Graphics);

            // Runs before any GridDrawInfo value is read for the region rectangles below.
            CalcFixedInfo();
            RefreshINFOVisible();
            v = ScrollBarV.Visible ? ScrollBarV.Width : 0;
            h = ScrollBarH.Visible ? ScrollBarH.Height : 0;
            TgGridAxisDrawInfo horz = GridDrawInfo.Horz;
            TgGridAxisDrawInfo vert = GridDrawInfo.Vert;
            Rectangle Clip = e.ClipRectangle;
            // Caption - CAT
            Rectangle rrC = new Rectangle(0, 0, horz.FixedBoundary, vert.FixedBoundary);
            // Left Col Cells - LC
            Rectangle rLC = new Rectangle(0, vert.FixedBoundary, horz.FixedBoundary, Height - vert.FixedBoundary);
            // Top Row Cells - RT
            Rectangle rRT = new Rectangle(horz.FixedBoundary, 0, Width - v - horz.FixedBoundary, vert.FixedBoundary);
            // Data - DATA
            Rectangle rDATA = new Rectangle(horz.FixedBoundary, vert.FixedBoundary, Width - v - horz.FixedBoundary, Height - h - vert.FixedBoundary);
            Rectangle r;
            // Regions are painted in this order: data, left strip, top strip, caption. Each is
            // skipped when the clip rectangle misses it.
            r = Rectangle.Intersect(Clip, rDATA);
            if (!r.IsEmpty)
            {
                DrawDataRegion(AGraphics, v, h, lTDrawArgs);
            }
            r = Rectangle.Intersect(Clip, rLC);
            if (!r.IsEmpty)
            {
                DrawFixRowCells(AGraphics, v, h, lTDrawArgs);
            }
            r = Rectangle.Intersect(Clip, rRT);
            if (!r.IsEmpty)
            {
                DrawFixColumnCells(AGraphics, v, h, lTDrawArgs);
            }

            r = Rectangle.Intersect(Clip, rrC);
            if (!r.IsEmpty)
            {
                DrawCaption(AGraphics, v, h, lTDrawArgs);
            }

            // Queues a further invalidation of the drag source and target union from inside this
            // paint.
            InvalidateDragMember(AGraphics, e.ClipRectangle);
        }
        // The deferred under-mouse cell is drawn last, over everything else, clipped to itself.
        if (_DrawingCellUnderMouse != null)
        {
            CanvasClipByCell(_DrawingCellUnderMouse, true);
            this.DrawThisCustomCell(AGraphics, _DrawingCellUnderMouse, lTDrawArgs);
            _DrawingCellUnderMouse.DrawData.ResetChanges();
        }
        CanvasUnClipByCell(e.Graphics);

        // The pivot manager paints its overlay with the container's draw data, and then the drag
        // target is drawn on top.
        IAPContainer m = this;
        TPivotManager pm = ParentOLAP.PivotManager;
        pm.OverDrawDataBack(AGraphics,
            this, m.DrawData);
        DrawTargetDragCell(e.Graphics, e.ClipRectangle);
        m.DrawData.ResetChanges();
        
        if (ParentOLAP.IsDesignMode)
        {
            // The design-mode help painter is created once and reused by later paints.
            if (_DesignMessageHelp == null)
            {
                _DesignMessageHelp = new TDesignMessageHelp(ParentOLAP);
            }
            _DesignMessageHelp.Draw(
                new Rectangle(0, 0, Width, Height) 
                , e.Graphics);
        }
        DrawEval(e);
        Graphics = null;
    }

    /// <summary>
    /// Does nothing unless conditional formatting is enabled and actions exist. For each action it
    /// converts the data col/row rect to pixels, skips it when it misses ARect, and draws a 2-pixel
    /// black frame. For example, (100,50,60,20) becomes (102,52,57,17).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawOIRegions(Graphics g, Rectangle ARect)
    {
        if (!VisualSettings.ConditionalFormatEnabled)
        {
            return;
        }
        if (OIColorer.OICellPool.MakedAction.Count == 0)
        {
            return;
        }
        Pen lPen = new Pen(Color.Black, 2);
        Rectangle lRect;
        Rectangle lPixRect;

        foreach (TConditionalAction OIAction_
            in OIColorer.OICellPool.MakedAction)
        {
            lRect = OIAction_.Rect;
            lPixRect = DataColRowToPixRect(lRect);
            if (ARect.IntersectsWith(lPixRect))
            {
                lPixRect.Inflate(-2, -2);
                lPixRect.Width += 1; lPixRect.Height += 1;
                g.DrawRectangle(lPen, lPixRect);
            }
        }
    }

    /// <summary>
    /// Clamps the rect to the cell set's non-fixed area. Cumulative width and height arrays then
    /// give the pixel edges, and the scroll offsets are subtracted. For example, X 1 and Width 1
    /// with widths [0,50,110] and LeftColPix 20 give X 30 and Width 60. The result is Empty when
    /// there is no cell set or X or Y lies past the arrays.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Rectangle DataColRowToPixRect(Rectangle rect)
    {
        if (CellSet == null)
        { return Rectangle.Empty; }

        Rectangle lRect = new Rectangle(CellSet.FixedColumns,
                    CellSet.FixedRows, 
                    CellSet.ColumnCount - CellSet.FixedColumns,
                    CellSet.RowCount - CellSet.FixedRows);
        rect.Intersect(lRect);
        if (WidthCumularr.Count <= rect.X || HeightCumularr.Count <= rect.Y)
        {
            return Rectangle.Empty;
        }
        Rectangle result = new Rectangle();
        result.X = WidthCumularr[rect.X];
        result.Y = HeightCumularr[rect.Y];
        result.Width = WidthCumularr[rect.Right] - result.X;
        result.Height = HeightCumularr[rect.Bottom] - result.Y;
        result.X -= LeftColPix;
        result.Y -= TopRowPix;

        return result;
    }

    /// <summary>
    /// Both rects are refreshed before the union. Only the part inside the current clip is
    /// invalidated, and nothing is invalidated when it is empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalidateDragMember(Graphics AGraphics, Rectangle AClipRect)
    {
        if (CellTarget == null || CellSource == null) { return; }
        SetRectCell(CellTarget); SetRectCell(CellSource);
        Rectangle lTRect1 = CellSource.Rect;
        Rectangle lTRect2 = CellTarget.Rect;
        lTRect1 = Rectangle.Union(lTRect1, lTRect2);
        lTRect1.Intersect(AClipRect);
        if (lTRect1 == Rectangle.Empty)
        { return; }
        Invalidate(lTRect1);
    }

    /// <summary>
    /// Needs a target, a source and drag-over data. A host handler for dragging cells takes over;
    /// otherwise the built-in painter draws the target as a member span.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawTargetDragCell(Graphics AGraphics, Rectangle r)
    {
        if (CellTarget == null || CellSource == null || _DragOverData == null)
        { return; }
        if (ParentOLAP.PresentDragCell && _DragOverData != null)
        {
            TEventPaintDraggingCellArgs e
                    = new TEventPaintDraggingCellArgs(this,
                                _DragOverData.DragCellType, CellTarget, CellSource);
            ParentOLAP.PaintDragingCell(e);
        }
        else
        {
            DrawDragTargetINNER(CellTarget as TSpanMember, AGraphics, r);
        }
    }

    /// <summary>
    /// Covers the area past both fixed boundaries up to the scrollbars. The corner square is added
    /// only when both scrollbars are visible.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalideDataRegion()
    {
        int i = ScrollBarV.Visible ? ScrollBarV.Width : 0;
        int j = ScrollBarH.Visible ? ScrollBarH.Height : 0;
        // CFixed BORDER - CENTER  
        Rectangle r = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary,
            GridDrawInfo.Vert.FixedBoundary, Width - i, Height - j);
        Invalidate(r);
        if (i != 0 && j != 0)
        {
            r = TCommon.RectangleLTRB(Width - i, Height - j, Width, Height);
            Invalidate(r);
        }
    }

    /// <summary>
    /// Covers the strip below the fixed rows and left of the fixed columns, down to the bottom
    /// edge.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalideLeftRegion()
    {
        Rectangle r = TCommon.RectangleLTRB(0, GridDrawInfo.Vert.FixedBoundary,
            GridDrawInfo.Horz.FixedBoundary, Height);
        Invalidate(r);
    }

    /// <summary>
    /// Covers the strip above the fixed boundary and right of the fixed columns, across the full
    /// width.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalideRightRegion()
    {
        Rectangle r = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary,
            0, Width, GridDrawInfo.Vert.FixedBoundary);
        Invalidate(r);
    }

    /// <summary>
    /// Covers the top-left block bounded by both fixed boundaries.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InvalideTopRegion()
    {
        Rectangle r = TCommon.RectangleLTRB(0,
            0, GridDrawInfo.Horz.FixedBoundary, GridDrawInfo.Vert.FixedBoundary);
        Invalidate(r);
    }
    #endregion
    #endregion
  #endregion
#endregion Methods
}
}
