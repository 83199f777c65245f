/*
 * Keeps one TOICell per grid position in a Hashtable keyed by Point, so overlapping rule groups
 * share the same cell objects and their actions. Two working groups exist: the mouse selection
 * (_MakedSelection) and the last standard selection (_LastMakedAction). LoadSelection fills the
 * group for the current mode with pooled cells, an AddRules method has the command's ActionMaker
 * create actions and announces each cell, and a RemoveRules method strips that group's actions
 * again. ApplyActionToLast moves the last group into the committed list, and DeleteMakedAction
 * tears a committed group down. Changes are reported through the OnAddOICell, OnRemoveOICell,
 * OnChangeActions and OnApplySelected events so the owner can repaint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
  //Вспомогательный класс для хранения и управления ячейками OwnerDraw
  internal class TOICellsPool
  {
    private TActionMakerStats _Statistics;
    
    private Hashtable _Hashtable;//хранит все ячейки возможные к отображению
    private TConditionalAction _LastMakedAction = null;//последняя сгенеренная стандартным способом группа правил

    private TOIColorer _OIColorer;
    /// <summary>
    /// Group built in mouse-down selection mode; it is null when no selection is loaded.
    /// </summary>
    private TConditionalAction _MakedSelection = null;
    private TConditionalPerformedActionsList _MakedActions; //группы правил, созданные пользователем

    internal TActionMakerStats Statistics
    {
      get { return _Statistics; }
      set { _Statistics = value; }
    }
    internal TOIColorer OIColorer { get { return _OIColorer; } }

    /// <summary>
    /// Private, so a pool can only be built with a colorer, which most methods dereference.
    /// </summary>
    private TOICellsPool()
    {
      _Hashtable = new Hashtable();
      _MakedActions = new TConditionalPerformedActionsList();
    }

    #region TOICellsPool

    public TOICellsPool(TOIColorer AOIColorer)
      : this()
    {
      _OIColorer = AOIColorer;
    }
    #endregion

    /// <summary>
    /// Returns null when the position has no pooled cell.
    /// </summary>
    public TOICell this[Point APoint]
    {
      get
      {
        return (TOICell)_Hashtable[APoint];
      }

    }

    private void AddCell(Point ALocation, TOICell ACell)
    {
      // Hashtable.Add throws on a duplicate key, so callers check for an existing cell first.
      _Hashtable.Add(ALocation, ACell);
    }

    private void RemoveCell(Point ALocation)
    {
      _Hashtable.Remove(ALocation);
    }

    /// <summary>
    /// Clears the mouse selection, deletes each committed group, then empties the pool and the
    /// last-used command indexes. The groups are copied to an array first because DeleteMakedAction
    /// removes them from _MakedActions, and changing a list during foreach throws.
    /// </summary>
    public void ClearAll()
    {
      RemoveRulesFromSelection();

      TConditionalAction[] list = _MakedActions.ToArray();
      foreach (TConditionalAction action in list)
      {
        DeleteMakedAction(action);
      }

      _Hashtable.Clear();
      _MakedActions.Clear();
      OIColorer.ColorerOptions.LastUseIndexes.Clear();
    }

    /// <summary>
    /// Routes by the colorer's selection mode: MouseDown builds the selection group, and every
    /// other mode builds the last standard group.
    /// </summary>
    public void LoadSelection(Rectangle ARect, TCellSet ACellSet)
    {
      if (OIColorer.ColorerOptions.SelectionMode == TOIColorerSelectionMode.MouseDown)
      {
        LoadSelectionMouse(ARect, ACellSet);
      }
      else
      {
        LoadSelectionStandard(ARect, ACellSet);
      }
    }

    #region LoadSelection

    /// <summary>
    /// Drops the previous selection and its actions first. A single cell or an empty rectangle then
    /// leaves no selection, while a one-column or one-row strip still counts. If a command is
    /// already chosen, it is applied at once.
    /// </summary>
    private void LoadSelectionMouse(Rectangle ARect, TCellSet ACellSet)
    {
      RemoveRulesFromSelection();

      if (ARect.Width <= 1 && ARect.Height <= 1)
        return;
      if (_MakedSelection == null)
      {
        _MakedSelection = new TConditionalAction(ARect);
      }
      LoadCellsToMakedAction(_MakedSelection, ARect, ACellSet);
      if (OIColorer.ColorerOptions.SelectedCommand != null)
      {
        AddRulesToSelection(OIColorer.ColorerOptions.SelectedCommand, _MakedSelection);
      }
    }

    /// <summary>
    /// Strips the old last group's actions and disposes the group before replacing it. On the fresh
    /// group, which has no cells yet, RemoveRulesFromLast only raises OnChangeActions for the new
    /// rectangle. A 1x1 rectangle keeps the new group but gives it no cells.
    /// </summary>
    internal void LoadSelectionStandard(Rectangle ARect, TCellSet ACellSet)
    {
      if (_LastMakedAction != null)
      {
        RemoveRulesFromLast();
        _LastMakedAction.Dispose();
      }
      _LastMakedAction = new TConditionalAction(ARect);

      RemoveRulesFromLast();

      if (ARect.Width == 1 && ARect.Height == 1)
        return;

      LoadCellsToMakedAction(_LastMakedAction, ARect, ACellSet);
    }

    /// <summary>
    /// Walks columns X to Right-1 and rows Y to Bottom-1, so a 2x2 rectangle at (2,3) yields (2,3),
    /// (2,4), (3,3) and (3,4). An existing pooled cell is reused so it keeps its actions from other
    /// groups; missing cells are created and pooled.
    /// </summary>
    private void LoadCellsToMakedAction(TConditionalAction makedaction, Rectangle ARect, TCellSet ACellSet)
    {
      // Cells already listed in the group are disposed before it is refilled; the load methods
      // pass newly created groups, whose list is empty.
      foreach (TOICell cell in makedaction.Cells)
      {
        cell.Dispose();
      }
      makedaction.Cells.Clear();

      for (int col = ARect.X; col < ARect.Right; col++)
      {
        for (int row = ARect.Y; row < ARect.Bottom; row++)
        {
          Point APoint = new Point(col, row);
          TOICell cell = this[APoint];
          if (cell == null)
          {
            cell = new TOICell(col, row, ACellSet);
            AddCell(cell.Location, cell);
          }
          makedaction.Add(cell);
        }
      }
    }
    #endregion

    #region AddRules

    /// <summary>
    /// Finds the colorer item whose ItemIndex matches the menu index and applies its command to the
    /// mouse selection group. If nothing matches, or there is no selection, nothing changes.
    /// </summary>
    internal void AddRulesToLast(int AMenuIndex)
    {
      foreach (TOIColorerInfo item in OIColorer.ListOIColorerItems)
      {
        if (item.ItemIndex == AMenuIndex)
        {
          AddRulesToSelection(item.Command, _MakedSelection);
          break;
        }
      }
    }

    /// <summary>
    /// Stores the command on the group, lets its ActionMaker create the actions, raises OnAddOICell
    /// for each cell, has the colorer recompute through Grid_OnColumnResize, and finally raises
    /// OnChangeActions for the group's rectangle. A null command or group is ignored.
    /// </summary>
    internal void AddRulesToSelection(TConditionalCommand ACommand, TConditionalAction AMakedAction)
    {
      if (ACommand == null || AMakedAction == null)
        return;

      AMakedAction.Command = ACommand;
      ACommand.ActionMaker.MakeActionsFor(AMakedAction);
      foreach (TOICell cell in AMakedAction.Cells)
      {
        AddOICell(new TEventOICellArgs(cell, AMakedAction.Rect));
      }
      OIColorer.Grid_OnColumnResize(AMakedAction, new TEventColumnResizeArgs(-1));
      ChangeActions(new TEventOIActionMakeArgs(AMakedAction.Rect));
    }

    /// <summary>
    /// Detaches every action whose Parent is the selection group from its cells without disposing
    /// it, and cells left with no actions leave the pool. The group is then forgotten, so the next
    /// mouse load builds a new one.
    /// </summary>
    internal void RemoveRulesFromSelection()
    {
      if (_MakedSelection == null)
        return;

      foreach (TOICell cell in _MakedSelection.Cells)
      {
        // Matches are gathered first because removing from OIActions inside its own foreach would
        // throw.
        List<TOIActionEmpty> removelist = new List<TOIActionEmpty>();
        foreach (TOIActionEmpty OIAction in cell.OIActions)
        {
          if (object.ReferenceEquals(OIAction.Parent, _MakedSelection))
          {
            removelist.Add(OIAction);
          }
        }
        foreach (TOIActionEmpty OIAction in removelist)
        {
          cell.OIActions.Remove(OIAction);
        }
        if (cell.OIActions.Count == 0 && _Hashtable.ContainsValue(cell))
        {
          RemoveCell(cell.Location);
        }

        RemoveOICell(new TEventOICellArgs(cell, _MakedSelection.Rect));
      }
      _MakedSelection.Actions.Clear();
      ChangeActions(new TEventOIActionMakeArgs(_MakedSelection.Rect));
      _MakedSelection = null;
    }

    /// <summary>
    /// Applies a command to the last standard group; if that group is already disposed it is
    /// dropped instead. Cells are put back into the pool when missing, because RemoveRulesFromLast
    /// may have taken them out while they had no actions.
    /// </summary>
    internal void AddRulesToLast(TConditionalCommand ACommand)
    {
      if (ACommand == null)
        return;
      if (_LastMakedAction == null)
        return;
      if (_LastMakedAction.IsDisposed)
      {
        _LastMakedAction = null;
        return;
      }

      _LastMakedAction.Command = ACommand;
      ACommand.ActionMaker.MakeActionsFor(_LastMakedAction);
      foreach (TOICell cell in _LastMakedAction.Cells)
      {
        if (!_Hashtable.Contains(cell.Location))
        {
          AddCell(cell.Location, cell);
        }
        AddOICell(new TEventOICellArgs(cell, _LastMakedAction.Rect));
      }
      OIColorer.Grid_OnColumnResize(_LastMakedAction, new TEventColumnResizeArgs(-1));
      ChangeActions(new TEventOIActionMakeArgs(_LastMakedAction.Rect));
    }

    /// <summary>
    /// Strips the group's actions like RemoveRulesFromSelection but keeps _LastMakedAction set, so
    /// a command can be applied again to the same cells.
    /// </summary>
    internal void RemoveRulesFromLast()
    {
      if (_LastMakedAction == null)
        return;

      _LastMakedAction.Actions.Clear();

      foreach (TOICell cell in _LastMakedAction.Cells)
      {
        List<TOIActionEmpty> removelist = new List<TOIActionEmpty>();
        foreach (TOIActionEmpty OIAction in cell.OIActions)
        {
          if (object.ReferenceEquals(OIAction.Parent, _LastMakedAction))
          {
            removelist.Add(OIAction);
          }
        }
        foreach (TOIActionEmpty OIAction in removelist)
        {
          cell.OIActions.Remove(OIAction);
        }
        if (cell.OIActions.Count == 0 && _Hashtable.ContainsValue(cell))
        {
          RemoveCell(cell.Location);
        }

        RemoveOICell(new TEventOICellArgs(cell, _LastMakedAction.Rect));
      }
      ChangeActions(new TEventOIActionMakeArgs(_LastMakedAction.Rect));
    }

    //Создание группы условий
    internal void ApplyActionToLast(ToolStripMenuItem AItem, string AText)
    {
      // Commits the last group: it joins the committed list with AText as its description. The
      // menu item's index is recorded only when AItem is a TOIColorerInfo, so a null item is
      // skipped.
      if (_LastMakedAction == null)
        return;

      _MakedActions.Add(_LastMakedAction);
      _LastMakedAction.Description = AText;
      ChangeActions(new TEventOIActionMakeArgs(_LastMakedAction.Rect));
      ApplySelected(EventArgs.Empty);
      TOIColorerInfo inf = AItem as TOIColorerInfo;//текущий использованный набор условий
      if (inf != null)
      {
        OIColorer.ColorerOptions.LastUseIndexes.Add(inf.ItemIndex);
      }
      OIColorer.FillMaked();
      OIColorer.FillLastUsing();
      // Forgetting the committed group stops the next LoadSelectionStandard from stripping and
      // disposing it.
      _LastMakedAction = null; //новый отдельный набор условий
    }

    //Удаление группы условий
    internal void DeleteMakedAction(TConditionalAction AOIMakedAction)
    {
      // Removes and disposes the group's actions on each live cell, and disposes cells left with
      // no actions after taking them out of the pool. It then removes and disposes the group
      // itself, before the colorer lists are refilled and listeners are told.
      if (AOIMakedAction == null)
        return;

      foreach (TOICell cell in AOIMakedAction.Cells)
      {
        if (cell.IsDisposed)
          continue;
        List<TOIActionEmpty> removelist = new List<TOIActionEmpty>();
        foreach (TOIActionEmpty OIAction in cell.OIActions)
        {
          if (object.ReferenceEquals(OIAction.Parent, AOIMakedAction))
          {
            removelist.Add(OIAction);
          }
        }
        foreach (TOIActionEmpty OIAction in removelist)
        {
          cell.OIActions.Remove(OIAction);
          OIAction.Dispose();
        }
        RemoveOICell(new TEventOICellArgs(cell, AOIMakedAction.Rect));

        if (cell.OIActions.Count == 0 && _Hashtable.Contains(cell.Location))
        {
          RemoveCell(cell.Location);
          cell.Dispose();
        }
      }
      Rectangle InvalidRect = AOIMakedAction.Rect;
      _MakedActions.Remove(AOIMakedAction);
      AOIMakedAction.Dispose();
      OIColorer.FillMaked();
      OIColorer.FillLastUsing();
      ChangeActions(new TEventOIActionMakeArgs(InvalidRect));
      ApplySelected(EventArgs.Empty);
    }

    public TConditionalPerformedActionsList MakedAction
    {
      get { return _MakedActions; }
    }

    #endregion

    #region Events

    public event TEventOICell OnAddOICell;
    protected void AddOICell(TEventOICellArgs e)
    {
      if (OnAddOICell != null)
      {
        OnAddOICell(this, e);
      }
    }

    public event TEventOICell OnRemoveOICell;
    protected void RemoveOICell(TEventOICellArgs e)
    {
      if (OnRemoveOICell != null)
      {
        OnRemoveOICell(this, e);
      }
    }

    public event TEventOIActionMake OnChangeActions;
    protected void ChangeActions(TEventOIActionMakeArgs e)
    {
      if (OnChangeActions != null)
      {
        OnChangeActions(this, e);
      }
    }

    public event EventHandler OnApplySelected;
    protected void ApplySelected(EventArgs e)
    {
      if (OnApplySelected != null)
      {
        OnApplySelected(this, e);
      }
    }
    #endregion

    /// <summary>
    /// Copies the other pool's position-to-cell entries, sharing the same TOICell objects, and
    /// empties the committed groups; the selection group and the last group are left as they are.
    /// Any argument that is not a TOICellsPool, null included, throws ArgumentException.
    /// </summary>
    internal void Assign(object o)
    {
      TOICellsPool aValue = o as TOICellsPool;
      if (aValue == null)
      {
        throw new ArgumentException("Only derived TOICellsPool enabled");
      }

      _Hashtable.Clear();
      foreach (DictionaryEntry entry in aValue._Hashtable)
      {
        _Hashtable.Add(entry.Key, entry.Value);
      }

      _MakedActions.Clear();
    }

    //Создание подобной группы условий для другой группы ячеек
    internal void MakeSimilarAction(TConditionalAction action)
    {
      // Re-creates a committed group on another area: the command is swapped for the colorer's
      // matching one, and the method returns if there is none.
      TConditionalCommand FCommand = action.Command;
      FCommand = _OIColorer.FindCommandAs(FCommand);
      if (FCommand == null) return;

      Rectangle r = action.Rect;
      Rectangle rr = _OIColorer.Grid.DataRectColRow;
      TCellSet cs = _OIColorer.Grid.CellSet;
      // The data area is clipped to the column and row counts minus the fixed ones;
      // for example 10 columns with 1 fixed gives a width of 9.
      rr.Width = cs.ColumnCount - cs.FixedColumns;
      rr.Height = cs.RowCount - cs.FixedRows;
      // With no overlap, Intersect leaves r empty.
      r.Intersect(rr);
      if (TCommon.Invalide(r.Size))
        return;

      // Areas starting inside the fixed columns or rows are skipped.
      if (r.X < OIColorer.Grid.CellSet.FixedColumns)
        return;

      if (r.Y < OIColorer.Grid.CellSet.FixedRows)
        return;

      // Builds a new last group, applies the command and commits it under the source group's
      // description. No menu item is passed, so no last-used index is added.
      LoadSelectionStandard(r, OIColorer.Grid.CellSet);
      AddRulesToSelection(FCommand, _LastMakedAction);
      ApplyActionToLast(null, action.Description);
    }
  }

  /// <summary>
  /// Event data naming the affected pooled cell along with the rectangle of the group it belongs
  /// to.
  /// </summary>
  internal class TEventOICellArgs : TEventOIActionMakeArgs
  {
    private TOICell _OICell;
    public TEventOICellArgs(TOICell ACell, Rectangle ARect)
      : base(ARect)
    {
      _OICell = ACell;
    }

    public TOICell OICell { get { return _OICell; } }
  }
}
