/*
 * Tracks grid cells that carry conditional formatting actions, pooling one TOICell per grid Point
 * in FHashTable. Two pending regions are kept: FOberemka for the plain selection mode and
 * FSelectAction for the frame selection modes. The LoadSelection methods rebuild a region's cells,
 * and the AddRules methods ask a command's ActionMaker to create actions for it. The Remove
 * methods strip the actions whose Parent is that region. ApplyActionToLast moves FOberemka into
 * the performed list, and DeleteMakedAction and ClearAll undo committed actions. Each change is
 * reported through the four events, so the expected order is LoadSelectionStandard, then
 * AddRulesToLast, then ApplyActionToLast.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using SydeMex.Common;
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid
{
  internal class TOICellsPool
  {
    #region Fields

    internal TActionMakerStats Statistics { get; set; }
    /// <summary>
    /// Maps a grid Point to its TOICell. FillActionCells reuses an existing entry, so each point
    /// has at most one pooled cell.
    /// </summary>
    private Hashtable FHashTable;
    /// <summary>
    /// Pending region for the plain selection mode. Each LoadSelectionStandard replaces it, and
    /// ApplyActionToLast commits it and sets it to null.
    /// </summary>
    private TConditionalAction FOberemka;

    /// <summary>
    /// Region for the frame selection modes. It is rebuilt by LoadSelectionFrame and set to null by
    /// RemoveRulesFromSelection.
    /// </summary>
    private TConditionalAction FSelectAction;

    /// <summary>
    /// Коллеровк
    /// </summary>
    private TOIColorer FOIColorer;

    /// <summary>
    /// Список действий, созданные в результате выбора набора команд
    /// </summary>
    private TConditionalPerformedActionsList FPerformedActionsList;

    internal TOIColorer OIColorer
    {
      get
      {
        return FOIColorer;
      }
    }

    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private TOICellsPool()
    {
      FHashTable = new Hashtable();
      FPerformedActionsList = new TConditionalPerformedActionsList();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOICellsPool(TOIColorer AOIColorer)
      : this()
    {
      FOIColorer = AOIColorer;
    }

    /// <summary>
    /// Ячейка по координатам
    /// </summary>
    public TOICell this[Point APoint]
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FHashTable[APoint] as TOICell;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void AddCell(Point APoint, TOICell ACell) { FHashTable.Add(APoint, ACell); }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RemoveCell(Point APoint) { FHashTable.Remove(APoint); }
    /// <summary>
    /// Удаление всех примененных действий
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ClearAll()
    {
      RemoveRulesFromSelection();

      // Iterates over a copy because DeleteMakedAction removes each action from
      // FPerformedActionsList.
      foreach (TConditionalAction makedAction in FPerformedActionsList.ToArray())
      {
        DeleteMakedAction(makedAction);
      }

      FHashTable.Clear();
      FPerformedActionsList.Clear();

      OIColorer.ColorerOptions.LastUseIndexes.Clear();
    }

    /// <summary>
    /// Загрузка выделенной области
    /// </summary>
    /// <param name="ARect"></param>
    /// <param name="ACellSet"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadSelection(Rectangle ARect, TCellSet ACellSet)
    {
      // Any mode other than None goes to frame handling.
      if (OIColorer.ColorerOptions.SelectionMode != TConditionalSelectionMode.None)
      {
        LoadSelectionFrame(ARect, ACellSet);
        return;
      }

      LoadSelectionStandard(ARect, ACellSet);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LoadSelectionFrame(Rectangle ARect, TCellSet ACellSet) { RemoveRulesFromSelection(); if (ARect.Width > 1 || ARect.Height > 1) { if (FSelectAction == null) { FSelectAction = new TConditionalAction(ARect); }; FillActionCells(FSelectAction, ARect, ACellSet); if (OIColorer.ColorerOptions.SelectedCommand != null) { AddRulesToSelection(OIColorer.ColorerOptions.SelectedCommand, FSelectAction); } } }
    /// <summary>
    /// загрузка выделенной зоны plain
    /// </summary>
    /// <param name="ARect"></param>
    /// <param name="ACellSet"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void LoadSelectionStandard(Rectangle ARect, TCellSet ACellSet)
    {
      // The previous pending region had no commit, so its rules are removed and it is disposed.
      if (FOberemka != null)
      {
        RemoveRulesFromLast();
        FOberemka.Dispose();
      }

      FOberemka = new TConditionalAction(ARect);
      // Runs on the new region so that listeners get OnChangeActions for its rectangle.
      RemoveRulesFromLast();

      // A single cell, for example Rectangle(3,5,1,1), leaves the region without filled cells.
      if (ARect.Width == 1 && ARect.Height == 1)
      {
        return;
      }

      FillActionCells(FOberemka, ARect, ACellSet);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void FillActionCells(TConditionalAction AAction, Rectangle ARect, TCellSet ACellSet) { foreach (TOICell cell in AAction.Cells) { cell.Dispose(); }; AAction.Cells.Clear(); for (int x = ARect.X; x < ARect.Right; x++) { for (int y = ARect.Y; y < ARect.Bottom; y++) { Point ThisPoint = new Point(x, y); TOICell tmpcell = this[ThisPoint]; if (tmpcell == null) { tmpcell = new TOICell(x, y, ACellSet); AddCell(tmpcell.Location, tmpcell); } AAction.Add(tmpcell); } } }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddRulesToLast(int AMenuIndex)
    {
      foreach (TOIColorerInfo colorer in OIColorer.ListOIColorerItems)
      {
        if (colorer.ItemIndex != AMenuIndex)
        {
          continue;
        }

        if (OIColorer.ColorerOptions.SelectionMode == TConditionalSelectionMode.None)
          AddRulesToLast(colorer.Command);
        else
          AddRulesToSelection(colorer.Command, FSelectAction);

        return;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddRulesToSelection(TConditionalCommand ACommand, TConditionalAction AMakedAction)
    {
      if (ACommand == null || AMakedAction == null)
      {
        return;
      }

      AMakedAction.Command = ACommand;
      ACommand.ActionMaker.MakeActionsFor(AMakedAction);

      foreach (TOICell cell in AMakedAction.Cells)
        AddOICell(new TEventOICellArgs(cell, AMakedAction.Rect));

      OIColorer.Grid_OnColumnResize(AMakedAction, new TEventColumnResizeArgs(-1));
      ChangeActions(new TEventOIActionMakeArgs(AMakedAction.Rect));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RemoveRulesFromSelection()
    {
      if (FSelectAction == null)
      {
        return;
      }

      // Перебоираем ячейки выделенного диапазона
      foreach (TOICell cell in FSelectAction.Cells)
      {
        // Matches are gathered first and removed in a second loop, so cell.OIActions is not
        // changed while it is being enumerated.
        List<TOIActionEmpty> list = new List<TOIActionEmpty>();

        // Перебор действий самих ячеек
        foreach (TOIActionEmpty action in cell.OIActions)
        {
          if (action.Parent == FSelectAction)
          {
            list.Add(action);
          }
        }

        foreach (TOIActionEmpty action in list)
        {
          cell.OIActions.Remove(action);
        }

        // A cell with no actions left is dropped from the pool but not disposed.
        if (cell.OIActions.Count == 0)
          if (FHashTable.ContainsValue(cell))
            RemoveCell(cell.Location);

        RemoveOICell(new TEventOICellArgs(cell, FSelectAction.Rect));
      }

      FSelectAction.Actions.Clear();
      ChangeActions(new TEventOIActionMakeArgs(FSelectAction.Rect));

      FSelectAction = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void AddRulesToLast(TConditionalCommand ACommand)
    {
      if (ACommand == null)
      {
        return;
      }

      if (FOberemka == null)
      {
        return;
      }

      if (FOberemka.IsDisposed)
      {
        FOberemka = null;
        return;
      }

      FOberemka.Command = ACommand;
      ACommand.ActionMaker.MakeActionsFor(FOberemka);

      foreach (TOICell cell in FOberemka.Cells)
      {
        // Re-pools cells that RemoveRulesFromLast dropped when they had become empty, so the same
        // region can take a different command.
        if (!FHashTable.Contains(cell.Location))
        {
          AddCell(cell.Location, cell);
        }

        AddOICell(new TEventOICellArgs(cell, FOberemka.Rect));
      }

      OIColorer.Grid_OnColumnResize(FOberemka, new TEventColumnResizeArgs(-1));
      ChangeActions(new TEventOIActionMakeArgs(FOberemka.Rect));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void RemoveRulesFromLast()
    {
      if (FOberemka == null)
      {
        return;
      }

      FOberemka.Actions.Clear();

      // Перебоираем ячейки выделенного диапазона
      foreach (TOICell cell in FOberemka.Cells)
      {
        List<TOIActionEmpty> list = new List<TOIActionEmpty>();

        // Перебор действий самих ячеек
        foreach (TOIActionEmpty action in cell.OIActions)
        {
          if (action.Parent == FOberemka)
          {
            list.Add(action);
          }
        }

        foreach (TOIActionEmpty action in list)
        {
          cell.OIActions.Remove(action);
        }

        if (cell.OIActions.Count == 0)
          if (FHashTable.ContainsValue(cell))
            RemoveCell(cell.Location);

        RemoveOICell(new TEventOICellArgs(cell, FOberemka.Rect));
      }

      ChangeActions(new TEventOIActionMakeArgs(FOberemka.Rect));
    }

    /// <summary>
    /// Применение задача для выделенной области
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void ApplyActionToLast(ToolStripMenuItem AItem, string AText)
    {
      // With no pending region there is nothing to commit.
      if (FOberemka == null)
        return;

      FPerformedActionsList.Add(FOberemka);
      FOberemka.Description = AText;

      TOIColorerInfo colorerInfo = AItem as TOIColorerInfo;
      ChangeActions(new TEventOIActionMakeArgs(FOberemka.Rect));
      ApplySelected(EventArgs.Empty);

      // AItem is null when called from MakeSimilarAction, so that path records no last-used index.
      if (colorerInfo != null)
      {
        OIColorer.ColorerOptions.LastUseIndexes.Add(colorerInfo.ItemIndex);
      }

      OIColorer.FillMaked();
      OIColorer.FillLastUsing();

      // Without this reset, the next LoadSelectionStandard would strip the rules of the committed
      // action and dispose it.
      FOberemka = null;
    }

    /// <summary>
    /// Удаление выполненного действия
    /// </summary>
    /// <param name="AOIMakedAction"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void DeleteMakedAction(TConditionalAction AOIMakedAction)
    {
      if (AOIMakedAction == null)
      {
        return;
      }

      // Перебоираем ячейки выделенного диапазона
      foreach (TOICell cell in AOIMakedAction.Cells)
      {
        if (cell.IsDisposed)
          continue;

        List<TOIActionEmpty> list = new List<TOIActionEmpty>();

        // Перебор действий самих ячеек
        foreach (TOIActionEmpty action in cell.OIActions)
        {
          if (action.Parent == AOIMakedAction)
          {
            list.Add(action);
          }
        }

        foreach (TOIActionEmpty action in list)
        {
          cell.OIActions.Remove(action);
          action.Dispose();
        }

        RemoveOICell(new TEventOICellArgs(cell, AOIMakedAction.Rect));

        // Если ячейка будет пустой - выкидываем её из памяти
        if (cell.OIActions.Count == 0&&FHashTable.Contains(cell.Location))
        {
          RemoveCell(cell.Location);
          cell.Dispose();
        }
      }

      // The rectangle is read before Dispose so the final OnChangeActions can still report it.
      Rectangle rect = AOIMakedAction.Rect;

      FPerformedActionsList.Remove(AOIMakedAction);
      AOIMakedAction.Dispose();

      OIColorer.FillMaked();
      OIColorer.FillLastUsing();

      ChangeActions(new TEventOIActionMakeArgs(rect));
      ApplySelected(EventArgs.Empty);
    }

    /// <summary>
    /// Exposes the live performed list rather than a copy.
    /// </summary>
    public TConditionalPerformedActionsList MakedAction
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FPerformedActionsList;
      }
    }

    #region Events

    public event TEventOICell OnAddOICell;
    public event TEventOICell OnRemoveOICell;
    public event TEventOIActionMake OnChangeActions;
    public event EventHandler OnApplySelected;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void AddOICell(TEventOICellArgs e)
    {
      // The null check makes raising with no subscribers a no-op; the same holds for the other
      // three raisers.
      if (OnAddOICell != null)
        OnAddOICell(this, e);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void RemoveOICell(TEventOICellArgs e)
    {
      if (OnRemoveOICell != null)
        OnRemoveOICell(this, e);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void ChangeActions(TEventOIActionMakeArgs e)
    {
      if (OnChangeActions != null)
        OnChangeActions(this, e);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected void ApplySelected(EventArgs e)
    {
      if (OnApplySelected != null)
        OnApplySelected(this, e);
    }

    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Assign(object o)
    {
      TOICellsPool source = o as TOICellsPool;
      if (source == null)
        throw (new ArgumentException("Only derived TOICellsPool enabled"));

      FHashTable.Clear();
      foreach (DictionaryEntry entry in source.FHashTable)
      {
        FHashTable.Add(entry.Key, entry.Value);
      }

      FPerformedActionsList.Clear();
      foreach (TConditionalAction oiAction in source.FPerformedActionsList)
      {
        TConditionalAction action = new TConditionalAction(oiAction.Rect);
        foreach (TOICell cell in oiAction.Cells)
        {
        }
      }
    }

    /// <summary>
    /// Создать похожее действие
    /// </summary>
    /// <param name="action"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void MakeSimilarAction(TConditionalAction action)
    {
      TConditionalCommand cmd = action.Command;

      cmd = FOIColorer.FindCommandAs(cmd);
      if (cmd == null)
        return;

      // ограничить охват областью данных грида
      Rectangle rect = action.Rect;

      Rectangle area = FOIColorer.Grid.DataRectColRow;

      TCellSet cs = FOIColorer.Grid.CellSet;

      // Width and height are the data column and row counts. For 10 columns with 1 fixed, the
      // width is 9.
      area.Width = cs.ColumnCount - cs.FixedColumns;
      area.Height = cs.RowCount - cs.FixedRows;

      rect.Intersect(area);

      if (TCommon.Invalide(rect.Size))
        return;

      // Rejects a region that starts in a fixed column or row, for example rect.X 0 with
      // FixedColumns 1.
      if (rect.X < OIColorer.Grid.CellSet.FixedColumns)
        return;

      if (rect.Y < OIColorer.Grid.CellSet.FixedRows)
        return;

      LoadSelectionStandard(rect, OIColorer.Grid.CellSet);
      // Called with FOberemka directly, so the new cells rely on LoadSelectionStandard having
      // pooled them.
      AddRulesToSelection(cmd, FOberemka);
      ApplyActionToLast(null, action.Description);
    }
  }

  /// <summary>
  /// Carries the rectangle affected by a change in the actions.
  /// </summary>
  internal class TEventOIActionMakeArgs : EventArgs
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TEventOIActionMakeArgs(Rectangle ARect) { FRect = ARect; }
    public Rectangle Rect { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FRect; } }
    private Rectangle FRect;
  }

  /// <summary>
  /// Adds the cell that was added to or removed from the display.
  /// </summary>
  internal class TEventOICellArgs : TEventOIActionMakeArgs
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TEventOICellArgs(TOICell ACell, Rectangle ARect) : base(ARect) { FCell = ACell; }
    public TOICell OICell { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return FCell; } }
    private TOICell FCell;
  }
}
