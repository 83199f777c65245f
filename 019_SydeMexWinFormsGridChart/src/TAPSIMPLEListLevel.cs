/*
 * Builds a panel's drag items from the grid layout's column levels or row levels, and rebuilds
 * them when the grid reports layout, drag-direction or cellset changes. In normal cellset mode, a
 * "Measures" placeholder item goes before or after the level items, depending on where the measure
 * position puts measures relative to rows and columns. In multiple-pie-series mode, the columns
 * list instead gets one trailing series item for the X-axis measure, stored in _ColorAxisItem.
 * That item's image is redrawn when the settings pool's icon or that measure's series settings
 * change.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
  using SydeMex.CommonChart;
  using SydeMex.Common;

  internal class TAPSIMPLEListLevel : TAPSIMPLEList<TLevel, TAxesLayout>
  {
    /// <summary>
    /// Set only in multiple-pie-series mode and reset to null at the start of each AddItemsFrom, so
    /// Settings_OnChanged does nothing when the current list has no color-axis item.
    /// </summary>
    IAPContainer _ColorAxisItem = null;

    public override ISettings Settings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The columns, rows and measures panels each take their own items-area appearance; any
        // other panel type falls back to the base settings.
        switch (PanelType)
        {
          case TPivotPanelType.ptColumns:
            return Grid.OLAPPivotAppearanceGeneral.Properties[TPivotElement.etColumnItemsArea];
          case TPivotPanelType.ptRows:
            return Grid.OLAPPivotAppearanceGeneral.Properties[TPivotElement.etRowItemsArea];
          case TPivotPanelType.ptMeasures:
            return Grid.OLAPPivotAppearanceGeneral.Properties[TPivotElement.etMeasureItemsArea];
        }

        return base.Settings;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TAPSIMPLEListLevel() : base()
    {}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TAPSIMPLEListLevel(TPivotPanelType AList) : base(AList, AList)
    {}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(TOLAPControlGeneral AGrid)
    {
      // Clearing before base initialisation drops items built against a previous grid.
      Clear();

      base.Init(AGrid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
    {
      switch (e.EventType)
      {
        // Items are reloaded only when the grid is not in an update; during an update the list
        // stays empty and is only flagged for relayout. A later event such as a cellset change
        // then reloads it.
        case TGridEventType.geLayoutChanged:
        case TGridEventType.geDragDropDirectionChanged:
          Clear();

          if (!Grid.IsUpdating)
          {
            ReLoadItems();
            Invalidate();
            DefineEnabledable(Manager);
          }

          NeedToReLayout = true;
          break;
        // Cellset changes reload and repaint at once, whether or not the grid is updating.
        case TGridEventType.geCellsetChanged:
        case TGridEventType.geLayoutUnChanged:
          Clear();
          ReLoadItems();
          Invalidate();
          NeedToReLayout = true;
          Refresh();
          break;
      }

      base.Grid_OnGridEvent(Sender, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReLoadItems()
    {
      // Switches on ListType, not PanelType; measures and other list types return without adding
      // anything, so their list stays empty after Clear.
      switch (ListType)
      {
        case TPivotPanelType.ptColumns:
          AddItemsFrom(Grid.FLayout.fColumnLevels, Grid.FLayout);
          break;
        case TPivotPanelType.ptRows:
          AddItemsFrom(Grid.FLayout.fRowLevels, Grid.FLayout);
          break;
        default:
          return;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override IAPContainer CreateItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADDC, TLevel AElement)
    {
      // Every level becomes a hierarchy item whose owner is this list.
      TAPSIMPLEListHierItem res = new TAPSIMPLEListHierItem((TAPSIMPLEList)this, ADDC, AElement);

      return res;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TSettings GetHierSettings()
    {
      return Grid.OLAPPivotAppearanceGeneral.PivotHierarchyItem;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void AddItemsFrom(IEnumerable<TLevel> list, TAxesLayout AData)
    {
      // Pairs with EndLayout at the end, so every addition below, including the measure item,
      // falls inside one layout bracket.
      BeginLayout();

      _ColorAxisItem = null;

      switch (Grid.CellsetMode)
      {
        case TCellsetMode.csmNormal:
          TrsMeasurePos apos = TCommonWF.GetMeasurePos(Grid);

          // The measure item goes first in the rows list when measures sit west of rows, and first
          // in the columns list when they sit east of rows. The north-of-rows and south-of-rows
          // cases add it after the levels below; any other position adds no measure item.
          if (( (apos == TrsMeasurePos.rmpWestOfRows) && (ListType == TPivotPanelType.ptRows) ||
                (apos == TrsMeasurePos.rmpEastOfRows) && (ListType == TPivotPanelType.ptColumns) ))
          {
            AddMeasureItem();
          }

          base.AddItemsFrom(list, AData);

          if (((apos == TrsMeasurePos.rmpNorthOfRows) && (ListType == TPivotPanelType.ptRows) ||
              (apos == TrsMeasurePos.rmpSouthOfRows) && (ListType == TPivotPanelType.ptColumns)))
          {
            AddMeasureItem();
          }

          break;
        case TCellsetMode.csmMultiplePieSeries:
          base.AddItemsFrom(list, AData);

          // Only the columns list gets the color-axis item, and only when the layout has an X-axis
          // measure.
          if ((ListType == TPivotPanelType.ptColumns) && (Grid.FLayout.fXAxisMeasure != null))
          {
            TDrawDataChangeAbleAdvanced ddc = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.etColorAxisLabel]);

            IAPContainer item = new TAPSIMPLESeriesItem(this, ddc, Grid.FLayout.fXAxisMeasure);
            item.Init(Grid);

            Add(item);
            _ColorAxisItem = item;

            // The item was just built from fXAxisMeasure, so its Data is that measure; the image
            // is then set from the chart settings pool.
            IAPDragItem axisitem = _ColorAxisItem as IAPDragItem;
            TMeasure m = axisitem.Data as TMeasure;
            TChartsInternalGrid gg = Grid.InternalGrid as TChartsInternalGrid;

            TCommonGC.SetImageToMeasureDragItem(gg, _ColorAxisItem);

            // Removing before adding leaves a single subscription even though AddItemsFrom runs on
            // every reload; delegates built from the same target and method compare equal, so the
            // removal matches. The same pattern is used for the series settings handler.
            gg.SettingsPool.OnIconChanged -= new EventHandler(LS_OnPlotViewChanged);
            gg.SettingsPool.OnIconChanged += new EventHandler(LS_OnPlotViewChanged);

            TChartSettingSeries s = gg.SettingsPool.GetPlotSeriesSettingsFor(m);
            if (s != null)
            {
              s.OnChanged -= new EventHandler(Settings_OnChanged);
              s.OnChanged += new EventHandler(Settings_OnChanged);
            }
          }
          break;
      }
      EndLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LS_OnPlotViewChanged(object sender, EventArgs e)
    {
      Settings_OnChanged(sender, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void AfterAddItem(TAxesLayout AList)
    {
      base.AfterAddItem(AList);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Settings_OnChanged(object sender, System.EventArgs e)
    {
      // After a reload without a color-axis item, change notifications from earlier subscriptions
      // are ignored here.
      if (_ColorAxisItem == null)
        return;

      TChartsInternalGrid gg = Grid.InternalGrid as TChartsInternalGrid;

      TCommonGC.SetImageToMeasureDragItem(gg, _ColorAxisItem);
      _ColorAxisItem.Refresh();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddMeasureItem()
    {
      // The placeholder's text is the "rsMeasures" resource string; TDescription returns it as
      // name, description and unique name alike.
      TDrawDataChangeAbleAdvanced ddc = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.etMeasuresLabel]);

      TDescription descr = new TDescription(RadarUtils.GetResStr("rsMeasures"));

      IAPContainer item = new TAPSIMPLEListMeasurePosItem((TAPSIMPLEList)this, ddc, descr);
      item.Init(Grid);

      Add(item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
    {
      ContextMenuStrip res = base.FillContextMenu(AItem);

      // Hierarchy entries are appended to the base menu for every item, including the measure
      // placeholder.
      Grid.PivotManager.FillContextMenuForHierarchy(res, (IAPDragItem)AItem);

      return res;
    }
  }

}
