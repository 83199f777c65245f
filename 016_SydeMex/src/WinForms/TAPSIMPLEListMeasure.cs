/*
 * A panel list for measures that fills itself from the grid's data members and layout, creates a
 * measure-specific item per member, and adds measure commands to its context menu. Grid events
 * drive it: the list is cleared, refilled inside a BeginLayout/EndLayout pair, its enabled state
 * is recomputed from Manager, and a relayout and repaint are requested. The base handler still
 * runs after this class's own handling for every event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms {
  internal class TAPSIMPLEListMeasure : TAPSIMPLEList<TMember, TAxesLayout> {
    /// <summary>
    /// Provides of acces to Settings
    /// </summary>
    public override ISettings Settings {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Grid.OLAPPivotAppearanceGeneral.PivotList; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TAPSIMPLEListMeasure()
      : base(TPivotPanelType.pptMeasure, TPivotPanelType.pptMeasure) {
      AutoDirectionFill = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(TOLAPControlGeneral AGrid) {
      // Clearing before base.Init means no items from an earlier grid remain once this grid is
      // attached.
      Clear();
      base.Init(AGrid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e) {
      // Pivot actions and active-state changes always refill the list; node rebuilds, and the end
      // of an update (whose rebuild tells the control by geEndUpdate alone), refill it only while
      // the grid is active and not in an update.
      if ((e.EventType == TGridEventType.gePivotAction) ||
            (e.EventType == TGridEventType.geActiveChanged) ||
            ((e.EventType == TGridEventType.geRebuildNodes || e.EventType == TGridEventType.geEndUpdate) &&
            (Grid.Active) && (!Grid.IsUpdating))) {

        Clear();
        // Items are added only for the measure list type; otherwise the list stays empty after
        // Clear but still gets its enabled state and repaint below.
        if (ListType == TPivotPanelType.pptMeasure) {
          AddItemsFrom(Grid.MemberForData, Grid.FLayout);
          NeedToReLayout = true;
        }

        // Enabled state is recomputed even when nothing was added.
        DefineEnabledable(Manager);
        NeedToReLayout = true;
        this.Invalidate();
      }

      switch (e.EventType) {
        case (TGridEventType.geEndUpdate):
          this.Invalidate();
          // When an update ends on an inactive grid, the refill above is skipped, so the control
          // is repainted at once with Refresh instead of waiting on Invalidate.
          if (!Grid.Active) {
            this.Refresh();
            NeedToReLayout = true;
          }
          break;
      }
      base.Grid_OnGridEvent(Sender, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void AddItemsFrom(IEnumerable<TMember> list, TAxesLayout AData) {
      // EndLayout runs only after the base call has added the whole batch of items.
      BeginLayout();
      base.AddItemsFrom(list, AData);
      EndLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnLayout(LayoutEventArgs e) {
      base.OnLayout(e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override IAPContainer CreateItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADDC, TMember AElement) {
      // Every element becomes a TAPSIMPLEListMeasItem bound to this list and the given draw data.
      return new TAPSIMPLEListMeasItem(this, ADDC, AElement);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override ContextMenuStrip FillContextMenu(IAPContainer AItem) {
      ContextMenuStrip MenuStrip = base.FillContextMenu(AItem);

      // When AItem is not a drag item, dragItem is null and that null is passed to the pivot
      // manager.
      IAPDragItem dragItem = AItem as IAPDragItem;
      Grid.PivotManager.FillContextMenuForMeasure(MenuStrip, dragItem);

      return MenuStrip;
    }
  }
}
