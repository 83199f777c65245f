/*
 * Lists the measures of one measure group as series items; each row of TAPSIMPLEListListSeries is
 * one such list. Item images come from the chart settings pool. They are redrawn for all items
 * after a fill, and whenever the pool's icon changes or a prepared measure's series settings
 * change. Hovering over a measure sets the chart command set's measure group to that measure.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
  using SydeMex.CommonChart;
  using SydeMex.Common;

  internal class TAPSIMPLEListSeries : TAPSIMPLEList<TMeasure, TMeasureGroup>
  {
    public TOLAPChartbase GridChart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return (TOLAPChartbase)Grid;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TAPSIMPLEListSeries(TPivotPanelType AList, TPivotPanelType AItem) : base(AList, AItem)
    {
      // The list can be dragged as a whole, and its fill direction is not chosen automatically.
      AutoDirectionFill = false;
      ListDragable = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      // The command set is updated only while the current item is a drag item holding a measure.
      IAPDragItem item = Current as IAPDragItem;
      if (item != null)
      {
        TMeasure m = item.Data as TMeasure;
        if (m != null)
          GridChart.ChartsInternalGrid.Manager.CommandSet.MeasureGroup = m;
      }
    }

    public override ISettings Settings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasureGroup];
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void DoPrepareItem(IAPContainer AItem)
    {
      base.DoPrepareItem(AItem);
      IAPDragItem item = AItem as IAPDragItem;
      TMeasure m = item.Data as TMeasure;
      TChartsInternalGrid gg = Grid.InternalGrid as TChartsInternalGrid;

      // Every prepared item re-registers this handler, and removing first leaves one pool
      // subscription per list.
      gg.SettingsPool.OnIconChanged -= new EventHandler(Settings_OnChanged);
      gg.SettingsPool.OnIconChanged +=  new EventHandler(Settings_OnChanged);

      TChartSettingSeries s = gg.SettingsPool.GetPlotSeriesSettingsFor(m);
      if (s != null)
      {
        s.OnChanged -= new EventHandler(Settings_OnChanged);
        s.OnChanged += new EventHandler(Settings_OnChanged);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TChartSettingSeries GetSeriesSettings(IAPContainer AItem)
    {
      IAPDragItem item = AItem as IAPDragItem;
      if (item != null)
      {
        TOLAPChartbase gridChart = (TOLAPChartbase)Grid;
        // Returns null for items that are not drag items.
        return gridChart.ChartsInternalGrid.SettingsPool.GetPlotSeriesSettingsFor((TMeasure)item.Data);
      }
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void BeforAddItem(TMeasureGroup AList)
    {
      base.BeforAddItem(AList);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
    {
      ContextMenuStrip res = base.FillContextMenu(AItem);

      // Without a current item, the base menu is returned without measure entries.
      if (Current == null)
      {
        return res;
      }

      Grid.PivotManager.FillContextMenuForMeasure(res, (IAPDragItem)AItem);

      return res;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override IAPContainer CreateItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADDC, TMeasure AElement)
    {
      TAPSIMPLESeriesItem res = new TAPSIMPLESeriesItem(AList, ADDC, AElement);

      return res;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Settings_OnChanged(object sender, System.EventArgs e)
    {

      // Any single change redraws the images of all items in the list.
      foreach (IAPContainer item in Items)
      {
        TCommonGC.SetImageToMeasureDragItem(GridChart.ChartsInternalGrid, item);
      }

      Refresh();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void AfterAddItem(TMeasureGroup AList)
    {
      base.AfterAddItem(AList);
      // Sets every item's image once, after the group's measures are added.
      Settings_OnChanged(this, EventArgs.Empty);
    }
  }
}
