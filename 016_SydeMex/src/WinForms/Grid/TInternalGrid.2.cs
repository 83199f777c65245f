/*
 * Paints pivot grid cells and invalidates the screen areas that need repainting.
 * DoBasicDrawRichCell checks EnabledRePaint, Grid.IsUpdating and dbIE84rGQqW, then
 * DrawThisCellInternal refreshes the cell's pixel rectangle, clips it to the requested area and
 * hands data spans to DoRealDrawDataCell and member spans to DoDrawMember. Either painter may
 * first store the cell in K4FEBvrIHog via OverDrawUnderMouse and return without drawing. Otherwise
 * it paints, in order, the background, any mouse-over overlay, buttons and comment icon, then the
 * text, limited by the TDrawPartCell value. Many steps change shared IDrawData colours or
 * rectangles and restore them afterwards, so later steps for the same cell see the original
 * values.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
  internal partial class TInternalGrid : TInternalGridGeneral
  {
    /// <summary>
    /// Paints a member cell's background from ACell.DBU. A pager cell may be drawn entirely by
    /// DrawPagerCell. A sort-button cell gets a fill darkened by 120, and the cell equal to
    /// IrQE9jHESYG() gets another darkened solid pass. The sort symbol is drawn last.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawMemberBackGround(TSpanMember ACell, Graphics ACanvas, TSettings ACCS)
    {
      IDrawData DB = ACell.DBU;
      var mc = ACell.Cell as IMemberCell;
      // When DrawPagerCell returns true, the pager control's image has replaced the background and
      // nothing else is drawn here. On false, painting continues as for an ordinary member.
      if (mc != null && mc.IsPager)
        if (DrawPagerCell(ACanvas, mc, ACell.DBU))
          return;

      // Darkens both the solid colour and the gradient ends for one DrawBackground call, then puts
      // back the originals, because DB is reused by later drawing of the same cell.
      if (ACell.SortedBtn)
      {
        Color C = DB.Background;
        TGradientColor GC = DB.Gradient;
        DB.Background = TCommon.ColorBrightDown(DB.Background, 120);
        DB.Gradient = new TGradientColor(new Color[] { TCommon.ColorBrightDown(DB.Gradient.From, 120), TCommon.ColorBrightDown(DB.Gradient.To, 120) });
        TDrawRouting.DrawBackground(ACanvas, DB);
        DB.Gradient = GC;
        DB.Background = C;
      }
      else
        TDrawRouting.DrawBackground(ACanvas, DB);

      // Only Background is darkened here and then restored, so a gradient fill keeps its original
      // colours.
      if (IrQE9jHESYG() != null && ACell == IrQE9jHESYG())
      {
        Color C = DB.Background;
        DB.Background = TCommon.ColorBrightDown(DB.Background, 120);
        TDrawRouting.DrawBackground(ACanvas, DB);
        DB.Background = C;
      }
      else
      {
        int Indent = 0;
        // определяем необходимость отрисовки снизу для выравнивания по правом краю
        if (ACell.Cell != null)
          if (ACell.Cell.CellType == TCellType.ctMember ||
              ACell.Cell.CellType == TCellType.ctLevel)
          {
            // The cell directly below in the same column is read only when such a row exists.
            // divStep is the indent difference between that cell and this one; for example,
            // indents 3 and 1 give 2.
            if (ACell.Cell.StartRow + 1 < ACell.Cell.CellSet.RowCount)
            {
              ICell tempcell = ACell.Cell.CellSet.Cells(
                ACell.Cell.StartColumn, ACell.Cell.StartRow + 1);
              var memtempcell = tempcell as IMemberCell;
              int divStep = 1;
              if (memtempcell != null)
                if (memtempcell.Indent > ACell.Indents)
                {
                  Indent = 0;
                  divStep = memtempcell.Indent - ACell.Indents;
                }
              var levtempcell = tempcell as ILevelCell;
              if (levtempcell != null)
                if (levtempcell.Indent > ACell.Indents)
                  Indent = 0;
              if (Indent > 0)
              {
                // чтобы бекграунд отрисовался снизу нужного места
                Rectangle tempr = DB.Rect;
                DB.Rect = new Rectangle(DB.Rect.Left, DB.Rect.Top,
                  DB.Rect.Width, DB.Rect.Height + Indent);
                try
                {
                  // Worked example: DefaultIndent 16 with divStep 2 gives step 32. The excluded
                  // area then starts 32 pixels right of the left edge and below the original
                  // height, so the extended background covers only the left strip.
                  int step = VisualSettings.DefaultIndent * divStep;
                  using (Region Rgn = new Region(DB.Rect))
                  {
                  // обрезаем лишнюю отрисовку, не влезающую в клетку
                  Rgn.Exclude(new Rectangle(DB.Rect.Left + step, DB.Rect.Top + tempr.Height, DB.Rect.Width, DB.Rect.Height));
                  // The previous clip is put back in the finally block, even if drawing throws;
                  // otherwise ResetClip is called.
                  Region A = ACanvas.Clip;
                  ACanvas.Clip = Rgn;
                  try
                  {
                    TDrawRouting.DrawBackground(ACanvas, DB);
                  }
                  finally
                  {
                    if (A != null)
                      ACanvas.Clip = A;
                    else
                      ACanvas.ResetClip();
                  }
                  }
                }
                finally
                {
                  // Restores the original rectangle so the enlarged height does not leak into
                  // later drawing of this cell.
                  DB.Rect = tempr;
                }
              }
            }
          }

        // Full background pass unless the indent path drew it or the cell is a sort button, whose
        // darker fill must not be painted over.
        if (Indent <= 0 && !ACell.SortedBtn)
        TDrawRouting.DrawBackground(ACanvas, DB);
      }

      // Drawn after every fill so the sort symbol sits on top.
      DrawSortedSymbol(ACell, ACanvas, ACell.Rect);
    }

    /// <summary>
    /// Looks up the cell's pager control in PageCells. Only when that control is hidden, it is
    /// rendered off-screen into a bitmap of its own size and painted over the cell background with
    /// a border, and the method returns true. When the control is visible it returns false and the
    /// caller paints normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool DrawPagerCell(Graphics g, IMemberCell cell, IDrawData da)
    {
      var pc = PageCells[cell];
      if (!pc.Visible)
      {
        // The parent is cleared and visibility is switched on only around DrawToBitmap; the
        // control ends hidden again.
        pc.Parent = null;
        pc.Visible = true;
        Bitmap bmp = new Bitmap(pc.Width, pc.Height);
        Rectangle R = new Rectangle(0, 0, pc.Width, pc.Height);
        pc.DrawToBitmap(bmp, R);
        // The colour of pixel (0,0) becomes transparent, so the control's own backdrop vanishes
        // over the cell fill.
        bmp.MakeTransparent(bmp.GetPixel(0, 0));
        pc.Visible = false;
        TDrawRouting.DrawBackground(g, da);
        g.DrawImage(bmp, da.Rect.X, da.Rect.Y);
        g.DrawRectangle(DrawCaches.GetPen(da.BorderColor), da.Rect);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Chooses by DrillButtonsShowMode. Adding MarginByBtnsLEFT to MarginLeft before the buttons
    /// are drawn moves the text drawn later by DrawMemberText to the right of them, so this must
    /// run before DrawMemberText.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DrawMemberButtons(TSpanMember ACell, Graphics g)
    {
      TrsModeShowMembers sm = VisualSettings.DrillButtonsShowMode;
      switch (sm)
      {
            case TrsModeShowMembers.rsBtnNone:
            // The combined None and UnderMouse value is matched explicitly and draws nothing.
            // Modes not listed also fall through without drawing.
            case (TrsModeShowMembers.rsBtnNone | TrsModeShowMembers.rsBtnUnderMouse):
            break;
            case TrsModeShowMembers.rsBtnUnderMouse:
            // In under-mouse mode, only the cell equal to i1gE9lkEZhI() gets buttons and the extra
            // margin.
            if (ACell == i1gE9lkEZhI())
          {
                ACell.MarginLeft += ACell.MarginByBtnsLEFT;
              DrawSpanMemberButtons(ACell, g);
            }
            break;
            case TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO:
            case TrsModeShowMembers.rsAlwaysAllBtns:
            ACell.MarginLeft += ACell.MarginByBtnsLEFT;
            DrawSpanMemberButtons(ACell, g);
            break;
    }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawSpanMemberButtons(TSpanMember ACell, Graphics g)
    {
      // aPJE80rXCHk receives the cell location before the four button rectangles are read.
      // Collapse and next-hierarchy share RectCollapse, and DrawOneButton skips kinds the cell
      // does not allow.
      aPJE80rXCHk(ACell, ACell.Rect.Location);

      DrawOneButton(ACell, g, TPossibleDrillActions.esCollapsed, ACell.RectCollapse);
      DrawOneButton(ACell, g, TPossibleDrillActions.esNextHierarchy, ACell.RectCollapse);
      DrawOneButton(ACell, g, TPossibleDrillActions.esParentChild, ACell.RectParendCh);
      DrawOneButton(ACell, g, TPossibleDrillActions.esNextLevel, ACell.RectNextLevl);
    }



    /// <summary>
    /// Reserves right margin for the filter and hierarchy-close buttons, then lets the cell draw
    /// itself. For the IrQE9jHESYG() cell the text colour is temporarily changed; the original is
    /// restored after drawing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawMemberText(TSpanMember ACell, Graphics ACanvas, TSettings ACCS)
    {
      IDrawData DA = ACell.DrawData;
      Color C = DA.ForeColor;

      // With a filter button, MarginRight is FilteredWidth(ACell), plus FilteredWidth() if a close
      // button also exists. With only a close button it is FilteredWidth().
      if (ACell.FilterButton != null)
      {
        ACell.MarginRight = VisualSettings.FilteredWidth(ACell);
        if (ACell.FHierCloseButton != null)
          ACell.MarginRight += VisualSettings.FilteredWidth();
      }
      else if (ACell.FHierCloseButton != null)
        ACell.MarginRight = VisualSettings.FilteredWidth();

      // Both checks test the same cell, so it ends with gray darkened by 90, a darker gray than
      // plain Gray.
      if (IrQE9jHESYG() != null && ACell == IrQE9jHESYG())
        DA.ForeColor = Color.Gray;
      if (IrQE9jHESYG() != null && ACell == IrQE9jHESYG())
        DA.ForeColor = TCommon.ColorBrightDown(DA.ForeColor, 90);

      ACell.Draw(ACanvas);
      DA.ForeColor = C;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoDrawMember(TSpanMember ACell, Graphics ACanvas, TDrawArgs ArgsDRW, TDrawPartCell ADPC)
    {
      // Drawing is skipped entirely while repainting is disabled.
      if (!EnabledRePaint)
        return;
      TPivotManager PM = this.Grid.PivotManager;
      // кешируем ячейку под курсором
      if (K4FEBvrIHog == null && PM.OverDrawUnderMouse(ACell))
      {
        K4FEBvrIHog = ACell;
        return;
      }

      TSettings CCS = SettingsBySpanType(ACell.SpanType);
      Rectangle AR = ACell.Rect;
      // Copies the current constraints and clears per-draw state before margins and tops are
      // recomputed below.
      ACell.ConstrainsBUF = ACell.DBU.Constraints;
      ACell.ResetChanges();
      ACell.MaxTop = 0;
      ACell.DrawData.MarginTop = 0;

      // A row-spanning member in the frozen columns whose top has scrolled above the fixed
      // boundary gets its content pushed down. For example, Top -30 with boundary 60 gives
      // MarginTop 90 and MaxTop 60, and DrawOneButton then places buttons at y 60.
      if ((ACell.RowSpan > 1) && (ACell.Row >= GridDrawInfo.Vert.FixedCount && ACell.Col < GridDrawInfo.Horz.FixedCount))
        if (ACell.Rect.Top < GridDrawInfo.Vert.FixedBoundary)
        {
          ACell.DrawData.MarginTop = GridDrawInfo.Vert.FixedBoundary - ACell.Rect.Top;
          ACell.MaxTop = GridDrawInfo.Vert.FixedBoundary;
        }

      ACell.MaxLeft = 0;
      ACell.DrawData.MarginLeft = 0;

      // Same for a column-spanning member in the frozen rows, with 2 extra pixels less. For
      // example, boundary 100 and Left 40 give MarginLeft 58 and MaxLeft 100.
      if ((ACell.ColSpan > 1) && (ACell.Row < GridDrawInfo.Vert.FixedCount && ACell.Col >= GridDrawInfo.Horz.FixedCount))
        if (ACell.Rect.Left < GridDrawInfo.Horz.FixedBoundary)
        {
          ACell.DrawData.MarginLeft = GridDrawInfo.Horz.FixedBoundary - ACell.Rect.Left - 2;
          ACell.MaxLeft = GridDrawInfo.Horz.FixedBoundary;
        }

      AR.X = Math.Max(AR.Left, 0);
      AR.Y = Math.Max(AR.Top, 0);

      // The background is painted only for dpcAll or dpcBackGround.
      if (ADPC == TDrawPartCell.dpcAll || ADPC == TDrawPartCell.dpcBackGround)
        DrawMemberBackGround(ACell, ACanvas, CCS);

      var mc = ACell.Cell as IMemberCell;
      // For a pager cell the background, which may be the pager image, is all that is drawn.
      if (mc != null && mc.IsPager)
        return;

      // Mouse-over overlay for the cached cell: Level cells use MouseOverCellLevel and Member
      // cells use MouseOverCellMember, while other cell types get no overlay.
      if ((ACell.Cell != null) && (K4FEBvrIHog == ACell))
      {
        #region Draw underMouse
        int Indent = 0;
        if (ACell.Cell != null)
          if (ACell.Cell.CellType == TCellType.ctMember ||
              ACell.Cell.CellType == TCellType.ctLevel)
          {
            if (ACell.Cell.StartRow + 1 < ACell.Cell.CellSet.RowCount)
            {
              var da = ACell.DBU;
              ICell tempcell = ACell.Cell.CellSet.Cells(
                ACell.Cell.StartColumn, ACell.Cell.StartRow + 1);
              var memtempcell = tempcell as IMemberCell;
              int divStep = 1;
              if (memtempcell != null)
                if (memtempcell.Indent > ACell.Indents)
                {
                  // Indent acts only as a flag here (4 for a deeper member below, 1 for a deeper
                  // level); only whether it is above zero matters later.
                  Indent = 4;
                  divStep = memtempcell.Indent - ACell.Indents;
                }
              var levtempcell = tempcell as ILevelCell;
              if (levtempcell != null)
                  if (levtempcell.Indent > ACell.Indents)
                    Indent = 1;
              if (Indent > 0)
              {
                // чтобы бекграунд отрисовался снизу нужного места
                Rectangle tempr = da.Rect;
                da.Rect = new Rectangle(da.Rect.Left, da.Rect.Top,
                  da.Rect.Width, da.Rect.Height);
                try
                {
                  int step = VisualSettings.DefaultIndent * divStep;
                  using (Region Rgn = new Region(da.Rect))
                  {
                    // обрезаем лишнюю отрисовку, не влезающую в клетку
                    Rgn.Exclude(new Rectangle(da.Rect.Left + step, da.Rect.Top + tempr.Height, da.Rect.Width, da.Rect.Height));
                    // The caller's clip is saved and restored in finally, so the region limits
                    // only this overlay.
                    Region A = ACanvas.Clip;
                    ACanvas.Clip = Rgn;
                    try
                    {
                      switch (ACell.Cell.CellType)
                      {
                            case TCellType.ctLevel:
                            PM.OverDrawData(ACanvas, ACell, ACell.DrawData, VisualSettings.MouseOverCellLevel);
                            break;
                            case TCellType.ctMember:
                            PM.OverDrawData(ACanvas, ACell, ACell.DrawData, VisualSettings.MouseOverCellMember);
                            break;
                    }
                    }
                    finally
                    {
                      if (A != null)
                        ACanvas.Clip = A;
                      else
                        ACanvas.ResetClip();
                    }
                  }
                }
                finally
                {
                  da.Rect = tempr;
                }
              }
            }
          }
        // Without a deeper row below, the overlay is drawn with no extra clipping.
        if (Indent <= 0)
          switch (ACell.Cell.CellType)
          {
              case TCellType.ctLevel:
              PM.OverDrawData(ACanvas, ACell, ACell.DrawData, VisualSettings.MouseOverCellLevel);
              break;
              case TCellType.ctMember:
              PM.OverDrawData(ACanvas, ACell, ACell.DrawData, VisualSettings.MouseOverCellMember);
              break;
          }
        #endregion Draw underMouse
      }

      // Buttons come before text because they widen MarginLeft, which the text layout reads.
      DrawMemberButtons(ACell, ACanvas);
      DrawOICell(ACell, ACanvas);

      if (ADPC == TDrawPartCell.dpcAll || ADPC == TDrawPartCell.dpcTextOnly)
        DrawMemberText(ACell, ACanvas, CCS);

      // When the draw arguments do not ask to continue, D7gEMgjaDHI runs once after this cell, as
      // in DoBasicDrawRichCell.
      if (!ArgsDRW.Continue)
        D7gEMgjaDHI(ACanvas);

    }

    /// <summary>
    /// Only commented cells get the icon. It is placed at the cell's top-right, x = R.Right minus
    /// the width of the "Comment" resource; for example, Right 200 and width 12 give x 188. The
    /// cloned image is disposed by the using block.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void DrawOICell(TCustomSpan ACell, Graphics ACanvas)
    {
      if (!ACell.IsCommented)
        return;
      using (Image im = (Image)TCommonWF.GetResBitmap("Comment").Clone())
      {
        Rectangle R = ACell.Rect;
        ACanvas.DrawImage(BdlEBhROEcT, R.Right - im.Width, R.Top);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawFocused(TSpanData ACell, Graphics ACanvas, Rectangle ARect)
    {
      // Draws two nested focus rectangles, the second derived from the first by another
      // TCommon.RectAdd step.
      Pen BP = new Pen(VisualSettings.FocusedBoundColor);
      ARect = TCommon.RectAdd(ARect, 1, 1, 0, 0);
      ACanvas.DrawRectangle(BP, ARect);
      ARect = TCommon.RectAdd(ARect, 1, 1, -1, -1);
      ACanvas.DrawRectangle(BP, ARect);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawTextAndFill(TSpanData ACell, Graphics ACanvas,
      TCellDataSettings ACCS, Rectangle ARect, bool ASelected, bool AFocused,
      TDrawPartCell ADPC)
    {
      // Acts only for parts that include text and only when focused. Each Inflate(-1,-1) moves the
      // frame one pixel inward, for example (0,0,50,20) to (1,1,48,18) to (2,2,46,16).
      if (ADPC == TDrawPartCell.dpcAll || ADPC == TDrawPartCell.dpcTextOnly)
      {
        if (AFocused)
        {
          Pen BP = new Pen(ACCS.FocusedBoundColor);
          ARect.Inflate(-1, -1);
          ACanvas.DrawRectangle(BP, ARect);
          ARect.Inflate(-1, -1);
          ACanvas.DrawRectangle(BP, ARect);
        }
      }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawDataBackGround(TSpanData ACell, Graphics ACanvas, TSettings ACCS)
    {
      IDrawData DB = ACell.DrawData;

      // A selected cell's draw data is saved by Stored and brought back by Restored, so the
      // selection colour never persists.
      if (ACell.Condition == TccCondition.ccSelected)
      {
        ACell.DrawData.Stored();
        // In OI preview, or while EnabledSelection is false (set by DoRealDrawDataCell when
        // conditional actions draw), the cell's own fill is kept. Otherwise SelectedColor replaces
        // the solid colour or both gradient stops.
        if (GridState == TrsGridState.gsOIPreview || !ACell.EnabledSelection)
          TDrawRouting.DrawBackground(ACanvas, DB);
        else
          if (DB.FillType == TrsFillType.ftSolid)
          DB.Background = VisualSettings.SelectedColor;
        else
          DB.Gradient = new TGradientColor(new Color[] { VisualSettings.SelectedColor, VisualSettings.SelectedColor });
        TDrawRouting.DrawBackground(ACanvas, DB);
        ACell.DrawData.Restored();
      }
      else
        TDrawRouting.DrawBackground(ACanvas, DB);

      // ResetChanges runs on both branches after painting.
      ACell.DrawData.ResetChanges();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawDataText(TSpanData ACell, Graphics ACanvas, TSettings ACCS)
    {
      Rectangle CellRect = ACell.ContentRectangle;
      IDrawData DB = ACell.DrawData;

      TccCondition F = ACell.Condition;
      // A selected cell gets the ForeSelect text colour only outside OI preview and with selection
      // enabled; the old colour is restored after drawing.
      if (F == TccCondition.ccSelected)
      {
        Color C = DB.ForeColor;
        if (GridState != TrsGridState.gsOIPreview && ACell.EnabledSelection)
          DB.ForeColor = VisualSettings.ForeSelect;
        TDrawRouting.DrawTextImage(ACanvas, DB);
        DB.ForeColor = C;
      }
      else
      {
        TDrawRouting.DrawTextImage(ACanvas, DB);
      }
      // The focus frame uses the full Rect, not ContentRectangle, inset by one and then two pixels
      // with a cached pen.
      if (F == TccCondition.ccFocused)
      {
        CellRect = ACell.Rect;

        Pen BP = DrawCaches.GetPen(VisualSettings.FocusedBoundColor);
        CellRect.Inflate(-1, -1);
        ACanvas.DrawRectangle(BP, CellRect);
        CellRect.Inflate(-1, -1);
        ACanvas.DrawRectangle(BP, CellRect);
      }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoRealDrawDataCell(TSpanData ACell, Graphics ACanvas, TDrawArgs ArgsDRW, TDrawPartCell ADPC)
    {
      if (ACell == null)
        return;
      TPivotManager PM = ParentOLAP.PivotManager;

      // кешируем ячейку под курсором
      if (K4FEBvrIHog == null && PM.OverDrawUnderMouse(ACell))
      {
        K4FEBvrIHog = ACell;
        return;
      }

      ACell.EnabledSelection = true;
      ACell.ResetChanges();

      TSettings CCS = SettingsBySpanType(ACell.SpanType);

      ACell.ConstrainsBUF = ACell.DBU.Constraints;

      ACell.DrawPartCell = ADPC;
      List<TOIActionEmpty> buf1 = null;
      List<TOIDrawAble> buf2 = null;

      // Conditional actions are applied only for cells with an OICell.
      if (ACell.OICell != null)
      {
        buf2 = new List<TOIDrawAble>();
        buf1 = ACell.OICell.OIActions;

        // When the grid handles DrawCellFormat, each action is raised to it together with the two
        // drawing callbacks, and this method returns without drawing anything itself. An exception
        // from the handler is swallowed for that action, and the next action is still raised.
        if (ParentOLAP != null && OLAPGrid.PresentDrawCellFormat)
        {
          if (buf1 != null)
            foreach (TOIActionEmpty oia in buf1)
            {
              ACell.EnabledSelection = false;
              try
              {
                TEventDrawCellFormatArgs args = new TEventDrawCellFormatArgs(ACell, oia,
                   ACanvas, DrawDataBackGround, DrawDataText);
                OLAPGrid.DrawCellFormat(args);
              }
              catch { }
            }
          return;
        }

        // Otherwise drawable actions are queued to paint after the background, and changeable
        // actions edit the cell right away. Either kind of action turns selection highlighting
        // off.
        if (buf1 != null)
          foreach (TOIActionEmpty oia in buf1)
          {
            IOIDrawAble r1 = oia as IOIDrawAble;
            if (r1 != null)
            {
              buf2.Add(r1.Draw);
              ACell.EnabledSelection = false;
            }

            IOIChangeAble r2 = oia as IOIChangeAble;
            if (r2 != null)
              r2.Change(ACell);
          }
      }

      if (ACell.DrawPartCell != TDrawPartCell.dpcTextOnly)
        DrawDataBackGround(ACell, ACanvas, CCS);

      // Queued action drawings paint over the background and under the mouse-over overlay and
      // text.
      if (buf2 != null && buf2.Count > 0)
        foreach (TOIDrawAble r in buf2)
          r.Invoke(ACanvas, ACell.Rect);

      // отрисовка под курсором
      if (ACell.DrawPartCell != TDrawPartCell.dpcTextOnly)
        if (K4FEBvrIHog == ACell)
        {
          PM.OverDrawData(ACanvas, ACell, ACell.DrawData, VisualSettings.ViewUnderMouseData);
        }

      // Selection is re-enabled before the text is drawn, so DrawDataText can use the selected
      // text colour.
      ACell.EnabledSelection = true;

      DrawOICell(ACell, ACanvas);

      // Text is skipped only when background-only drawing was asked for.
      if (ACell.DrawPartCell != TDrawPartCell.dpcBackGround)
        DrawDataText(ACell, ACanvas, CCS);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateColRow(Rectangle ARect)
    {
      // ARect is in column and row units, and Right and Bottom are included. Rectangle(2,3,1,1)
      // covers columns 2 to 3 and rows 3 to 4, four cells in all.
      for (int c = ARect.Left; c <= ARect.Right; c++)
        for (int r = ARect.Top; r <= ARect.Bottom; r++)
        {
          DoInvalidateCell(CellByColRow(c, r));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoDestroyColRow(Rectangle ARect)
    {
      // Same inclusive walk as DoInvalidateColRow; both routes end in DoInvalidateColRowValue.
      for (int c = ARect.Left; c <= ARect.Right; c++)
        for (int r = ARect.Top; r <= ARect.Bottom; r++)
        {
          DoInvalidateXYValue(c, r);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateXYValue(int AX, int AY)
    {
      TCustomSpan cu = CellByColRow(AX, AY);
      DoInvalidateColRowValue(cu);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateColRowValue(TCustomSpan cu)
    {
      // Null cells are ignored. SetRectCell brings cu.Rect to the cell's current pixel position
      // before that area is invalidated.
      if (cu != null)
      {
        SetRectCell(cu);
        Invalidate(cu.Rect);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateCell(TCustomSpan cu)
    {
      DoInvalidateColRowValue(cu);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoBasicDrawRichCell(Graphics AGraphics, TCustomSpan ACell, TDrawArgs e)
    {
      if (!EnabledRePaint)
        return;

      if (ACell == null)
        return;

      // The rectangle is set early only when a PaintCell handler exists; DrawThisCellInternal sets
      // it again before drawing.
      if (ParentOLAP.PresentPaintCell)
        SetRectCell(ACell);

      TDrawPartCell ADPC = TDrawPartCell.dpcAll;
      var mc = ACell.Cell as IMemberCell;
      // Pager cells are drawn as background only, which lets DrawPagerCell supply their whole
      // image.
      if (mc != null && mc.IsPager)
        ADPC = TDrawPartCell.dpcBackGround;

      if (this.Grid != null && this.Grid.IsUpdating)
        return;

      // When dbIE84rGQqW returns true the cell is not drawn. Without Continue, P0gEM4fQ9Aq runs
      // before drawing and D7gEMgjaDHI after it.
      if (!dbIE84rGQqW(ACell, e.Continue))
      {
        if (!e.Continue)
          P0gEM4fQ9Aq(ACell);
        DrawThisCellInternal(AGraphics, ACell, e, ADPC);
        if (!e.Continue)
          D7gEMgjaDHI(AGraphics);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawThisCellInternal(Graphics AGraphics, TCustomSpan ACell, TDrawArgs e, TDrawPartCell ADPC)
    {
      if (ACell == null)
        return;

      // When QuGEBZeQAiJ is set, pFnE9QjjP93() is visible and the cell sits at column t5SEzbFSqVA
      // and row rsOEzTAMPWX, only SetInplaceEditorRGN runs and the cell is not painted.
      if (QuGEBZeQAiJ && pFnE9QjjP93().Visible && ACell.Col == t5SEzbFSqVA && ACell.Row == rsOEzTAMPWX)
      {
        SetInplaceEditorRGN();
        return;
      }

      SetRectCell(ACell);

      Rectangle R = ACell.Rect;
      // Clips to the requested area. For example, cell (0,0,50,20) and area (60,0,40,20) give
      // Empty, so nothing is drawn.
      R.Intersect(e.Rect);

      if (R == Rectangle.Empty)
        return;

      // PresentDataBIT on the span type picks the data painter; all other spans are drawn as
      // members.
      if (TCommonGrid.PresentDataBIT(ACell.SpanType))
        DoRealDrawDataCell((TSpanData)(object)ACell, AGraphics, e, ADPC);
      else
        DoDrawMember((TSpanMember)(object)ACell, AGraphics, e, ADPC);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DrawOneButton(TSpanMember ACell, Graphics ACanvas, TPossibleDrillActions Kind, Rectangle PlaceRect)
    {
      // Kind is tested as a bit against the cell's allowed drill actions, and Jj1E8Jw1JyV must
      // also agree before the image is drawn.
      if ((Kind & ACell.PossibleDrillActions) == 0)
        return;

      if (Jj1E8Jw1JyV(Kind, ACell))
      {
        // MaxTop and MaxLeft from DoDrawMember pin buttons to the frozen boundary when the span
        // has scrolled under it.
        if (ACell.MaxTop > 0)
          PlaceRect.Y = ACell.MaxTop;

        if (ACell.MaxLeft > 0)
          PlaceRect.X = ACell.MaxLeft;

        ACanvas.DrawImage(VisualSettings.BmpByTypeBtn(Kind, false, true), PlaceRect.Left, PlaceRect.Top);
      }
    }

    // Summary:
    //     Raises the Layout event.
    //
    // Parameters:
    //   levent:
    //     A System.Windows.Forms.LayoutEventArgs that contains the event data.
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoDrawCachedCells(Graphics ACanvas, Rectangle bounds)
    {
      // Needs conditional formatting on and at least one entry in MakedAction.
      if (!VisualSettings.ConditionalFormatEnabled)
        return;

      if (OIColorer.OICellPool.MakedAction.Count == 0)
        return;

      Pen bordpen = new Pen(Color.Black, 2);

      foreach (TConditionalAction item in OIColorer.OICellPool.MakedAction)
      {
        Rectangle srect = item.Rect;
        // Each action's Rect is a cell range, turned into client pixels and drawn only where it
        // meets bounds.
        Rectangle displayRect = CellRangeToClientRect(srect);
        if (bounds.IntersectsWith(displayRect))
        {
          // draw border under condition
          displayRect.Inflate(-2, -2);
          displayRect.Width++;
          displayRect.Height++;
          ACanvas.DrawRectangle(bordpen, displayRect);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Rectangle CellRangeToClientRect(Rectangle rect)
    {
      // Returns Empty without a CellSet, or when the clipped range starts past the cumulative
      // arrays.
      if (CellSet == null)
        return Rectangle.Empty;

      // Limits the range to non-fixed cells before it is converted to pixels.
      Rectangle visibleRect = new Rectangle(CellSet.FixedColumns, CellSet.FixedRows,
        CellSet.ColumnCount - CellSet.FixedColumns,
        CellSet.RowCount - CellSet.FixedRows);
      rect.Intersect(visibleRect);

      if (WidthCumularr.Count <= rect.X || HeightCumularr.Count <= rect.Y)
        return Rectangle.Empty;

      // WidthCumularr[i] is the left pixel of column i. For example, with [0,50,100,150,200], X 2,
      // Width 2 and LeftColPix 30, the result is X 70 and Width 100.
      Rectangle res = new Rectangle(WidthCumularr[rect.X], HeightCumularr[rect.Y], 0, 0);
      res.Width = WidthCumularr[rect.Right] - res.X;
      res.Height = HeightCumularr[rect.Bottom] - res.Y;
      res.X -= LeftColPix;
      res.Y -= TopRowPix;
      return res;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DoDrawDragTarget(Graphics ACanvas, Rectangle bounds)
    {
      // Draws nothing itself: it invalidates the union of the two cells' rectangles clipped to
      // bounds, so both are repainted.
      if (EDhE9nlZwE1() == null || IrQE9jHESYG() == null)
        return;

      SetRectCell(EDhE9nlZwE1());
      SetRectCell(IrQE9jHESYG());
      Rectangle CellRect = IrQE9jHESYG().Rect;
      Rectangle DragRect = EDhE9nlZwE1().Rect;

      CellRect = Rectangle.Union(CellRect, DragRect);

      CellRect.Intersect(bounds);

      if (CellRect == Rectangle.Empty)
        return;

      Invalidate(CellRect);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoDrawDragTargetINNER(Graphics ACanvas, Rectangle bounds)
    {
      // When the grid handles PaintDragingCell, the event does the drawing. Otherwise
      // DrawDragTargetINNER gets EDhE9nlZwE1() as a TSpanMember, which is null if it is not one.
      if (EDhE9nlZwE1() == null || IrQE9jHESYG() == null || UDpEzq0QOk9 == null)
        return;

      if (ParentOLAP.PresentDragCell && UDpEzq0QOk9 != null)
      {
        TEventPaintDraggingCellArgs r = new TEventPaintDraggingCellArgs(this, UDpEzq0QOk9.Mk4X3nto8jl(),
          EDhE9nlZwE1(), IrQE9jHESYG());
        ParentOLAP.PaintDragingCell(r);
      }
      else
        DrawDragTargetINNER(EDhE9nlZwE1() as TSpanMember, ACanvas, bounds);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateAllFixed()
    {
      // Visible scroll bars are excluded so only the client area is invalidated.
      int VerticalScrollWidth;
      if (ScrollBarV.Visible)
        VerticalScrollWidth = ScrollBarV.Width;
      else
        VerticalScrollWidth = 0;

      int HorizontalScrollBarHeight;
      if (ScrollBarH.Visible)
        HorizontalScrollBarHeight = ScrollBarH.Height;
      else
        HorizontalScrollBarHeight = 0;


      // For example, size 500x300, both bars 17 pixels and boundaries (120,40) give
      // LTRB(120,40,483,283). The corner LTRB(483,283,500,300) is added only when both bars show.
      Rectangle AR = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary,
        GridDrawInfo.Vert.FixedBoundary, Width - VerticalScrollWidth, Height - HorizontalScrollBarHeight);
      Invalidate(AR);

      if (VerticalScrollWidth != 0 && HorizontalScrollBarHeight != 0)
      {
        AR = TCommon.RectangleLTRB(Width - VerticalScrollWidth, Height - HorizontalScrollBarHeight, Width, Height);
        Invalidate(AR);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateLeftFixed()
    {
      // Invalidates the frozen left column strip below the frozen header rows, down to the full
      // height.
      Rectangle AR = TCommon.RectangleLTRB(0, GridDrawInfo.Vert.FixedBoundary,
      GridDrawInfo.Horz.FixedBoundary, Height);
      Invalidate(AR);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateTopFixed()
    {
      // Invalidates the frozen top row strip right of the frozen columns, across the full width.
      Rectangle AR = TCommon.RectangleLTRB(GridDrawInfo.Horz.FixedBoundary,
        0, Width, GridDrawInfo.Vert.FixedBoundary);
      Invalidate(AR);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoInvalidateLeftTopFixed()
    {
      // Invalidates the top-left corner where the frozen rows and columns meet.
      Rectangle r = TCommon.RectangleLTRB(0, 0, GridDrawInfo.Horz.FixedBoundary,
        GridDrawInfo.Vert.FixedBoundary);
      Invalidate(r);
    }
  }
}
