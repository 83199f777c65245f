/*
 * Shows one stacked row per Y-axis measure group, each row being a nested TAPSIMPLEListSeries
 * holding that group's measures. AddItemsFrom rebuilds every row on pivot actions outside updates
 * and at the end of each update. It sizes each row from its preferred height and its widest item.
 * After every relayout, and whenever a group's layer or plot settings change, ls_OnPlotViewChanged
 * draws a small preview chart for each row with one shared TWrapperChart. That preview becomes the
 * row's image, and the row's fill is copied from the group's plot settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
  using SydeMex.CommonChart;
  using SydeMex.Common;

  internal class TAPSIMPLEListListSeries : TAPSIMPLEListControls<TAPSIMPLEListSeries>
  {
    /// <summary>
    /// Created on first use and reused for every row; its size, plot settings and axis settings are
    /// overwritten per row before each image is taken.
    /// </summary>
    private TWrapperChart _Simulate;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TAPSIMPLEListListSeries()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(TOLAPControlGeneral AGrid)
    {
      Clear();

      base.Init(AGrid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
    {
      switch (e.EventType)
      {
        case TGridEventType.geActiveChanged:
          NeedToReLayout = true;
          break;
        // Pivot actions during an update skip the rebuild; geEndUpdate rebuilds unconditionally
        // afterwards.
        case TGridEventType.gePivotAction:
          if (!Grid.IsUpdating)
          {
            AddItemsFrom(Grid.FLayout.fYAxisMeasures);
          }
          NeedToReLayout = true;
          break;
        case TGridEventType.geEndUpdate:
          AddItemsFrom(Grid.FLayout.fYAxisMeasures);
          NeedToReLayout = true;
          break;
      }

      base.Grid_OnGridEvent(Sender, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AddItemsFrom(List<TMeasureGroup> list)
    {
      // Events of the old rows are cleared before Clear drops them from the list.
      foreach (IAPContainer item in Items)
      {
        item.ClearEvents();
      }

      Clear();

      BeginLayout();

      TOLAPChartbase chart = Grid as TOLAPChartbase;
      TChartsInternalGrid gg = chart.ChartsInternalGrid;
      TChartSettingsPool tt = gg.SettingsPool;
      foreach (TMeasureGroup a in list)
      {
        // Starts at zero size with no docking; the final height and recommended size are set
        // below, once its items are known.
        TAPSIMPLEListSeries ls = new TAPSIMPLEListSeries(TPivotPanelType.pptListSeries, TPivotPanelType.pptSeries);
        ls.Height = 0;
        ls.Width = 0;
        ls.Dock = DockStyle.None;
        ls.Parent = this;
        ls.Init(Grid);

        // 50 is the minimum row height.
        int h = 50;

        ls.MaxSize = new Size(0, 32767);
        ls.RecomendedSize = ls.MinSize;

        Grid.PivotManager.AssignedDragDropMethods(ls);

        ls.AddItemsFrom(a, a);

        Add(ls);

        Size logSize = ls.GetPreferredSize();

        int _offset = TSimulateChart._offset;

        if ((ls != null))
        {
          // Example: preferred height 30, vertical constraints 6 and offset 10 give 46, so the row
          // keeps 50. A preferred height of 60 with the same values gives 76.
          h = Math.Max(h, logSize.Height + ls.DrawData.Constrains.Vertical + _offset);
        }
        else
        {
          h = Math.Max(h, logSize.Height + _offset);
        }

        int maxWidth = 0;

        foreach (IAPContainer item in ls.APControls)
        {
          // The row's recommended width is the widest item's recommended width plus 2.
          maxWidth = Math.Max(maxWidth, item.RecomendedSize.Width + 2);
        }

        ls.RecomendedSize = new Size(maxWidth, h);

        ls.MinSize = new Size(0, h);
        ls.Height = h;

        TChartSettingLayer s = tt.GetPlotLayerSettingsFor(a);
        TOLAPChartSettingAppearance t = tt.GetPlotSettingsFor(a);

        // Both the layer's view change and the plot appearance change redraw all previews;
        // removing first keeps a single subscription per settings object across rebuilds.
        s.OnPlotViewChanged -= new EventHandler(ls_OnPlotViewChanged);
        s.OnPlotViewChanged += new EventHandler(ls_OnPlotViewChanged);

        t.OnChanged -= new EventHandler(ls_OnPlotViewChanged);
        t.OnChanged += new EventHandler(ls_OnPlotViewChanged);
      }
      EndLayout();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ReLayoutToBottom()
    {
      Padding padding = GetPadding();

      // Rows start at padding.Top + 1 and are two pixels narrower than the inner width. Each next
      // row starts one pixel above the previous row's bottom, so adjacent borders overlap.
      // Example: top padding 2 and heights 50 and 60 put the rows at 3 and 52; H ends at 110, and
      // MinSize height becomes 108.
      int H = padding.Top;
      int W = this.Width - padding.Horizontal - 2;

      foreach (IAPContainer item in APControls)
      {
        item.BeginLayout();

        item.Left = padding.Left + 1;
        item.Top = H + 1;
        item.Width = W;
        item.Height = item.RecomendedSize.Height;

        item.EndLayout();

        H += item.Height - 1;
      }

      H -= padding.Top;
      this.MinSize = new Size(0, H);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ReLayoutToRight()
    {
      // Recommended widths are applied before and after the base layout, so each row ends at its
      // recommended width whatever the base pass leaves.
      foreach (IAPContainer item in APControls)
      {
        item.Width = item.RecomendedSize.Width;
      }

      base.ReLayoutToRight();

      foreach (IAPContainer item in APControls)
      {
        item.Width = item.RecomendedSize.Width;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ReLayout()
    {
      base.ReLayout();
      // Row sizes can change on relayout, so every preview image is regenerated afterwards.
      ls_OnPlotViewChanged(this, EventArgs.Empty);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ls_OnPlotViewChanged(object sender, EventArgs e)
    {
      TOLAPChartbase chart = Grid as TOLAPChartbase;

      TChartSettingsPool tt = chart.ChartsInternalGrid.SettingsPool;

      if (_Simulate == null)
      {
        // First use sets up default X axis, plot settings and random sample data, with a
        // transparency factor of 0.15.
        _Simulate = new TWrapperChart();

        _Simulate.InitAxisXDefault();
        _Simulate.InitPlotSettings(true);
        _Simulate.InitRandomCouples(true, false);
        _Simulate.KoefTransparent = 0.15f;
      }

      foreach (IAPContainer item in APControls)
      {
        TAPSIMPLEListSeries s = item as TAPSIMPLEListSeries;

        Size rr = new Size(item.Width, item.Height);

        // The usable area is the row size minus its draw-data decreases; rows with no positive
        // width or height get no image.
        rr.Width -= item.DrawData.Decreases.Horizontal;
        rr.Height -= item.DrawData.Decreases.Vertical;

        if ((rr.Width > 0) && (rr.Height > 0))
        {
          // The preview size is grown by the simulated chart's current Y-axis width and X-axis
          // height.
          rr.Width += _Simulate.AxisY.GetWidthNow;
          rr.Height += _Simulate.AxisX.GetHeightNow;

          _Simulate.InitPlotSettings(rr, true);

          TChartSettingLayer res = tt.GetPlotLayerSettingsFor(s.Data);
          TOLAPChartSettingAppearance opt = tt.GetPlotSettingsFor(s.Data);

          _Simulate.PlotSettings.Assign(opt);

          _Simulate.PlotView = res.ChartView;

          // The simulated X-axis font is saved before the grid's axis settings are copied in, then
          // restored on both axes. Previews therefore keep that font instead of the grid's axis
          // font.
          Font fnt = _Simulate.AxisX.LabelFormat.Font;
          _Simulate.AxisX.Settings.Assign(chart.ChartsInternalGrid.Appearance.AxisX);
          _Simulate.AxisY.Settings.Assign(chart.ChartsInternalGrid.Appearance.AxisY);

          _Simulate.AxisX.LabelFormat.Font = fnt;
          _Simulate.AxisY.LabelFormat.Font = fnt;

          item.Image = _Simulate.GetAdaptorImageOnly();

          ((TSettings)item.DrawData.CCS).Image = null;
          // Set to gtUsual first so the assignment of opt.FillType registers as a change unless
          // the value is gtUsual too.
          item.DrawData.FillType = TFillType.gtUsual;
          item.DrawData.FillType = opt.FillType;
          // Background and gradient come from the group's plot settings, after the settings image
          // is cleared above.
          item.DrawData.Background = opt.Background;
          item.DrawData.Gradient.Assign(opt.Gradient);
        }
        else
        {
          item.Image = null;
        }
      }

      Invalidate();
    }

    public override ISettings Settings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // All rows of this panel share the measure-group-list appearance.
        return Grid.OLAPPivotAppearanceGeneral.Properties[TPivotElement.PivotMeasureGroupList];
      }
    }
  }
}
