/*
 * Chart-side pivot manager: it connects chart panels to drag-and-drop handlers, builds a command
 * set of zoom, chart-view, marker, palette, line, bar, pie and bubble commands, and fills context
 * and toolbar menus for series, axes, points, measures and changer panels. Most setting changes
 * follow one path: read a settings object from the SliceChart's settings pool, change it, copy the
 * value into each TChartAdaptor returned for the chart area, then invalidate those adaptors.
 * Larger changes are wrapped in Drawer.BeginUpdate/EndUpdate and
 * Pool.BeginIconChanged/EndIconChanged. Shared state is fDrawer, fCommandSet and fSelectedMeasure.
 * FillCommands must populate CommandSet.Properties before FillItem or FillGroupMenuN index into
 * it; FillGroupMenu fills it itself when empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SydeMex.Common;
using System.Drawing;
using SydeMex.CommonChart;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.GridChart
{
   /// <summary>
   /// Pivot manager for the chart grid, typed on the chart grid and its chart drag-dropper, and
   /// holding the SliceChart that draws the plots and owns the colour, settings and trend pools
   /// used below.
   /// </summary>
   internal class TOLAPPivotManagerChart : TPivotManager<TOLAPChartbase,TOLAPDragDroperChart>
   {
      /// <summary>
      /// Drawing surface passed to the constructor; the Drawer property, the settings Pool and
      /// every adaptor lookup read it, and Dispose sets it to null after unhooking its events.
      /// </summary>
      private SliceChart fDrawer;//Chart
      /// <summary>
      /// Created with the manager, repopulated by each FillCommands call, read by menus through
      /// CommandSet, and disposed in Dispose.
      /// </summary>
      private TChartCommandSet fCommandSet = new TChartCommandSet();

      public override void Dispose()
      {
         Drawer.ColorsPool.OnColorChanged -= new HandlerDataChanged<TMember>(DoWhenMemberPivotChange );
         Drawer.OnMeasureGroupUnderMouseChange -= new EventHandler(OnMeasureGroupUnderMouseChanged);
         fDrawer = null;
         fCommandSet.Dispose();
         fCommandSet = null;

         base.Dispose();
      }
      /// <summary>
      /// Subscribes to the colour pool's change event and to the drawer's measure-group-under-mouse
      /// event; Dispose removes both. Without that, the SliceChart's events would keep this manager
      /// reachable after disposal.
      /// </summary>
      public TOLAPPivotManagerChart(TOLAPChartbase AGrid, TOLAPDragDroperChart aDragDroper, SliceChart aSliceChart)
         : base(AGrid, aDragDroper)
      {
         fDrawer = aSliceChart;
         fDrawer.ColorsPool.OnColorChanged += new HandlerDataChanged<TMember>(DoWhenMemberPivotChange);
         fDrawer.OnMeasureGroupUnderMouseChange += new EventHandler(OnMeasureGroupUnderMouseChanged);
      }

      /// <summary>
      /// When the mouse enters a new measure group's chart, the adaptive menu is detached from its
      /// parent if an adaptor is under the mouse. In every case the menu's image transparency
      /// factor is set to 0.25 and its delay timer is started again.
      /// </summary>
      void OnMeasureGroupUnderMouseChanged(object sender, EventArgs e)
      {
         if (Drawer.AdaptorUnderMouse != null)
            Drawer.AdaptiveMenu.Parent = null;
         
         Drawer.AdaptiveMenu.KoefImageTransparent = 0.25f;
         Drawer.AdaptiveMenu.TmrDelay.Start();
      }

      /// <summary>
      /// A member's colour can be used by series in any chart, so every adaptor on every X axis
      /// drops its cached image before the drawer repaints once.
      /// </summary>
      private void DoWhenMemberPivotChange(object sender, TEventDataChanged<TMember> arg)
      {
         foreach (TPlotAxis xAxis in Drawer.ListX)
         {
            foreach (TChartAdaptor adaptor in xAxis.Charts)
            {
               adaptor.InvalidateImage();
            }
         }
        
         Drawer.Refresh();
      }

      /// <summary>
      /// The static type of AItem is Control, so compile-time overload resolution would always pick
      /// this method; the runtime type test and cast send a new-graph group to its own overload
      /// with measure handlers, and everything else goes to the base handling.
      /// </summary>
      internal override void AssignedDragDropMethods(Control AItem)
      {
         // The Values panel's New chart box takes measures by its own handlers (the panel hands
         // it on as a control).
         if (AItem is TAPPivotNewGraphGroup)
            AssignedDragDropMethods((TAPPivotNewGraphGroup)AItem);
         else
            base.AssignedDragDropMethods(AItem);
      }
      /// <summary>
      /// Base handlers are assigned first. A changer box then also becomes a drag candidate and
      /// gets the changer-specific drag-over and drop handlers on top of them.
      /// </summary>
      internal override void AssignedDragDropMethods(TAPSIMPLEList AItem)
      {
         base.AssignedDragDropMethods(AItem);
         if (AItem is TAddonPlaceBoxChanger)
         {
            AddToDragCandidateList(AItem);
            DoAssingHandlers(AItem, new TEventSimplePivoting(DragDroper.DragOverChanger),
               new TEventSimplePivoting(DragDroper.DragDropChanger));
         }
      }

      /// <summary>
      /// This overload and the two that follow treat a series list, a list of series lists and a
      /// new-graph group the same way: each becomes a drag candidate whose drag-over and drop go to
      /// the drag-dropper's measure handlers, so only measures are accepted.
      /// </summary>
      internal void AssignedDragDropMethods(TAPSIMPLEListSeries AItem)
      {
         AddToDragCandidateList(AItem);
         DoAssingHandlers(AItem, new TEventSimplePivoting(DragDroper.DragOverMeasure), new TEventSimplePivoting(DragDroper.DragDropMeasure));
      }


      internal void AssignedDragDropMethods(TAPSIMPLEListListSeries AItem)
      {
         AddToDragCandidateList(AItem);
         DoAssingHandlers(AItem, new TEventSimplePivoting(DragDroper.DragOverMeasure), new TEventSimplePivoting(DragDroper.DragDropMeasure));
      }

      internal void AssignedDragDropMethods(TAPPivotNewGraphGroup AItem)
      {
         AddToDragCandidateList(AItem);
         DoAssingHandlers(AItem, new TEventSimplePivoting(DragDroper.DragOverMeasure), new TEventSimplePivoting(DragDroper.DragDropMeasure));
      }

      private SliceChart Drawer
      {
         get
         {
            return fDrawer;
         }
      }

      /// <summary>
      /// Settings pool of the drawer; it resolves layer, plot and series settings per chart area or
      /// measure, and every command below writes its changes here.
      /// </summary>
      public TChartSettingsPool Pool
      {
         get { return Drawer.SettingsPool; }
      }
      /// <summary>
      /// Only writes the stored view of the area's layer settings; it does not invalidate or
      /// repaint. ChangePlotViewFor_Inner and the transformers' OnMeasureGroup delegates rely on
      /// their callers to redraw.
      /// </summary>
      public void ChangePlotViewFor(IChartable Area, TChartView aChartView)
      {
         Pool.GetPlotLayerSettingsFor(Area).ChartView = aChartView;
      }
      /// <summary>
      /// Sets a plot view inside one BeginUpdate/EndUpdate pair. A null Area means every chart:
      /// each Y-axis measure group and the X-axis measure get the view first, then the layer
      /// settings for null itself are compared and updated. Only a real change stores the preferred
      /// view, invalidates the area's adaptors and raises EndChangeState. EndUpdate always runs,
      /// with arguments listing the area's adaptors, so the BeginUpdate at 116 is always balanced.
      /// </summary>
      public void ChangePlotViewFor_Inner(IChartable Area, TChartView APlotView)
      {

         Drawer.BeginUpdate();
         if (Area == null)
         {
            foreach (TMeasureGroup MG in Grid.AxesLayout.fYAxisMeasures)
            {
               ChangePlotViewFor(MG, APlotView);
            }
            if (Grid.AxesLayout.fXAxisMeasure != null)
               ChangePlotViewFor(Grid.AxesLayout.fXAxisMeasure, APlotView);
         }
         TChartSettingLayer ChartSettings = Pool.GetPlotLayerSettingsFor(Area);

         // Computed once, before the assignment at 134, so later checks see the old state.
         // Example: stored pvBar and requested pvLine give true, so the view is saved, charts are
         // invalidated and the state change is raised; requesting pvLine again gives false and
         // only EndUpdate runs.
         bool viewChanged = ChartSettings.ChartView != APlotView;
         if (viewChanged)
         {
            Pool.BeginIconChanged();

            Pool.SetPrefferedPlotView(Area, APlotView);
            ChartSettings.ChartView = APlotView;

            Pool.EndIconChanged();

         }


         if (viewChanged)
         {
            Drawer.InvalidateCharts(this.GetAdaptors(Area));
         }
         // The adaptors are copied into a list so they can be handed to the event arguments as an
         // array; GetAdaptors is enumerated a second time for this.
         List<TChartAdaptor> forView = new List<TChartAdaptor>();
         foreach (TChartAdaptor adaptor in this.GetAdaptors(Area))
         {
            forView.Add(adaptor);
         }


         TEventChartGridArgs<TChartView> earg = TEventChartGridArgs<TChartView>.NEWChangePlotView(Area, APlotView, forView.ToArray());
         if (viewChanged)
         {
            Drawer.EndChangeState(earg);
         }
         Drawer.EndUpdate(earg);
         
       
      }
      /// <summary>
      /// Matching rules for two chart areas: two measures match only by reference, two measure
      /// groups only by reference, and a group matches a measure it contains, in either order. Any
      /// other pairing, including a null on either side, gives false. Example: group {Sales, Cost}
      /// against measure Cost gives true.
      /// </summary>
      bool EqualsAxes(IChartable a, IChartable b)
      {
         TMeasureGroup groupA = a as TMeasureGroup;
         TMeasure measureA = a as TMeasure;
         TMeasureGroup groupB = b as TMeasureGroup;
         TMeasure measureB = b as TMeasure;

         if ((measureA != null) && (measureB != null))
         {
            return measureA == measureB;
         }
         if ((groupA != null) && (groupB != null))
         {
            return groupA == groupB;
         }
         if ((groupA != null) && (measureB != null))
         {
            return groupA.Contains(measureB);
         }
         if ((groupB != null) && (measureA != null))
         {
            return groupB.Contains(measureA);
         }
         return false;

      }
      /// <summary>
      /// Forwards the area unchanged, null included, to the drawer; every per-area loop in this
      /// class gets its adaptors here.
      /// </summary>
      IEnumerable<TChartAdaptor> GetAdaptors(IChartable Area)
      {
         return Drawer.GetAdaptors(Area);
      
      }
      /// <summary>
      /// Collects live plot series across all adaptors of the area whose pool unique name equals
      /// that of the given series. Matching by name rather than by reference finds every copy of a
      /// series drawn in separate cells. The foreach casts each element of AllSeries to
      /// TPlotSeriesGrid, so all of them must be of that type.
      /// </summary>
      private List<TChartSeries> GetSeriesesByMeasureGroup(IChartable a, TOLAPChartSeries b)
      {
         List<TChartSeries> lts = new List<TChartSeries>();
         String TmpKey = Pool.GetUniqueNameFrom(b);
         foreach (TChartAdaptor adaptor in GetAdaptors(a))
         {
            foreach (TPlotSeriesGrid plotSeries in adaptor.AllSeries)
            {
               String key = Pool.GetUniqueNameFrom(plotSeries.ChartSeries);
               if (TmpKey == key)
               {
                  lts.Add(plotSeries);
               }
            }
         }
         return lts;
      }

      /// <summary>
      /// The colour dialog starts from the stored background and writes the result back by ref. The
      /// value goes into the pool settings first, with Changed raised, then into every live copy
      /// found by unique name, whose adaptors drop their images. The chart grid is invalidated last
      /// so the new colour is painted.
      /// </summary>
      internal void ChangeSeriesBackColor(IChartable Area, TOLAPChartSeries ASeries)
      {
         TChartSettingSeries PSS = Pool.GetPlotSeriesSettingsFor(ASeries, false);
         Color TmpColor = PSS.Background;
         DialogAll.ShowDialog(ref TmpColor);
         PSS.Background = TmpColor;
         PSS.Changed();

         foreach (TChartSeries series in GetSeriesesByMeasureGroup(Area, ASeries))
         {
            series.Settings.Background = TmpColor;
            series.Adaptor.InvalidateImage();
         }

            Grid.ChartsInternalGrid.Invalidate();
      }
      /// <summary>
      /// Same flow as the background change, except that the dialog starts from the drawer's
      /// general series border colour, not from this series' stored border colour.
      /// </summary>
      internal void ChangeSeriesBorderColor(IChartable Area, TOLAPChartSeries ASeries)
      {
         Color FColor = Drawer.Appearance.Series.BorderColor;
         DialogAll.ShowDialog(ref FColor);

         TChartSettingSeries PSS = Pool.GetPlotSeriesSettingsFor(ASeries, false);
         PSS.BorderColor = FColor;
         PSS.Changed();
         foreach (TChartSeries series in GetSeriesesByMeasureGroup(Area, ASeries))
         {
            series.Settings.BorderColor = FColor;
            series.Adaptor.InvalidateImage();
         }
      }
      /// <summary>
      /// Toggles the area's shadow flag, then copies the resulting value, not a toggle, into each
      /// adaptor. Adaptors end up equal to the area setting whatever their previous state. ASeries
      /// is not read.
      /// </summary>
      internal void ChangePlotShadow(IChartable Area, TOLAPChartSeries ASeries)
      {
         TOLAPChartSettingAppearance SA = Pool.GetPlotSettingsFor(Area);
         SA.ShowShadow = !SA.ShowShadow;
         bool ShadowPlot = SA.ShowShadow;

         foreach (TChartAdaptor adaptor in GetAdaptors(Area))
         {

            adaptor.PlotSettings.ShowShadow = ShadowPlot;
            adaptor.InvalidateImage();

         }
      }
      internal void ChangeSeriesSize(IChartable Area, TOLAPChartSeries ASeries)
      {
         TChartSettingSeries PSS = Pool.GetPlotSeriesSettingsFor(ASeries, false);
         TOLAPChartSettingAppearance PS = Pool.GetPlotSettingsFor(Area);
      }

      /// <summary>
      /// Copies only the marker shape and pseudo-3D style from the template settings into the
      /// measure's stored settings, then invalidates every chart, because the measure can be drawn
      /// in any cell. The template comes from a menu item's Tag, set in GetItemMarker.
      /// </summary>
      internal void ChangeSeriesPointTypeForMeasure(TMeasure AMeasure, TChartSettingSeries PSS)
      {
         TChartSettingSeries PSS2=Pool.GetPlotSeriesSettingsFor(AMeasure);
         PSS2.Points.View = PSS.Points.View;
         PSS2.Points.Pseudo3d = PSS.Points.Pseudo3d;
         
         Grid.ChartsInternalGrid.InvalidateAllCharts();
      }
      /// <summary>
      /// Copies only the line view from the template into the measure's stored settings and
      /// invalidates every chart.
      /// </summary>
      internal void ChangeSeriesLineTypeForMeasure(TMeasure AMeasure, TChartSettingSeries PSS)
      {
         
         TChartSettingSeries PSS2=Pool.GetPlotSeriesSettingsFor(AMeasure);
         PSS2.Lines.View=PSS.Lines.View;
         Grid.ChartsInternalGrid.InvalidateAllCharts();
      }
      /// <summary>
      /// Copies only the bars' pseudo-3D style from the template, leaving the bar view itself as
      /// stored.
      /// </summary>
      internal void ChangeSeriesBarTypeForMeasure(TMeasure AMeasure, TChartSettingSeries PSS)
      {
         TChartSettingSeries PSS2 = Pool.GetPlotSeriesSettingsFor(AMeasure);
         PSS2.Bars.Pseudo3d = PSS.Bars.Pseudo3d;
         Grid.ChartsInternalGrid.InvalidateAllCharts();
      }
      /// <summary>
      /// Changes only live series copies matched by unique name and their images. Unlike the
      /// ...ForMeasure methods, the pool's stored settings are not written.
      /// </summary>
      internal void ChangeSeriesPointType(IChartable Area, TOLAPChartSeries ASeries, TMarkerType APointsView)
      {
         foreach (TChartSeries series in GetSeriesesByMeasureGroup(Area, ASeries))
         {
            series.Settings.Points.View = APointsView;
            series.Adaptor.InvalidateImage();
         }
      }
      /// <summary>
      /// Same as ChangeSeriesPointType, but for the line view of the matched live series.
      /// </summary>
      internal void ChangeSeriesLineType(IChartable Area, TOLAPChartSeries ASeries, TLinesView ADashStyle)
      {
         foreach (TChartSeries series in GetSeriesesByMeasureGroup(Area, ASeries))
         {
            series.Settings.Lines.View = ADashStyle;
            series.Adaptor.InvalidateImage();
         }
      }
      /// <summary>
      /// Writes the bar view for all bars of the area's layer, invalidates all of the area's
      /// adaptors, and closes the update with arguments that carry the view and the adaptor list,
      /// so listeners learn which charts changed.
      /// </summary>
      internal void ChangePlotBarType(IChartable Area, TBarsView ABarsView)
      {
        
         Drawer.BeginUpdate();
         Pool.GetPlotLayerSettingsFor(Area).AllBars.View = ABarsView;
         List<TChartAdaptor> ForBarView = new List<TChartAdaptor>();
         foreach (TChartAdaptor adaptor in this.GetAdaptors(Area))
         {
            ForBarView.Add(adaptor);
         }
         Drawer.InvalidateCharts(ForBarView);
         TEventChartGridArgs earg = null;
         earg = TEventChartGridArgs<TBarsView>.NEWChangeBarType(Area, ABarsView, ForBarView.ToArray());
         Drawer.EndUpdate(earg);
         
     }
      
      /// <summary>
      /// Resolves the measure group that a drawn series belongs to through the settings pool.
      /// </summary>
      public TMeasureGroup GetMeasureGroup(TOLAPChartSeries AChartSeries)
      {
         return Pool.ConvertToMeasureGroup(AChartSeries);
      }

      /// <summary>
      /// Precondition: AMeasure is already in AChartArea, otherwise an exception is thrown before
      /// anything changes. The measure is removed and reinserted, so AIndex counts positions after
      /// removal, and -1 appends. Example: [A,B,C], moving A to 2 gives [B,C] and then [B,C,A].
      /// Each adaptor then re-sorts its series and redraws, and the grid ends a pivot-action
      /// change.
      /// </summary>
      void MoveMeasure(TMeasureGroup AChartArea, TMeasure AMeasure, int AIndex)
      {
         IEnumerable<TChartAdaptor> dtas = Grid.ChartsInternalGrid.GetAdaptors(AChartArea);

         if (!AChartArea.Contains(AMeasure))
            throw new Exception("(!AChartArea.Contains(AMeasure))");
         
         
         AChartArea.Remove(AMeasure);
         if (AIndex == -1)
            AChartArea.Add(AMeasure);
         else
            AChartArea.Insert(AIndex, AMeasure);

         foreach (TChartAdaptor dta in dtas)
         {
            dta.SortSeries(0);
            dta.InvalidateImage();
         }
         Grid.EndChange(TGridEventType.gePivotAction);
      }
      #region Point
      /// <summary>
      /// Applies the pseudo-3D bar style only to series that the adaptor draws in bar view; series
      /// in other views keep their style. The adaptor image is invalidated once per changed series.
      /// </summary>
      private void ChangeMarkerBagelPseudo3boll(IChartable Area, TChartBarsStyles APseudoBubble)
      {
         foreach (TChartAdaptor adaptor in GetAdaptors(Area))
         {
            foreach (TChartSeries series in adaptor.AllSeriesByPlotView(TChartView.pvBar))
            {
               series.Settings.Bars.Pseudo3d = APseudoBubble;
               adaptor.InvalidateImage();
            }
         }
      }

      /// <summary>
      /// Toggles the area shadow flag and copies the new value into every adaptor, as
      /// ChangePlotShadow does.
      /// </summary>
      private void ChangeShadowVisibility(IChartable Area)
      {
         TOLAPChartSettingAppearance SA = Pool.GetPlotSettingsFor(Area);
         SA.ShowShadow = !SA.ShowShadow;
         bool ShadowPlot = SA.ShowShadow;
         foreach (TChartAdaptor adaptor in GetAdaptors(Area))
         {

            adaptor.PlotSettings.ShowShadow = ShadowPlot;
            adaptor.InvalidateImage();

         }
      }
      #endregion
      #region Axe
      /// <summary>
      /// Axis settings come from whichever grid type Grid turns out to be. If it matches both
      /// casts, the TOLAPAnalysis settings win; if it matches neither, olapsettings stays null and
      /// the return statement throws. Horizontal axes use AxisX and all others AxisY.
      /// </summary>
      private TChartSettingAxis GetSettingAxis(TPlotAxis apa)
      {
         TOLAPChartObsolete a1 = Grid as TOLAPChartObsolete;
         TOLAPAnalysis a2 = Grid as TOLAPAnalysis;
         TOLAPChartSettings olapsettings = null;
         if (a1 != null)
         {
            olapsettings = a1.OLAPChartSettings;
         }
         if (a2 != null)
         {
            olapsettings = a2.OLAPChartSettings;
         }
         if (apa.Direction == TAxisDirection.adHorizontal)
            return olapsettings.AxisX;
         else
            return olapsettings.AxisY;
      }
      /// <summary>
      /// Sets the label kind on the grid-level axis settings and on every sub-axis; each entry of
      /// ListAxis is cast to TPlotAxis, so all of them must be of that type.
      /// </summary>
      private void ChangeTranslationAxes(TPlotAxis APlotAxis, TTicksType ATicksType)
      {
         GetSettingAxis(APlotAxis).LabelKind = ATicksType;
         foreach (TPlotAxisBase tpab in APlotAxis.ListAxis)
         {
            ((TPlotAxis)(tpab)).AxisSettings.LabelKind = ATicksType;
         }
      }
      /// <summary>
      /// The font dialog returns the font and updates the colour through the ref argument. Both go
      /// into the grid-level settings and then into each sub-axis so that they match.
      /// </summary>
      void ChangeFontAxises(TPlotAxis APlotAxis)
      {
         TChartSettingAxis sa = GetSettingAxis(APlotAxis);
         Color clr = sa.Label.ForeColor;

         sa.Label.Font = SydeMex.Common.DialogAll.ShowDialog(sa.Label.Font, ref clr);
         sa.Label.ForeColor = clr;
         foreach (TPlotAxis spa in APlotAxis.ListAxis)
         {
            spa.AxisSettings.Label.Font = sa.Label.Font;
            spa.AxisSettings.Label.ForeColor = clr;
         }
      }
      /// <summary>
      /// The prompt starts from the stored preferred label count and is called with 3 and 50. The
      /// new count is written to the grid-level and sub-axis settings only when InputValue returns
      /// true.
      /// </summary>
      void ChangeNumLabelAxises(TPlotAxis APlotAxis)
      {
         TChartSettingAxis sa = GetSettingAxis(APlotAxis);
         int i = sa.CountLabelStart;
         if (SydeMex.Common.InputBox.InputValue("Input value", "Input new value of prefer count for labels", string.Empty, string.Empty, ref i, 3, 50))
         {
            sa.CountLabelStart = i;
            foreach (TPlotAxis spa in APlotAxis.ListAxis)
            {
               spa.AxisSettings.CountLabelStart = i;
            }
         }
      }
      /// <summary>
      /// The colour dialog result becomes the grid-level axis background and is copied into every
      /// sub-axis.
      /// </summary>
      private void ChangeAxesColor(TPlotAxis APlotAxis)
      {
         TChartSettingAxis a = GetSettingAxis(APlotAxis);
         a.Background = DialogAll.ShowDialog(a.Background);
         foreach (TPlotAxis axis in APlotAxis.ListAxis)
         {
            axis.AxisSettings.Background = a.Background;
         }
      }
      #endregion
      #region Zoom
      /// <summary>
      /// All three zoom handlers pass their action to the drawer unchanged; the action value alone
      /// selects reset, zoom in or zoom out.
      /// </summary>
      void ChangeZoom(TChartsGAction a)
      {
         Drawer.DoAction(a);
      }
      void ChangeZoomPlus(TChartsGAction a)
      {
         Drawer.DoAction(a);
      }
      void ChangeZoomMinus(TChartsGAction a)
      {
         Drawer.DoAction(a);
      }
      #endregion
      /// <summary>
      /// Only the area's plot background is set; the adaptors are invalidated so they redraw with
      /// the changed area settings.
      /// </summary>
      void ChangeColorBackForPlot(IChartable Area)
      {
         TOLAPChartSettingAppearance PS = Pool.GetPlotSettingsFor(Area);
         Color C = PS.Background;
         DialogAll.ShowDialog(ref C);
         PS.Background = C;
         foreach (TChartAdaptor adaptor in GetAdaptors(Area))
         {
            adaptor.InvalidateImage();
         }
      }
     
      /// <summary>
      /// AHorizontal selects which hatch is edited: true edits the horizontal hatch colour and
      /// false the vertical one. The dialog starts from that hatch's current colour, and the result
      /// goes to the area and to every adaptor's own plot settings.
      /// </summary>
      void ChangeHatchs(IChartable Area, bool AHorizontal)
      {
         TOLAPChartSettingAppearance PS = Pool.GetPlotSettingsFor(Area);
         Color C = AHorizontal ? PS.HatchHorizontal.Color : PS.HatchVertical.Color;
         DialogAll.ShowDialog(ref C);
         if (AHorizontal)
            PS.HatchHorizontal.Color = C;
         else
            PS.HatchVertical.Color = C;

         foreach (TChartAdaptor adaptor in GetAdaptors(Area))
         {
            if (AHorizontal)
               adaptor.PlotSettings.HatchHorizontal.Color = C;
            else
               adaptor.PlotSettings.HatchVertical.Color = C;
            
            adaptor.InvalidateImage();
         }
      }
      /// <summary>
      /// Toggles the chosen hatch's visibility on the area. Each adaptor flips its own flag
      /// independently of the area's new value.
      /// </summary>
      void ChangeHatchs_Show(IChartable Area, bool AHorizontal)
      {
         TOLAPChartSettingAppearance PS = Pool.GetPlotSettingsFor(Area);
         if (AHorizontal)
            PS.HatchHorizontal.Show = !PS.HatchHorizontal.Show;
         else
            PS.HatchVertical.Show = !PS.HatchVertical.Show;

         foreach (TChartAdaptor adaptor in GetAdaptors(Area))
         {
            if (AHorizontal)
               adaptor.PlotSettings.HatchHorizontal.Show = !adaptor.PlotSettings.HatchHorizontal.Show;
            else
               adaptor.PlotSettings.HatchVertical.Show = !adaptor.PlotSettings.HatchVertical.Show;
            
            adaptor.InvalidateImage();
         }
      }
      /// <summary>
      /// Sets, rather than toggles, the dash style of the chosen hatch on the area and on every
      /// adaptor, so all of them end with the same style.
      /// </summary>
      internal void ChangeHatchLineType(IChartable AChartArea, System.Drawing.Drawing2D.DashStyle ADashStyle, bool AHorizontal)
      {
         TOLAPChartSettingAppearance PS = Pool.GetPlotSettingsFor(AChartArea);
         if (AHorizontal)
            PS.HatchHorizontal.DashStyle = ADashStyle;
         else
            PS.HatchVertical.DashStyle = ADashStyle;

         foreach (TChartAdaptor adaptor in GetAdaptors(AChartArea))
         {
            if (AHorizontal)
               adaptor.PlotSettings.HatchHorizontal.DashStyle = ADashStyle;
            else
               adaptor.PlotSettings.HatchVertical.DashStyle = ADashStyle;
            
            adaptor.InvalidateImage();
         }
      }

      /// <summary>
      /// Command groups built by FillCommands, keyed by TChartCommandGroup; menus read CallCommand
      /// and the child commands from it.
      /// </summary>
      internal TChartCommandSet CommandSet
      {
         get { return fCommandSet; }
      }

      /// <summary>
      /// Rebuilds every command group. Clearing first lets the method run again without adding a
      /// key twice. The parameter is not read: the delegates read CommandSet.MeasureGroup when they
      /// run, so one set of commands serves whichever measure group is current. The Bubble, Bar,
      /// Pie and Line groups are built first, then Zoom, ChartView, MarkerType,
      /// MarkerTypeForModificator and Palettes.
      /// </summary>
      internal void FillCommands(TMeasureGroup AreaUNUSED)
      {
         CommandSet.Properties.Clear();

         FillBeautyBubbleCommand();
         FillBeautyBarCommand();
         FillBeautyPieCommand();
         FillBeautyLine();
        
         //Zoom
         CommandSet.Properties.Add(TChartCommandGroup.Zoom, new TChartCommandCollection());
         // Each group's collection is read back through the indexer after Add, and later groups
         // reuse the DocChartCommands variable.
         TChartCommandCollection DocChartCommands = CommandSet.Properties[TChartCommandGroup.Zoom];

         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnScaleUniversal");
         DocChartCommands.CallCommand.LayoutStandard = true;
         
         TChartCommand cZoom = new TChartCommandView();
         cZoom.DisplayName = TCommonChart.GetStringCHART("mnZoomResetTo100");
         cZoom.Description = TCommonChart.GetStringCHART("mnZoomReset");
         cZoom.Image = TCommonChart.GetResBitmap("mnScale100");
         cZoom.ImageAlign = ContentAlignment.MiddleLeft;
         // && binds tighter than ||, so reset is enabled when the X list exists with a stretch
         // other than 1, or the Y list exists with a stretch other than 1.
         cZoom.GetEnabled = delegate(TChartCommand a) { return Drawer.ListX != null && Drawer.ListX.Stretch != 1 || Drawer.ListY != null && Drawer.ListY.Stretch != 1; };
         cZoom.OnExecute = delegate(object a, TEventExecuteCommandArgs b) { ChangeZoom(TChartsGAction.ZoomReset); };
         DocChartCommands.Add(cZoom);

         // The copy constructor starts the next command from the previous one's settings, and only
         // the name, image, alignment and delegates are then replaced.
         cZoom = new TChartCommandView(cZoom);
         cZoom.DisplayName = TCommonChart.GetStringCHART("mnZoomTo125");
         cZoom.Image = TCommonChart.GetResBitmap("mnScale125");
         cZoom.ImageAlign = ContentAlignment.MiddleLeft;
         cZoom.GetEnabled = delegate(TChartCommand a) { return Drawer.ListX != null && Drawer.ListY != null && (Drawer.ListX.Stretch < Drawer.ListX.StretchMax || Drawer.ListY.Stretch < Drawer.ListY.StretchMax); };
         // Zoom-in multiplies each axis stretch by 1.25 and clamps it to that axis' own range
         // before applying both values together. Example: X stretch 2.0 with maximum 2.2 gives
         // 2.5, clamped to 2.2, while Y goes 1.0 to 1.25.
         cZoom.OnExecute = delegate(object a, TEventExecuteCommandArgs b)
         {
            double d = Drawer.ListX.GetStretch() * 1.25,
               d1 = Drawer.ListY.GetStretch() * 1.25;
            TCommon.RestrictDouble(ref d, Drawer.ListX.GetMinStretch(), Drawer.ListX.GetMaxStretch());
            TCommon.RestrictDouble(ref d1, Drawer.ListY.GetMinStretch(), Drawer.ListY.GetMaxStretch());
            Drawer.DoScaleToValues(TChartsGAction.ZoomChange, d, d1);
         };
         DocChartCommands.Add(cZoom);
         cZoom = new TChartCommandView(cZoom);
         cZoom.DisplayName = TCommonChart.GetStringCHART("mnZoomTo75");
         cZoom.Image = TCommonChart.GetResBitmap("mnScale75");
         cZoom.ImageAlign = ContentAlignment.MiddleLeft;
         cZoom.GetEnabled = delegate(TChartCommand a) { return Drawer.ListX != null && Drawer.ListY != null && (Drawer.ListX.Stretch > Drawer.ListX.StretchMin || Drawer.ListY.Stretch > Drawer.ListY.StretchMin); };
         // Zoom-out multiplies by 0.75 with the same clamping. Example: stretch 1.0 with minimum
         // 0.8 gives 0.75, which is raised to 0.8.
         cZoom.OnExecute = delegate(object a, TEventExecuteCommandArgs b)
         {
            double d = Drawer.ListX.GetStretch() * 0.75,
               d1 = Drawer.ListY.GetStretch() * 0.75;
            TCommon.RestrictDouble(ref d, Drawer.ListX.GetMinStretch(), Drawer.ListX.GetMaxStretch());
            TCommon.RestrictDouble(ref d1, Drawer.ListY.GetMinStretch(), Drawer.ListY.GetMaxStretch());
            Drawer.DoScaleToValues(TChartsGAction.ZoomChange, d, d1);
         };
         DocChartCommands.Add(cZoom);
         #region //ChartView

         // An off-screen wrapper chart of 150 by 75 pixels renders the preview icons of the
         // chart-view commands. Each icon is taken right after the wrapper is set up, so the icons
         // are fixed when the command set is built.
         TWrapperChart wc = new TWrapperChart();
         Size sz = new Size(150, 75);
         TChartSettingSeries TmpPSS1 = wc.PlotSeriesSettings;
         wc.InitPlotSettings(sz, true);
         wc.InitAxises();
         wc.InitRandomCouples(true);

         CommandSet.Properties.Add(TChartCommandGroup.ChartView, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.ChartView];
         // The chart-view group and its items are disabled when both axes hold measures, because
         // such a layout is drawn as points only.
         TChartCommandView COM2 = new TChartCommandView() { GetEnabled = delegate(TChartCommand command) { return !OnlyPointView(); } };
         DocChartCommands.CallCommand = COM2;
         DocChartCommands.CallCommand.Image = TCommonGC.GetResBitmapCHART("mnChartView");

         //----Point
         wc.InitPlotSettings(sz, true);
          
         TmpPSS1.Points.View = TChartSettingPoint.DeafaultMarkerType;
         TmpPSS1.Points.Scale.WidthPixel = 10;
         // Point template captured by the transformer below; running the command assigns it to
         // every target series' points.
         TChartSettingPoint tmpPoint = new TChartSettingPoint();
         tmpPoint.View = TChartSettingPoint.DeafaultMarkerType;
         TChartSettingsTransformer sctpoint = new TChartSettingsTransformer();

         // A transformer carries the pieces ChangePlotAndPlotPoint applies:
         // OnSeriesSettingsTransformer edits each series setting, and OnMeasureGroup switches the
         // current measure group's view.
         sctpoint.OnSeriesSettingsTransformer =
            delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
            {
               e.Value.Points.Assign(tmpPoint);
            };
         sctpoint.OnMeasureGroup = delegate(object a, EventArgs b)
                                {
                                   ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvPoint);
                                };

         TmpPSS1.Points.Assign(tmpPoint, true);

         wc.InitRandomCouples(false);
         // The image is taken from the wrapper now, after the point settings and random data were
         // applied, so it shows a point chart.
         TChartCommandView cv = new TChartCommandView()
         {
            GetEnabled = delegate(TChartCommand a) { return !OnlyPointView(); },
            Image = wc.GetAdaptorImageOnly(),
            ImageAlign = ContentAlignment.MiddleLeft,
            OnExecute = delegate(object a, TEventExecuteCommandArgs b)
            {
               // Every command that restyles series brackets ChangePlotAndPlotPoint with
               // BeginIconChanged and EndIconChanged on the pool.
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctpoint);
               Pool.EndIconChanged();
            }
         };
         DocChartCommands.Add(cv);


         //----Bar
         TChartSettingBar tmpBar = new TChartSettingBar();
         // Bar command: a default bar setting replaces each series' bar settings, and the view
         // switches to bars; the wrapper is re-initialised for bars before its image is taken.
         TChartSettingsTransformer sctbar = new TChartSettingsTransformer();
         sctbar.OnSeriesSettingsTransformer =
            delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
            {
               e.Value.Bars.Assign(tmpBar);
            };
         sctbar.OnMeasureGroup = delegate(object a, EventArgs b)
                                {
                                   ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvBar);
                                };

         wc.InitAxises();
         wc.Chart.Settings.Series.Bars.Assign(tmpBar);
         wc.InitRandomCouples(false);
         wc.InitPlotView(TChartView.pvBar);
         TChartCommandView cv2 = new TChartCommandView();
         cv2.GetEnabled = delegate(TChartCommand a) { return !OnlyPointView(); };
         cv2.Image = wc.GetAdaptorImageOnly();
         cv2.ImageAlign = ContentAlignment.MiddleLeft;
         cv2.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctbar);
               Pool.EndIconChanged();
            };
         DocChartCommands.Add(cv2);

         //----Line
         foreach (TLineAndMarker nl in Grid.ChartsInternalGrid.PlotSeriesSettingsPool.Lines )
         {
            
            // Each pool line gets its own clone and its own transformer, both declared inside the
            // loop, so every generated command applies its own line style. Running one also resets
            // the point drawn on the line to a default point.
            TChartSettingLine tmpline = (TChartSettingLine)nl.Line.Clone();
            TChartSettingsTransformer sct = new TChartSettingsTransformer();
            sct.OnSeriesSettingsTransformer =
               delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
               {
                  e.Value.Lines.Assign(tmpline);
                  e.Value.PointOnLine.Assign(new TChartSettingPoint());
               };
            sct.OnMeasureGroup = delegate(object a, EventArgs b)
                                   {
                                      ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvLine);
                                   };

            wc.InitAxisX(0, 4);
            TmpPSS1.Lines.Assign(tmpline, true);

            // The preview's marker on the line is 4 pixels wide when the template line shows
            // markers and 1 pixel otherwise.
            TmpPSS1.PointOnLine.Scale.WidthPixel = ((TmpPSS1.Lines.ShowMarker) ? 4 : 1);
            wc.InitRandomCouples(false);
            wc.InitPlotView(TChartView.pvLine);

            TChartCommandView COM2_ = new TChartCommandView();
            COM2_.GetEnabled = delegate(TChartCommand a) { return !OnlyPointView(); };
            COM2_.Image = wc.GetAdaptorImageOnly();
            COM2_.ImageAlign = ContentAlignment.MiddleLeft;
            COM2_.OnExecute =
               delegate(object a, TEventExecuteCommandArgs b)
               {
                  Pool.BeginIconChanged();
                  ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sct);
                  Pool.EndIconChanged();
               };
            DocChartCommands.Add(COM2_);
         }

         //-------MarkerType
         CommandSet.Properties.Add(TChartCommandGroup.MarkerType, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.MarkerType];
         TChartCommandView Cm1 = new TChartCommandView();
         // The marker-type group is enabled only with a current measure group, a view other than
         // bars and no shape axis. The modificator group at 758 needs a shape axis instead, so
         // only one of the two is enabled at a time.
         Cm1.GetEnabled = delegate(TChartCommand aaa)
         {
            return CommandSet.MeasureGroup != null && 
               Pool.GetPlotLayerSettingsFor(CommandSet.MeasureGroup).ChartView != TChartView.pvBar &&
               Grid.AxesLayout.ShapeAxis == null;
         };
         Cm1.DisplayName = TCommonChart.GetStringCHART("mnMarkerTypeSelect");
         DocChartCommands.CallCommand = Cm1;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnPointGroup");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnMarkerTypeHint");
         TChartSettingSeries PSS = new TChartSettingSeries();
         TDrawData DD = new TDrawData(new SydeMex.Common.TSettings() { Background = System.Drawing.Color.FromArgb(6, 118, 248), BorderColor = System.Drawing.Color.FromArgb(6, 118, 248) });
         DD.Model.BorderWidth = 2;
         DD.Rect = new Rectangle(new Point(5, 5), new Size(10, 10));
         foreach (TLineAndMarker lineAndMarker in Grid.ChartsInternalGrid.PlotSeriesSettingsPool.MarkerLine)
         {
            TChartSettingsTransformer sct = new TChartSettingsTransformer();
            // Each marker command clones its pool point. Running it turns the line's marker on
            // unless the point is None, and assigns the point both to the standalone points and to
            // the point drawn on lines.
            TChartSettingPoint p1 = (TChartSettingPoint)lineAndMarker.LinesPoint.Clone();
            sct.OnSeriesSettingsTransformer =
               delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
               {
                  e.Value.Lines.ShowMarker = p1.View != TMarkerType.None;
                  e.Value.Points.Assign(p1);
                  e.Value.PointOnLine.Assign(p1);
               };

            TMarkerType tmp_marker = lineAndMarker.LinesPoint.View;
            TChartCommandView chcomm = new TChartCommandView();
            // A command is disabled only when the current view is points and its marker is None,
            // so point charts cannot be switched to invisible markers. Example: pvLine with None
            // is enabled, pvPoint with None is disabled.
            chcomm.GetEnabled = delegate(TChartCommand a)
            {
               TChartView chView=Pool.GetPlotLayerSettingsFor(CommandSet.MeasureGroup).ChartView;
               return chView != TChartView.pvPoint || p1.View != TMarkerType.None;
            };
            chcomm.DisplayName = TCommonChart.GetStringCHART("mnMarker" + tmp_marker.ToString());
            chcomm.Description = chcomm.DisplayName;
            PSS.Points.View = lineAndMarker.LinesPoint.View;
            System.Drawing.Color clr = DD.Background;
            // Enabled is evaluated once here, with whatever measure group is current while the set
            // is built, and it decides whether the icon background is changed.
            if (!chcomm.Enabled)
            {
               DD.Background = System.Drawing.Color.DarkGray;
            }

            // Each icon is 20 by 20 pixels with the marker drawn in a 10 by 10 box at (5,5), so it
            // sits centred.
            System.Drawing.Image im = new Bitmap(20, 20);
            Graphics gr = Graphics.FromImage(im);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            TPlotSeriesesScatters.DrawPoint(gr, PSS, ref clr, DD);
            chcomm.Image = im;
            chcomm.ImageAlign = ContentAlignment.MiddleCenter;
            chcomm.OnExecute =
               delegate(object a, TEventExecuteCommandArgs b)
               {
                  Pool.BeginIconChanged();
                  ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sct);
                  Pool.EndIconChanged();
                  // The grid is refreshed after the pool update so the new markers are painted at
                  // once.
                  Grid.ChartsInternalGrid.Refresh();
               };
            DocChartCommands.Add(chcomm);
         }
          //-------MarkerTypeModificators
         CommandSet.Properties.Add(TChartCommandGroup.MarkerTypeForModificator, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.MarkerTypeForModificator];
         // Same marker list as the MarkerType group, rebuilt with its own settings and draw data;
         // only the enabling rule, requiring a shape axis, differs.
         Cm1 = new TChartCommandView();
         Cm1.GetEnabled = delegate(TChartCommand aaa)
         {
            return CommandSet.MeasureGroup != null && 
               Pool.GetPlotLayerSettingsFor(CommandSet.MeasureGroup).ChartView != TChartView.pvBar &&
               Grid.AxesLayout.ShapeAxis != null;
         };
         Cm1.DisplayName = TCommonChart.GetStringCHART("mnMarkerTypeSelect");
         DocChartCommands.CallCommand = Cm1;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnPointGroup");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnMarkerTypeHint");
         PSS = new TChartSettingSeries();
         DD = new TDrawData(new SydeMex.Common.TSettings() { Background = System.Drawing.Color.FromArgb(6, 118, 248), BorderColor = System.Drawing.Color.FromArgb(6, 118, 248) });
         DD.Model.BorderWidth = 2;
         DD.Rect = new Rectangle(new Point(5, 5), new Size(10, 10));
         foreach (TLineAndMarker lineAndMarker in Grid.ChartsInternalGrid.PlotSeriesSettingsPool.MarkerLine)
         {
            TChartSettingsTransformer sct = new TChartSettingsTransformer();
            TChartSettingPoint p1 = (TChartSettingPoint)lineAndMarker.LinesPoint.Clone();
            sct.OnSeriesSettingsTransformer =
               delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
               {
                  e.Value.Lines.ShowMarker = p1.View != TMarkerType.None;
                  e.Value.Points.Assign(p1);
                  e.Value.PointOnLine.Assign(p1);
               };
            TMarkerType tmp_marker = lineAndMarker.LinesPoint.View;
            TChartCommandView chcomm = new TChartCommandView();
            chcomm.GetEnabled = delegate(TChartCommand a)
            {
               TChartView chView = Pool.GetPlotLayerSettingsFor(CommandSet.MeasureGroup).ChartView;
               return chView != TChartView.pvPoint || p1.View!= TMarkerType.None;
            };
            chcomm.DisplayName = TCommonChart.GetStringCHART("mnMarker" + tmp_marker.ToString());
            chcomm.Description = chcomm.DisplayName;
            PSS.Points.View = lineAndMarker.LinesPoint.View;
            System.Drawing.Color clr = DD.Background;
            if (!chcomm.Enabled)
            {
               DD.Background = System.Drawing.Color.DarkGray;
            }

            System.Drawing.Image im = new Bitmap(20, 20);
            Graphics gr = Graphics.FromImage(im);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            TPlotSeriesesScatters.DrawPoint(gr, PSS, ref clr, DD);
            chcomm.Image = im;
            chcomm.ImageAlign = ContentAlignment.MiddleCenter;
            chcomm.OnExecute =
               delegate(object a, TEventExecuteCommandArgs b)
               {
                  Pool.BeginIconChanged();
                  ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sct);
                  Pool.EndIconChanged();
                  Grid.ChartsInternalGrid.Refresh();
               };
            DocChartCommands.Add(chcomm);
         }
         //palette
         CommandSet.Properties.Add(TChartCommandGroup.Palettes, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.Palettes];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnPalette");
         DocChartCommands.CallCommand.LayoutStandard = true;
         // The wrapper's appearance is reset to defaults and resized to 200 by 75 before the
         // palette swatches are drawn.
         wc.Chart.Settings.Assign(new TOLAPChartSettingAppearance());
         wc.InitPlotSettings(new Size(200, 75), true);
         Type Tfkind = typeof(TPaletteKind);
         Tfkind.GetFields();
         // Fixed list of palettes; its order is the order of the menu items.
         List<TPaletteKind> l = new List<TPaletteKind>();
         l.Add(TPaletteKind.excel);
         l.Add(TPaletteKind.automn);
         l.Add(TPaletteKind.bright);
         l.Add(TPaletteKind.grayscale);
         l.Add(TPaletteKind.pastel);
         l.Add(TPaletteKind.spring);
         l.Add(TPaletteKind.violet);
         foreach (TPaletteKind tmpkind in l)
         {
            int ii = 0;
            List<Color> Tcl = new List<Color>();
            foreach (TChartLabel item in wc.AxisX.RealLabels)
            {
               Tcl.Add(Grid.ChartsInternalGrid.PalettePool.GetColor(tmpkind, ii++));
            }

            // Swatch geometry: the width is (12+5)*8+5 = 141 pixels and the height 12+3*5 = 27.
            // Eight 12-pixel cells start at x=5 and step 17 pixels, each filled with the palette's
            // colour at that index and outlined in black.
            const int CellSize = 12;
            const int Between = 5;
            const int CountOfPart = 8;
            Bitmap im = new Bitmap((CellSize + Between) * CountOfPart + Between, CellSize + 3 * Between);
            Graphics gr = Graphics.FromImage(im);
            Rectangle r = new Rectangle(Between, Between, CellSize, CellSize);
            for (int i = 0; i < CountOfPart; i++)
            {
               Color clr = Grid.ChartsInternalGrid.PalettePool.GetColor(tmpkind, i);
               gr.FillRectangle(new SolidBrush(clr), r);
               gr.DrawRectangle(Pens.Black, r);
               r.X += CellSize + Between;
            }
            TChartCommandView cvPalette = new TChartCommandView();
            cvPalette.Description = tmpkind.ToString();
            cvPalette.DisplayName = tmpkind.ToString();
            cvPalette.Image = im;
            
            // The loop variable is copied into a local so each click delegate keeps its own
            // palette.
            TPaletteKind kind = tmpkind;
            cvPalette.OnExecute =
               delegate(object a, TEventExecuteCommandArgs b)
               {
                  // A null area recolours every adaptor the drawer returns for null.
                  ChangeColorPalette(null, kind);
               };
            DocChartCommands.Add(cvPalette);
         }

         #endregion
      }
      #region LineCommands
      /// <summary>
      /// The parent Lines group is always enabled and visible and holds three items that change
      /// only the line view. The three BeautyLine... groups built next each have a call command
      /// that applies a whole pool line template. PlotSeriesSettingsPool.Lines must hold at least
      /// three entries, because indexes 0 to 2 are read.
      /// </summary>
      private void FillBeautyLine()
      {
         //Line
         CommandSet.Properties.Add(TChartCommandGroup.BeautyLine, new TChartCommandCollection());
         TChartCommandCollection DocChartCommands = CommandSet.Properties[TChartCommandGroup.BeautyLine];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand aaa) { return true; };
         // Visibility shares the enabled delegate, so the button is hidden exactly when it is
         // disabled.
         DocChartCommands.CallCommand.GetVisible = DocChartCommands.CallCommand.GetEnabled;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnLine1");
         DocChartCommands.CallCommand.Description = "Lines";
         DocChartCommands.CallCommand.LayoutStandard = true;

         AddCommandLine(DocChartCommands, TChartCommandGroup.BeautyLineUsual);
         AddCommandLine(DocChartCommands, TChartCommandGroup.BeautyLineSpline);
         AddCommandLine(DocChartCommands, TChartCommandGroup.BeautyLineStep);


         CommandSet.Properties.Add(TChartCommandGroup.BeautyLineUsual, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.BeautyLineUsual];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand aaa) { return !OnlyPointView(); };
         DocChartCommands.CallCommand.GetVisible = DocChartCommands.CallCommand.GetEnabled;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnLineUsual");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnUsualLineHint");
         DocChartCommands.CallCommand.LayoutStandard = true;
         TLineAndMarker A1 = Grid.ChartsInternalGrid.PlotSeriesSettingsPool.Lines[0];
         TChartSettingLine lineUsual = (TChartSettingLine)A1.Line.Clone();
         TChartSettingsTransformer sctlineUsual = new TChartSettingsTransformer();
         sctlineUsual.OnSeriesSettingsTransformer =
            delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
            {
               // ShowMarker is saved before Assign overwrites it with the template's value. If
               // markers were on, they are switched on again; if they were off, the point on the
               // line is reset to a default point. Example: a line with markers keeps them after
               // the switch to the usual style.
               bool sm = e.Value.Lines.ShowMarker;
               e.Value.Lines.Assign(lineUsual);
               if (sm)
               {
                  e.Value.PointOnLine.Assign(e.Value.PointOnLine);
                  e.Value.Lines.ShowMarker = true;
               }
               else
               {
                  e.Value.PointOnLine.Assign(new TChartSettingPoint());
               }
            };
         sctlineUsual.OnMeasureGroup =
            delegate(object a, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvLine);
            };
         DocChartCommands.CallCommand.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctlineUsual);
               Pool.EndIconChanged();
            };

         CommandSet.Properties.Add(TChartCommandGroup.BeautyLineSpline, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.BeautyLineSpline];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand aaa) { return !OnlyPointView(); };
         DocChartCommands.CallCommand.GetVisible = DocChartCommands.CallCommand.GetEnabled;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnLineSpline");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnSplineLineHint");
         DocChartCommands.CallCommand.LayoutStandard = true;
         TLineAndMarker A2 = Grid.ChartsInternalGrid.PlotSeriesSettingsPool.Lines[1];
         TChartSettingLine lineSpline = (TChartSettingLine)A2.Line.Clone();
         TChartSettingsTransformer sctlineSpline = new TChartSettingsTransformer();
         sctlineSpline.OnSeriesSettingsTransformer =
            delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
            {
               bool sm = e.Value.Lines.ShowMarker;
               e.Value.Lines.Assign(lineSpline);
               if (sm)
               {
                  e.Value.PointOnLine.Assign(e.Value.PointOnLine);
                  e.Value.Lines.ShowMarker = true;
               }
               else
               {
                  e.Value.PointOnLine.Assign(new TChartSettingPoint());
               }
            };
         sctlineSpline.OnMeasureGroup =
            delegate(object a, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvLine);
            };
         DocChartCommands.CallCommand.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctlineSpline);
               Pool.EndIconChanged();
            };

         CommandSet.Properties.Add(TChartCommandGroup.BeautyLineStep, new TChartCommandCollection());
         DocChartCommands = CommandSet.Properties[TChartCommandGroup.BeautyLineStep];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand aaa) { return !OnlyPointView(); };
         DocChartCommands.CallCommand.GetVisible = DocChartCommands.CallCommand.GetEnabled;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnLineStep");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnStepLineHint");
         DocChartCommands.CallCommand.LayoutStandard = true;
         TLineAndMarker A3 = Grid.ChartsInternalGrid.PlotSeriesSettingsPool.Lines[2];
         TChartSettingLine lineStep = (TChartSettingLine)A3.Line.Clone();
         TChartSettingsTransformer sctlineStep = new TChartSettingsTransformer();
         sctlineStep.OnSeriesSettingsTransformer =
            delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
            {
               bool sm = e.Value.Lines.ShowMarker;
               e.Value.Lines.Assign(lineStep);
               if (sm)
               {
                  e.Value.PointOnLine.Assign(e.Value.PointOnLine);
                  e.Value.Lines.ShowMarker = true;
               }
               else
               {
                  e.Value.PointOnLine.Assign(new TChartSettingPoint());
               }
            };
         sctlineStep.OnMeasureGroup =
            delegate(object a, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvLine);
            };
         DocChartCommands.CallCommand.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctlineStep);
               Pool.EndIconChanged();
            };
      }
      /// <summary>
      /// Builds one always-enabled item for the given line group. Running it sets only the view
      /// (line, spline or step) on each series and keeps the other line properties, unlike the
      /// group call commands above. Any group other than the three line groups throws
      /// ArgumentOutOfRangeException before the item is added.
      /// </summary>
      void AddCommandLine(TChartCommandCollection a, TChartCommandGroup commandGroup)
      {
         TChartSettingsTransformer sctline = null;
         GetEnabled ge = delegate(TChartCommand aaa) { return true; };

         TChartCommandView command = new TChartCommandView();

         command.GetEnabled = ge;
         command.Description = RadarUtils.GetlocalizedDescription(commandGroup, typeof(TChartCommandGroup));

         TLinesView LinesView = TLinesView.Line;

         switch (commandGroup)
         {
            case TChartCommandGroup.BeautyLineUsual:
               LinesView = TLinesView.Line;
               command.Image = TCommonChart.GetResBitmap("mnLineUsual");
               break;
            case TChartCommandGroup.BeautyLineSpline:
               LinesView = TLinesView.Spline;
               command.Image = TCommonChart.GetResBitmap("mnLineSpline");
               break;
            case TChartCommandGroup.BeautyLineStep:
               LinesView = TLinesView.Step;
               command.Image = TCommonChart.GetResBitmap("mnLineStep");
               break;
            default:
               throw new ArgumentOutOfRangeException("tChartCommandGroup");
         }

         sctline = new TChartSettingsTransformer();
         sctline.OnSeriesSettingsTransformer =
            delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
            {
               e.Value.Lines.View = LinesView;
            };
         sctline.OnMeasureGroup =
            delegate(object aa, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvLine);
            };
         command.ImageAlign = ContentAlignment.MiddleCenter;
         command.OnExecute =
            delegate(object aa, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();

               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctline);
               Pool.EndIconChanged();
               Grid.ChartsInternalGrid.Refresh();
            };
         a.Add(command);
      }
      #endregion

      #region Pie commands
      /// <summary>
      /// The pie button is enabled and visible only when the grid allows pies. Its series
      /// transformer is empty but not null, so ChangePlotAndPlotPoint still reaches the
      /// invalidation at 1345 after OnMeasureGroup switches the view to pie.
      /// </summary>
      private void FillBeautyPieCommand()
      {
         //BeautyPieCommand
         CommandSet.Properties.Add(TChartCommandGroup.Pie, new TChartCommandCollection());
         TChartCommandCollection DocChartCommands = CommandSet.Properties[TChartCommandGroup.Pie];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand aaa) { return Grid.AllowPie(); };
         DocChartCommands.CallCommand.GetVisible = DocChartCommands.CallCommand.GetEnabled;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnPie");
         DocChartCommands.CallCommand.Description = "Pie";
         DocChartCommands.CallCommand.LayoutStandard = true;
         TChartSettingBar tmpBar = new TChartSettingBar();
         TChartSettingsTransformer sctpie = new TChartSettingsTransformer();
         sctpie.OnSeriesSettingsTransformer = delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e) { };
         sctpie.OnMeasureGroup =
            delegate(object a, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvPie);
            };
         DocChartCommands.CallCommand.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctpie);
               Pool.EndIconChanged();
            };
      }
      #endregion

      #region  Bar commands
      /// <summary>
      /// The bar button assigns a default bar setting to every series of the current group and
      /// switches its view to bars; it is hidden and disabled in point-only layouts.
      /// </summary>
      void FillBeautyBarCommand()
      {
         CommandSet.Properties.Add(TChartCommandGroup.BeautyBar, new TChartCommandCollection());

         TChartCommandCollection DocChartCommands = CommandSet.Properties[TChartCommandGroup.BeautyBar];

         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand aaa) { return !OnlyPointView();};
         DocChartCommands.CallCommand.GetVisible = DocChartCommands.CallCommand.GetEnabled;
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnBarOnce");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnBarsHint");
         DocChartCommands.CallCommand.LayoutStandard = true;
         TChartSettingBar TmpBar = new TChartSettingBar();
         TChartSettingsTransformer sctbar = new TChartSettingsTransformer();

         sctbar.OnSeriesSettingsTransformer = delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e) { e.Value.Bars.Assign(TmpBar); };
         sctbar.OnMeasureGroup =
            delegate(object a, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvBar);
            };
         DocChartCommands.CallCommand.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctbar);
               Pool.EndIconChanged();
            };
      }
      #endregion

      #region Bubble
      /// <summary>
      /// The bubble button applies the default marker and switches to point view. Its children, one
      /// per marker type, change only Points.View and are enabled only while the current group is
      /// in point view.
      /// </summary>
      void FillBeautyBubbleCommand()
      {
         CommandSet.Properties.Add(TChartCommandGroup.BeautyBubble, new TChartCommandCollection());
         TChartCommandCollection DocChartCommands = CommandSet.Properties[TChartCommandGroup.BeautyBubble];
         DocChartCommands.CallCommand = new TChartCommandView();
         DocChartCommands.CallCommand.GetEnabled = delegate(TChartCommand command) { return !OnlyPointView(); };
         DocChartCommands.CallCommand.Image = TCommonChart.GetResBitmap("mnPointGroup");
         DocChartCommands.CallCommand.Description = TCommonChart.GetStringCHART("mnPointsHint");
         DocChartCommands.CallCommand.LayoutStandard = true;
         TChartSettingPoint point = new TChartSettingPoint();
         point.View = TChartSettingPoint.DeafaultMarkerType;
         TChartSettingsTransformer sctpoint = new TChartSettingsTransformer();
         sctpoint.OnSeriesSettingsTransformer = delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e) { e.Value.Points.Assign(point); };
         DocChartCommands.CallCommand.OnExecute =
            delegate(object a, TEventExecuteCommandArgs b)
            {
               Pool.BeginIconChanged();
               ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sctpoint);
               Pool.EndIconChanged();
            };
         sctpoint.OnMeasureGroup =
            delegate(object a, EventArgs b)
            {
               ChangePlotViewFor(CommandSet.MeasureGroup, TChartView.pvPoint);
            };

         TChartSettingSeries PSS = new TChartSettingSeries();
         TDrawData DD = new TDrawData(new SydeMex.Common.TSettings() { Background = System.Drawing.Color.FromArgb(6, 118, 248), BorderColor = System.Drawing.Color.FromArgb(6, 118, 248) });
         DD.Model.BorderWidth = 2;
         DD.Rect = new Rectangle(new Point(5, 5), new Size(10, 10));
         // The closures capture tmp_marker directly; a foreach iteration variable is fresh for
         // each iteration, so each item keeps its own marker type.
         foreach (TMarkerType tmp_marker in TCommon.GetStructFields<TMarkerType>())
         {
            TChartSettingsTransformer sct = new TChartSettingsTransformer();
            sct.OnSeriesSettingsTransformer =
               delegate(object sender, TEventSettingsTransformerArgs<TChartSettingSeries> e)
               {
                  e.Value.Points.View = tmp_marker;
               };
            TChartCommandView chcomm = new TChartCommandView();
            chcomm.GetEnabled = delegate(TChartCommand command)
            {
               TChartView chView = Pool.GetPlotLayerSettingsFor(CommandSet.MeasureGroup).ChartView;
               return chView == TChartView.pvPoint;
            };
            chcomm.DisplayName = TCommonChart.GetStringCHART("mnMarker" + tmp_marker.ToString());
            chcomm.Description = chcomm.DisplayName;
            PSS.Points.View = tmp_marker;
            // the icon in the marker's colour (the menu greys a disabled item's image itself)
            System.Drawing.Color clr = DD.Background;
            System.Drawing.Image im = new Bitmap(20, 20);
            Graphics gr = Graphics.FromImage(im);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            TPlotSeriesesScatters.DrawPoint(gr, PSS, ref clr, DD);
            chcomm.Image = im;
            chcomm.ImageAlign = ContentAlignment.MiddleCenter;
            chcomm.OnExecute =
               delegate(object a, TEventExecuteCommandArgs b)
               {
                  Pool.BeginIconChanged();
                  ChangePlotAndPlotPoint(CommandSet.MeasureGroup, sct);
                  Pool.EndIconChanged();
                  Grid.ChartsInternalGrid.Refresh();
               };
            DocChartCommands.Add(chcomm);
         }
      }
      #endregion
      #region OnlyPointView
      /// <summary>
      /// True when the X axis has a measure and at least one Y measure group exists, so measures
      /// lie on both axes. Example: X = Price with Y = {Sales} gives true, and no X measure gives
      /// false. The line, bar, bubble and chart-view commands disable themselves on true.
      /// </summary>
      internal bool OnlyPointView()
      {
         TChartAxesLayout axesLayout = Grid.AxesLayout;
         if ((axesLayout.fXAxisMeasure != null) && (axesLayout.fYAxisMeasures.Count > 0))
         {
            return true;
         }
         return false;
      }
      #endregion
      /// <summary>
      /// Fills the out values with a size of 250 by 100 and five series settings sharing the same
      /// point, bar and line scale settings. The first four get distinct backgrounds, and the two
      /// settings outputs are null.
      /// </summary>
      static void TestWChart(out Size sz, out List<TChartSettingSeries> tss, out TOLAPChartSettingAppearance PS, out TChartSettingSeries PSS)
      {
         sz = new Size(250, 100);
         tss = new List<TChartSettingSeries>();
         PSS = null;
         PS = null;
         tss.Add(new TChartSettingSeries());
         tss.Add(new TChartSettingSeries());
         tss.Add(new TChartSettingSeries());
         tss.Add(new TChartSettingSeries());
         tss.Add(new TChartSettingSeries());
         tss[0].Background = Color.FromArgb(255, 0, 0);
         tss[1].Background = Color.FromArgb(255, 255, 0);
         tss[2].Background = Color.FromArgb(0, 255, 255);
         tss[3].Background = Color.FromArgb(0, 255, 0);
         foreach (TChartSettingSeries tmpPSS in tss)
         {
            tmpPSS.Points.View = TMarkerType.Bagel; tmpPSS.Points.Scale.WidthPixel = 5; tmpPSS.Points.Scale.WidthUnit = TWidthUnit.Pixel;
            tmpPSS.Bars.Scale.WidthPixel = 100;
            tmpPSS.Bars.Scale.WidthPercent = 400;
            tmpPSS.Bars.Scale.WidthUnit = TWidthUnit.Percent;
            tmpPSS.Lines.Scale.WidthPixel = 1; tmpPSS.Lines.Scale.WidthUnit = TWidthUnit.Pixel;
         }
      }
      #region ChartColors
      /// <summary>
      /// Recolours every series of the area from palette aPK. The pool's colours are stored first
      /// and restored at the end. The drawer's palette type is switched to aPK only while colours
      /// are handed out, and the free-colour counter is reset per adaptor, so each adaptor starts
      /// from the palette's first colour. Example: two adaptors sharing settings S1 and S2 give S1
      /// colour 0 and S2 colour 1 in each, and Changed fires once per distinct setting.
      /// </summary>
      void ChangeColorPalette(IChartable Area, TPaletteKind aPK)
      {
         // The early return when ListX is empty comes before BeginUpdate, so no update is left
         // open.
         if (Drawer.ListX.Count == 0)
         {
            return;
         }
         Drawer.BeginUpdate();

         TColorsPool CP = Drawer.ColorsPool;

         CP.StoredPaletteColor(Drawer);

         TPaletteKind oldPalete = Drawer.Appearance.Chart.PaletteType;
         Drawer.Appearance.Chart.PaletteType = aPK;
         List<TChartSettingSeries> MyList = new List<TChartSettingSeries>();

         List<TChartAdaptor> forPaletteChange = new List<TChartAdaptor>();
         foreach (TChartAdaptor adaptor in this.GetAdaptors(Area))
         {
            forPaletteChange.Add(adaptor);
         }
         foreach (TChartAdaptor adaptor in forPaletteChange)
         {
            adaptor.PlotSettings.PaletteType = aPK;
            CP.ResetFreeColor(Drawer, Area);
            foreach (TChartLayer TmpLayer in adaptor.Layers)
            {
               foreach (TChartSeries series in TmpLayer)
               {
                  CP.SetNextFreeColor(Drawer, series.Settings);
                  if (!MyList.Contains(series.Settings))
                  {
                     MyList.Add(series.Settings);

                  }

               }
            }
         }



         Drawer.Appearance.Chart.PaletteType = oldPalete;
         Drawer.InvalidateCharts(forPaletteChange);
         foreach (TChartSettingSeries item in MyList)
         {
            item.Changed();
         }

         CP.ReStoredPaletteColor(Drawer);

         Drawer.EndUpdate(TEventChartGridArgs.Empty);
      }
      #endregion
      #region  All Sets For Plots
      /// <summary>
      /// Applies a transformer to one measure or measure group inside a BeginUpdate/EndUpdate pair.
      /// The layer settings are transformed first, then the EventArgs call. The target measures are
      /// collected, one for a measure and all for a group; plot and series settings are
      /// deduplicated so a shared object is transformed once. Adaptors are invalidated only if
      /// either transformer delegate is set, and EndUpdate always runs.
      /// </summary>
      void ChangePlotAndPlotPoint(IChartable a, TChartSettingsTransformer aAssign)
      {
         Drawer.BeginUpdate();

         TChartSettingLayer ChartSettings = Pool.GetPlotLayerSettingsFor(a);

         aAssign.Assign(ChartSettings);
         aAssign.Assign(EventArgs.Empty);

         TMeasure tm = a as TMeasure;
         TMeasureGroup tmg = a as TMeasureGroup;
         List<TMeasure> l = new List<TMeasure>();
         if (tm != null)
         {
            l.Add(tm);
         }
         if (tmg != null)
         {
            l.AddRange(tmg.ToArray());
         }
         if (aAssign.OnChartSettingsTransformer != null)
         {
            List<TOLAPChartSettingAppearance> la = new List<TOLAPChartSettingAppearance>();
            foreach (TMeasure i in l)
            {
               TOLAPChartSettingAppearance pls = Pool.GetPlotSettingsFor(i);
               if (!la.Contains(pls))
               {
                  la.Add(pls);
               }
            }

            foreach (TOLAPChartSettingAppearance tsar in la)
            {
               aAssign.Assign(tsar);
            }
         }
         if (aAssign.OnSeriesSettingsTransformer != null)
         {
            List<TChartSettingSeries> lsss = new List<TChartSettingSeries>();

            foreach (TMeasure i in l)
            {
               TChartSettingSeries pss = null;
               // The X-axis measure gets its settings from GetPlotSeriesSettingsForUnique, as
               // FillContextMenuForMeasure does, so restyling reaches the same object there.
               if (Grid.AxesLayout.fXAxisMeasure == i)
               {
                  pss = Pool.GetPlotSeriesSettingsForUnique(i);
               }
               else
               {
                  pss = Pool.GetPlotSeriesSettingsFor(i);
               }
               if (!lsss.Contains(pss))
                  lsss.Add(pss);
            }
            foreach (TChartSettingSeries tsst in lsss)
            {
               aAssign.Assign(tsst);
            }
         }

         if (aAssign.OnChartSettingsTransformer != null || aAssign.OnSeriesSettingsTransformer != null)
         {
            Drawer.InvalidateCharts(this.GetAdaptors(a));
         }

         Drawer.EndUpdate(TEventChartGridArgs.Empty);
      }
      #endregion

      /// <summary>
      /// For the colour, size, shape and details changers, the allowed drop targets are built as
      /// flags. The tree is always allowed; a hierarchy adds columns, rows and pages; a measure
      /// adds columns and both series lists. Example: a measure gives tree, columns, series list
      /// and new series list. The combined mask is then passed to DoWithAll.
      /// </summary>
      internal override void SetTargetElements(IAPDragItem AItem)
      {
         base.SetTargetElements(AItem);

         switch (AItem.PanelType)
         {
            case TPivotPanelType.pptChangerColor:
            case TPivotPanelType.pptChangerSize:
            case TPivotPanelType.pptChangerShape:
            case TPivotPanelType.pptChangerDetails:
               {
                  TPivotPanelType PanelType = TPivotPanelType.pptTree;
                  if (TDragDroper.ItsHierarhy(AItem.Data))
                  {
                     PanelType |= TPivotPanelType.pptCol;
                     PanelType |= TPivotPanelType.pptRow;
                     PanelType |= TPivotPanelType.pptPage;
                  }
                  if (TDragDroper.ItsMeasure(AItem.Data))
                  {
                     PanelType |= TPivotPanelType.pptCol;
                     PanelType |= TPivotPanelType.pptListSeries;
                     PanelType |= TPivotPanelType.pptNewListSeries;
                  }
                  
                  DoWithAll(PanelType, null);
                  break;
               }
         }
      }


      #region FillContextMenu
      private ToolStripMenuItem GetToolStripMenuItem2()
      {
         return Grid.InstanceFabrica.GetToolStripMenuItem(false);
      }
      /// <summary>
      /// Этот метод заполняет контекстное меню для настроек элементов графика
      /// </summary>
      internal void FillContextMenuForChangerSettings(object sender, ContextMenuStrip menu, object AData)
      {
         // Non-member data gets no items. For members, calculated-member, filter and group items
         // come first, and only the shape-settings changer goes on to the marker list. Each marker
         // item is tagged with the member and its marker, which DD1_MouseDown reads.
         IAPContainer cntnr = null;

         TMember om = AData as TMember;
         if (om == null) return;

         if (om is TCalculatedMember)
         {
            FillEditCalculatedMember(menu, (TCalculatedMember)om);
         }
         TLevel l = om.Level;
         if (l.Hierarchy.AllowFilter)
         {
            FillFilterMenu(l, null, null, menu);
            FillMemberFilter(menu, om);
         }
         DoFillGroupMenu(menu, om.Level, om, null);

         // sender is converted with as and used at once, so it must implement IAPDragItem;
         // anything else throws here.
         if ((sender as IAPDragItem).PanelType != TPivotPanelType.pptChangerShapeSettings)
            return;
         TPivotManager.AddSeparator(menu.Items);
         IList<TMarkerType> list = TCommon.GetStructFields<TMarkerType>();

         // None is removed so a shape member cannot be given an invisible marker.
         list.Remove(TMarkerType.None);
         ToolStripMenuItem a = GetToolStripMenuItem2();
         menu.Items.Add(a);
         Drawer.Grid.CommandSet.Properties[TChartCommandGroup.MarkerTypeForModificator].CallCommand.AssignTo(a);
         TChartSettingSeries tmpTCSS = new TChartSettingSeries();
         cntnr = sender as IAPContainer;

         TDrawData dd = new TDrawData(new SydeMex.Common.TSettings() { Background = System.Drawing.Color.FromArgb(6, 118, 248), BorderColor = System.Drawing.Color.FromArgb(6, 118, 248) });

         dd.Model.BorderWidth = 2;
         dd.Rect = new Rectangle(new Point(5, 5), new Size(10, 10));
         Color clrBack = dd.Background;

         TChartSettingSeries PSS = new TChartSettingSeries();
         bool Standard = Grid.OLAPGridSettings.IsStandardMenu;
         a.DropDown.SuspendLayout();
         foreach (TMarkerType tmp_marker in list)
         {
            // PSS drives the drawn icon; clrBack and dd are shared, so every item uses the same
            // colour and box.
            PSS.Points.View = tmp_marker;
            ToolStripMenuItem DD1 = Grid.InstanceFabrica.GetToolStripMenuItem(true);

            DD1.ImageScaling = ToolStripItemImageScaling.None;
            tmpTCSS.Points.View = tmp_marker;
            System.Drawing.Image im = new System.Drawing.Bitmap(20, 20);
            System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(im);
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            TPlotSeriesesScatters.DrawPoint(gr, PSS, ref clrBack, dd);
            DD1.Image = im;
            DD1.ToolTipText = TCommonChart.GetStringCHART("mnMarker" + tmp_marker.ToString());
            if (Standard)
            {
               DD1.Text = DD1.ToolTipText;
            }
            // Two handlers run on mouse down: the first applies the tagged marker, and the second
            // invalidates the container captured from sender so it repaints.
            DD1.MouseDown += new MouseEventHandler(DD1_MouseDown);
            DD1.Tag = new object[] { AData, tmp_marker };
            DD1.MouseDown +=
               delegate
               {
                  if (cntnr != null)
                     cntnr.Invalidate();
               };
            a.DropDownItems.Add(DD1);
         }
         a.DropDown.PerformLayout();
         a.DropDown.ResumeLayout();
      }

      /// <summary>
      /// Reads the [member, marker] pair stored in Tag, records the marker for the member in the
      /// colour pool and redraws all charts. The local fDrawer hides the field and is read from
      /// Grid.ChartsInternalGrid.
      /// </summary>
      void DD1_MouseDown(object sender, MouseEventArgs e)
      {
         object[] tmpA = (sender as ToolStripMenuItem).Tag as object[];
         TMember tmp_om = (TMember)(tmpA[0]);
         TMarkerType tmp_marker = (TMarkerType)tmpA[1];
         SliceChart fDrawer = Grid.ChartsInternalGrid;
         fDrawer.ColorsPool.SetMarker(tmp_om, tmp_marker);
         fDrawer.InvalidateAllCharts();
         Grid.Refresh();
      }
      /// <summary>
      /// Hierarchies with one level get no item. Otherwise a submenu lists every level, ticked when
      /// visible; a click flips that level's visibility. The loop variable is copied so each
      /// handler flips its own level.
      /// </summary>
      internal override void DoFillExpandAll(ToolStripDropDownMenu APopupMenu, ILevelCell LC, TLevel l)
      {
         if (l.Hierarchy.Levels.Count == 1)
            return;
         AddSeparator(APopupMenu);
         String s = RadarUtils.GetResStr("rsLevelsToShow");
         ToolStripMenuItem ddMI_LevelM = Grid.InstanceFabrica.GetToolStripMenuItem(s, null, false);
         APopupMenu.Items.Add(ddMI_LevelM);
         foreach (TLevel AItem in l.Hierarchy.Levels)
         {
            ToolStripMenuItem ddMI_Level = Grid.InstanceFabrica.GetToolStripMenuItem(AItem.DisplayName, null, false);
            ddMI_Level.Checked = AItem.Visible;
            TLevel level = AItem;
            ddMI_Level.Click +=
               delegate
               {
                  level.Visible = !level.Visible;
               };
            ddMI_LevelM.DropDownItems.Add(ddMI_Level);
         }
      }
      /// <summary>
      /// Records AMeasure in fSelectedMeasure for the DD2... handlers. It builds a Form submenu
      /// with four marker shapes that keep the current pseudo-3D style, and a 3D submenu with four
      /// pseudo-3D styles that keep the current shape. Each item holds its own cloned settings as
      /// the template applied on click.
      /// </summary>
      internal void FillMenuForMeasureInPivot(TMenuToolTip AMenu, TMeasure AMeasure)
      {
         fSelectedMeasure = AMeasure;
         SliceChart sliceChart = (SliceChart)_Grid.GetInternalGrid;
         TChartSettingSeries PSS = Pool.GetPlotSeriesSettingsFor(AMeasure);
         TChartSettingLayer PSL = Pool.GetPlotLayerSettingsFor(AMeasure);
         Bitmap bm = new Bitmap(9, 9);
         TDrawData DD = new TDrawData(PSS);
         DD.Rect = new Rectangle(Point.Empty, bm.Size);
         int coordcount = 1;
         Graphics graphics = Graphics.FromImage(bm);
         graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
         ToolStripMenuItem Dd_1 = Grid.InstanceFabrica.GetToolStripMenuItem("Form", false);
         AMenu.ddToolStrip.Items.Add(Dd_1);
         ToolStripMenuItem Dd_2 = Grid.InstanceFabrica.GetToolStripMenuItem("3D", false);
         AMenu.ddToolStrip.Items.Add(Dd_2);

         ToolStripMenuItem DD2 = Grid.InstanceFabrica.GetToolStripMenuItem(new Bitmap(16, 16), false);
         TMarkerType markerType = TMarkerType.Bagel;
         GetItemMarker(sliceChart, markerType, PSS.Points.Pseudo3d, PSS, bm, coordcount, Dd_1);
         markerType = TMarkerType.Square;
         GetItemMarker(sliceChart, markerType, PSS.Points.Pseudo3d, PSS, bm, coordcount, Dd_1);
         markerType = TMarkerType.Diamond;
         GetItemMarker(sliceChart, markerType, PSS.Points.Pseudo3d, PSS, bm, coordcount, Dd_1);
         markerType = TMarkerType.Bubble;
         GetItemMarker(sliceChart, markerType, PSS.Points.Pseudo3d, PSS, bm, coordcount, Dd_1);

         GetItemMarker(sliceChart, PSS.Points.View, TChartPseudo3dBubbles.cspGlare, PSS, bm, coordcount, Dd_2);
         GetItemMarker(sliceChart, PSS.Points.View, TChartPseudo3dBubbles.cspGrad, PSS, bm, coordcount, Dd_2);
         GetItemMarker(sliceChart, PSS.Points.View, TChartPseudo3dBubbles.cspUpDownLight, PSS, bm, coordcount, Dd_2);
         GetItemMarker(sliceChart, PSS.Points.View, TChartPseudo3dBubbles.cspUpGlare, PSS, bm, coordcount, Dd_2);
         AMenu.ddToolStrip.RefreshSize();

      }

      /// <summary>
      /// The settings are cloned so the stored series is untouched. The preview image is rendered
      /// from the clone before the bar style is set, and the clone with that style goes into Tag
      /// for DD2_MouseDown. The item just added is the last in the list, and only its AutoSize is
      /// turned off.
      /// </summary>
      private ToolStripMenuItem GetItemBar(SliceChart sliceChart, TChartBarsStyles TBS, TChartSettingSeries PSS, Bitmap bm, int coordcount, ToolStripMenuItem Dd_1)
      {
         TChartSettingSeries PSS1 = (TChartSettingSeries)PSS.Clone();

         ToolStripMenuItem DD2 = Grid.InstanceFabrica.GetToolStripMenuItem(TCommonGC.GetNewImage(sliceChart, TChartView.pvBar, PSS1, bm.Size, coordcount), false);
         PSS1.Bars.Pseudo3d = TBS;
         DD2.Tag = PSS1;
         DD2.MouseDown += new MouseEventHandler(DD2_MouseDown);
         Dd_1.DropDownItems.Add(DD2);
         Dd_1.DropDownItems[Dd_1.DropDownItems.Count - 1].AutoSize = false;
         return DD2;
      }

      /// <summary>
      /// Only TddMenuItem senders are handled, and the bar style is written to the measure stored
      /// by the last FillMenuForMeasureInPivot call.
      /// </summary>
      private void DD2_MouseDown(object sender, MouseEventArgs e)
      {
         TddMenuItem mi = sender as TddMenuItem;
         if (mi != null)
            ChangeSeriesBarTypeForMeasure(fSelectedMeasure, (TChartSettingSeries)(mi.Tag));
      }

      /// <summary>
      /// Same pattern as GetItemBar for the line view, with DD2i_MouseDown applying the template.
      /// </summary>
      private ToolStripMenuItem GetItemMarkerLine(SliceChart sliceChart, TLinesView tmp_view, TChartSettingSeries PSS, Bitmap bm, int coordcount, ToolStripMenuItem Dd_1)
      {
         TChartSettingSeries PSS1 = (TChartSettingSeries)PSS.Clone();

         ToolStripMenuItem DD2 = Grid.InstanceFabrica.GetToolStripMenuItem(TCommonGC.GetNewImage(sliceChart, TChartView.pvLine, PSS1, bm.Size, coordcount), false);
         PSS1.Lines.View = tmp_view;
         DD2.Tag = PSS1;
         DD2.MouseDown += new MouseEventHandler(DD2i_MouseDown);
         Dd_1.DropDownItems.Add(DD2);
         Dd_1.DropDownItems[Dd_1.DropDownItems.Count - 1].AutoSize = false;
         return DD2;
      }

      private void DD2i_MouseDown(object sender, MouseEventArgs e)
      {
         TddMenuItem mi = sender as TddMenuItem;
         if (mi != null)
            ChangeSeriesLineTypeForMeasure(fSelectedMeasure, (TChartSettingSeries)(mi.Tag));
      }


      /// <summary>
      /// Same pattern for marker shape and pseudo-3D style, with DD2m_MouseDown applying the
      /// template.
      /// </summary>
      private ToolStripMenuItem GetItemMarker(SliceChart sliceChart, TMarkerType tmpMarker, TChartPseudo3dBubbles TCB, TChartSettingSeries PSS, Bitmap bm, int coordcount, ToolStripMenuItem Dd_1)
      {
         TChartSettingSeries PSS1 = (TChartSettingSeries)PSS.Clone();

         ToolStripMenuItem DD2 = Grid.InstanceFabrica.GetToolStripMenuItem(TCommonGC.GetNewImage(sliceChart, TChartView.pvPoint, PSS1, bm.Size, coordcount), false);
         PSS1.Points.View = tmpMarker;
         PSS1.Points.Pseudo3d = TCB;
         DD2.Tag = PSS1;
         DD2.MouseDown += new MouseEventHandler(DD2m_MouseDown);
         Dd_1.DropDownItems.Add(DD2);
         Dd_1.DropDownItems[Dd_1.DropDownItems.Count - 1].AutoSize = false;
         return DD2;
      }

      private void DD2m_MouseDown(object sender, MouseEventArgs e)
      {
         TddMenuItem mi = sender as TddMenuItem;
         if (mi != null)
            ChangeSeriesPointTypeForMeasure(fSelectedMeasure, (TChartSettingSeries)(mi.Tag));
      }
      #region work toolstrip
      /// <summary>
      /// Rebuilds the adaptive toolbar with the bubble, line, bar and pie groups in that order.
      /// IsStandardMenu is forced to false while the items are built and restored to its previous
      /// value afterwards.
      /// </summary>
      public void FillAdvancedMenuForChart(TAdaptiveMenu AMenu)
      {

         AMenu.ddToolStrip.Items.Clear();
         bool Standard = this.Grid.OLAPGridSettings.IsStandardMenu;
         this.Grid.OLAPGridSettings.IsStandardMenu = false;

         FillItem(AMenu, TChartCommandGroup.BeautyBubble);
         FillItem(AMenu, TChartCommandGroup.BeautyLine);
         FillItem(AMenu, TChartCommandGroup.BeautyBar);
         FillItem(AMenu, TChartCommandGroup.Pie);
         AMenu.ddToolStrip.RefreshSize();
         this.Grid.OLAPGridSettings.IsStandardMenu = Standard;

      }
      /// <summary>
      /// Hover marks the item as the pivot manager's focused container for highlighting. Releasing
      /// the mouse on an item without drop-down entries detaches the adaptive menu, closing it.
      /// </summary>
      private void AdjustIconProgram(ToolStripItem a)
      {
         a.MouseEnter += new EventHandler(a_MouseEnter);
         a.MouseLeave += new EventHandler(a_MouseLeave);
         a.MouseUp += new MouseEventHandler(a_MouseUp);
      }

      private void a_MouseUp(object sender, MouseEventArgs e)
      {
         ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
         if (menuItem == null)
            return;
         if (menuItem.DropDown.Items.Count == 0)
         {
            Grid.ChartsInternalGrid.AdaptiveMenu.Parent = null;
         }

      }

      private void a_MouseLeave(object sender, EventArgs e)
      {
         Grid.PivotManager.FocusedContainer = null;
      }

      private void a_MouseEnter(object sender, EventArgs e)
      {
         ToolStripItem a = sender as ToolStripItem;
         if (a != null)
         {
            Grid.PivotManager.FocusedContainer = sender;
            a.Invalidate();
         }
      }
      internal virtual void FillItem(TAdaptiveMenu AMenu, TChartCommandGroup commandGroup)
      {
         FillItem(AMenu, commandGroup, null);
      }

      /// <summary>
      /// Adds one toolbar button for a group, optionally using a given drop-down, plus one
      /// drop-down item per command. A command without its own toolstrip item gets a fresh menu
      /// item, disabled when the command is disabled, before AssignTo fills it.
      /// </summary>
      internal void FillItem(TAdaptiveMenu AMenu, TChartCommandGroup commandGroup, ToolStripDropDown ADD)
      {
         TChartCommandCollection CommandCollection = CommandSet.Properties[commandGroup];
         ToolStripMenuItem Main;
         Main = Grid.InstanceFabrica.GetToolStripButton();
         if (ADD != null)
            Main.DropDown = ADD;
         AdjustIconProgram(Main);
         CommandCollection.CallCommand.AssignTo(Main, false);
         AMenu.ddToolStrip.Items.Add(Main);
         ToolStripItem b = null;
         ToolStripMenuItem MainItem = Grid.InstanceFabrica.GetToolStripMenuItem(false);
         Main.DropDown.SuspendLayout();
         foreach (TChartCommand item in CommandCollection)
         {
            MainItem = Grid.InstanceFabrica.GetToolStripMenuItem(true);
            MainItem.AutoSize = false;
            MainItem.MouseUp += new MouseEventHandler(AMenu.ddMI_MouseUp);
            MainItem.ImageScaling = ToolStripItemImageScaling.None;

            if (item.GetToolStripItem == null)
            {
               if (!item.Enabled)
               {
                  MainItem.Enabled = false;
               }
               b = MainItem;
            }
            b = item.AssignTo(b, false);
            AdjustIconProgram(b);
            Main.DropDownItems.Add(b);
         }
         Main.DropDown.ResumeLayout();
         // The items follow their commands again as the drop-down opens and after its own button
         // ran: the view may have changed since the menu was filled (the Points button turns the
         // points on, which enables the markers).
         EventHandler follow = delegate
         {
            // The index walks the commands and the drop-down items side by side, so each command
            // must have added exactly one item, in order.
            int i = 0;
            foreach (TChartCommand item in CommandCollection)
            {
               if (item.GetToolStripItem == null)
                  Main.DropDownItems[i].Enabled = item.Enabled;
               i++;
            }
         };
         Main.DropDownOpening += follow;
         Main.Click += follow;
      }
      #endregion
      /// <summary>
      /// With a selection, offers filtering to the selected points, cube drillthrough and rowset
      /// actions, underlying data, drillthrough when the cube supports array drillthrough, and
      /// measure show modes for the measures and hierarchies involved. Without a selection nothing
      /// follows the separator.
      /// </summary>
      public void FillContextMenuForPoint(ContextMenuStrip menu, IChartable AChartArea, IList<TChartCellDetails> ASelectedDetails, IList<TChartPoint> APoints)
      {
         AddSeparator(menu.Items);

         if ((ASelectedDetails != null) && (ASelectedDetails.Count > 0))
         {
            ToolStripMenuItem it = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("mnFilterSelection"), fbmpFltrSel, false);
            menu.Items.Add(it);
            it.Click +=
               delegate
               {
                  List<ICubeAddress> addr = new List<ICubeAddress>();
                  foreach (TChartCellDetails chcd in ASelectedDetails)
                  {
                     addr.Add(chcd.Address);
                  }
                  _Grid.FilterPoints(addr);
               };
            List<TCubeAction> acts = new List<TCubeAction>();
            Dictionary<string, int> dic = new Dictionary<string, int>();

            // An action name seen a second time is removed and blocked through dic, so only names
            // found exactly once across the selected details are offered. Example: X from two
            // points and Y from one point leaves only Y. The sorted dictionary orders the items by
            // name.
            SortedDictionary<string, TCubeAction> dd = new SortedDictionary<string, TCubeAction>();

            foreach (TChartCellDetails item2 in ASelectedDetails)
            {
               foreach (TCubeAction item in item2.Series.Area.Cell.Actions(item2))
               {
                  if (item.ActionType == TCubeActionType.csDrillthrough || item.ActionType == TCubeActionType.caRowset)
                  {
                     if (!dic.ContainsKey(item.ActionName))
                     {
                        if (dd.ContainsKey(item.ActionName))
                        {
                           dic.Add(item.ActionName, 0);
                           dd.Remove(item.ActionName);
                        }
                        else
                        {
                           dd.Add(item.ActionName, item);
                        }
                     }
                  }
               }
            }
            if (dd.Count > 0)
            {
               AddSeparator(menu);
             foreach (TCubeAction item in dd.Values)
               {
                  // Copied so each click uses its own action. The drillthrough rows fill dt inside
                  // ds; the grid's drillthrough handler receives the DataSet when present, and
                  // otherwise a dialog shows the table.
                  TCubeAction ca = item;
                  it = Grid.InstanceFabrica.GetToolStripMenuItem(ca.Caption + " (" + ca.ActionName + ")", false);
                  menu.Items.Add(it);
                  it.Click +=
                     delegate
                     {
                        DataSet ds = new DataSet ();
                        DataTable dt = new DataTable();
                        ds.Tables.Add(dt);
                        this._Grid.Engine.Drillthrough(dt, ca.Expression);
                        if (_Grid.PresentDrillthrough())
                        {
                           DrillthroughActionArgs dtargs =  new DrillthroughActionArgs(ds);
                           _Grid.Drillthrough(dtargs);
                        }
                        else
                        {
                           TfmDrillthrough fm = new TfmDrillthrough() { Text = ca.ActionName, DataSource = dt };
                           fm.ShowDialog();
                        }
                     };
               }
            }

            it = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("mnShowUnderlying"), TCommonGC.GetResBitmap("Show_underlining"), false);
            menu.Items.Add(it);
            it.Click +=
               delegate
               {
                  rsShowUnderlyingData rsSUD = new rsShowUnderlyingData();
                  rsSUD.Initialize(ASelectedDetails, this.Grid);
                  rsSUD.ShowDialog();
               };

            // Distinct X and Y measures and distinct hierarchies of the selected addresses are
            // gathered for the show-mode menu, and the addresses for array drillthrough.
            List<TMeasure> ml = new List<TMeasure>();
            List<THierarchy> lh = new List<THierarchy>();

            List<ICubeAddress> addr2 = new List<ICubeAddress>(ASelectedDetails.Count);

            foreach (TChartCellDetails chcd in ASelectedDetails)
            {
               if ((chcd.XMeasure != null) && (!ml.Contains(chcd.XMeasure)))
                  ml.Add(chcd.XMeasure);
               if ((chcd.YMeasure != null) && (!ml.Contains(chcd.YMeasure)))
                  ml.Add(chcd.YMeasure);
               foreach (TMember tm in chcd.Address.FLevelsAndMembers.Values)
               {
                  THierarchy li = tm.Level.Hierarchy;
                  if (!lh.Contains(li))
                     lh.Add(li);
               }
               addr2.Add(chcd.Address);
            }
            IArrayDrilltrough cube = Grid.Cube as IArrayDrilltrough;
            if (cube != null)
            {
               it = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsDrillthrough"), TCommonGC.GetResBitmap("Show_underlining"), false);
               menu.Items.Add(it);

               it.Click +=
                  delegate
                  {

                     DataSet ds = new DataSet();

                     DataTable dt = new DataTable();
                     ds.Tables.Add(dt);
                     cube.Drillthrough(addr2, ml, dt, 0, null, TDrillThroughMethod.EntireSchemaMembers);
                     if (Grid.PresentDrillthrough())
                     {
                        DrillthroughActionArgs dtargs =
                           new DrillthroughActionArgs(ds);
                        Grid.Drillthrough(dtargs);
                     }
                     else
                     {
                        RadarUtils.DrillthroughShowDialog(dt);
                     }

                  };
            }
            FillMeasureModesMenu(menu, ml, lh);
         }
         TOLAPChartSettingAppearance pls = Pool.GetPlotSettingsFor(AChartArea);
      }
      /// <summary>
      /// Returns without adding anything when there are no points; otherwise the menu gets a
      /// separator.
      /// </summary>
      private void HandleMeasures(ContextMenuStrip a, IList<TChartPoint> APoints)
      {
         if (APoints.Count < 1)
            return;
         APoints[0].ChartSeries.PlotLayer.PlotLayers.Adaptor.Trends.ContainsKey(APoints[0].ChartSeries);

         AddSeparator(a);

      }
      /// <summary>
      /// For each measure, a submenu appears only when it has more than one native mode, preceded
      /// by one shared separator. The first visible mode is ticked, and a click shows the chosen
      /// mode and hides the previously visible one. If no mode is visible afterwards, the first
      /// mode is shown. With hierarchies given, intelligence items are added, and the submenu is
      /// added late if only those filled it.
      /// </summary>
      protected override void FillMeasureModesMenu(ToolStripDropDownMenu menu, IList<TMeasure> ml, List<THierarchy> lh)
      {
         bool sep = false;
         foreach (TMeasure im in ml)
         {
            // its drop-down keeps the margin where the mode in effect is ticked
            ToolStripMenuItem Subitem = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsShowMeasureAs", im.DisplayName), TCommonGC.GetResBitmap("ShowSalesCount"), true);

            Subitem.Image = TCommonGC.GetResBitmap("ShowSalesCount");
            bool showed = false;
            IList<TMeasureShowMode> modes = im.ShowModes.NativeModes;

            if (modes.Count > 1)
            {
               if (!sep)
               {
                  AddSeparator(menu);
                  sep = true;
               }
               menu.Items.Add(Subitem);
               showed = true;
               foreach (TMeasureShowMode mode in modes)
               {
                  TMeasureShowMode msm = mode;
                  ToolStripMenuItem tmsi = Grid.InstanceFabrica.GetToolStripMenuItem(msm.Caption, false);
                  if (msm.Visible && im.ShowModes.FirstVisibleMode == msm)
                  {
                     tmsi.Checked = true;
                  }
                  Subitem.DropDownItems.Add(tmsi);
                  tmsi.Click +=
                     delegate
                     {
                        Grid.BeginUpdate();
                        TMeasureShowMode msmVi = msm.Measure.ShowModes.FirstVisibleMode;

                        TMeasureShowMode msmT = msm;
                        {
                           msmT.Visible = true;
                           msmVi.Visible = false;
                           if (msm.Measure.ShowModes.FirstVisibleMode == null)
                              msm.Measure.ShowModes[0].Visible = true;
                        }

                        Grid.EndUpdate();
                     };
               }
            }
            if (lh != null)
            {
               FillIntelligenceMenu(Subitem, im, lh);
               if (Subitem.DropDownItems.Count > 0 && !showed)
                  menu.Items.Add(Subitem);
            }
         }
      }
      /// <summary>
      /// Заполняет контекстное меню для настроек осей графика
      /// </summary>
      public void FillContextMenuForAxis(ContextMenuStrip menu, TPlotAxis APlotAxis, object AData)
      {
         // Axes whose descriptor is a level get sort, aggregation, expand, filter and member
         // items. Axes described by a measure or measure group get an edit item when exactly one
         // calculated measure with an expression is on them, followed by its show modes.
         TChartSettingAxis pls = GetSettingAxis(APlotAxis);

         if (APlotAxis.ChartAxis != null && APlotAxis.ChartAxis.Descriptor != null && APlotAxis.ChartAxis.Descriptor.DescriptorObject is TLevel)
         {
            TLevel l = (TLevel)APlotAxis.ChartAxis.Descriptor.DescriptorObject;
            if (l.Hierarchy.AllowResort)
               DoFillSortDirection(menu, l);
            DoFillAggregationRule(menu, l);
            DoFillExpandAll(menu, null, l);
            if (l.Hierarchy.AllowFilter)
               FillFilterMenu(l, null, null, menu);
            if (AData is TMember)
            {
               TMember m = (TMember)AData;
               if (m is TCalculatedMember)
               {
                  TCalculatedMember calc = (TCalculatedMember)m;
                  FillEditCalculatedMember(menu, calc);
               }
               if (l.Hierarchy.AllowFilter)
                  FillMemberFilter(menu, (TMember)AData);
               DoFillGroupMenu(menu, m.Level, m, null);
            }

         }
         if (APlotAxis.ChartAxis != null && APlotAxis.ChartAxis.Descriptor != null)
         {
            List<TMeasure> l = new List<TMeasure>();
            if (APlotAxis.ChartAxis.Descriptor.DescriptorObject is TMeasure)
            {
               l.Add((TMeasure)(APlotAxis.ChartAxis.Descriptor.DescriptorObject));
            }

            if (APlotAxis.ChartAxis.Descriptor.DescriptorObject is TMeasureGroup)
            {
               l.AddRange((TMeasureGroup)(APlotAxis.ChartAxis.Descriptor.DescriptorObject));
            }
            if (l.Count == 1)
            {
               TMeasure m = l[0];
               if (m.AggregateFunction == TFunction.stCalculated && !string.IsNullOrEmpty(m.Expression))
               {
                  ToolStripMenuItem ddmi_0 = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("rsEditCalcMeasure"), false);
                  menu.Items.Add(ddmi_0);
                  TFormulaEditor.AssignEditCommand(ddmi_0, this.Grid, m);
                  AddSeparator(menu);
               }
            }
            FillMeasureModesMenu(menu, l, null);
         }
      }
      /// <summary>
      ///Заполняет контекстное меню для Серии графика
      /// </summary>
      /// <param name="menu">Контекстное меню</param>
      /// <param name="AChartSeries">Серия</param>
      public void FillContextMenuForSeries(ToolStripDropDownMenu menu, TOLAPChartSeries AChartSeries)
      {
         // The series item shows a 9 by 9 swatch filled with the background and outlined with a
         // 2-pixel border at (1,1) sized 7 by 7. Its submenu holds background, border and size
         // items and a view submenu that depends on the group's chart view.
         TMeasureGroup measureGroup = GetMeasureGroup(AChartSeries);
         TChartView cView = Pool.GetPlotLayerSettingsFor(measureGroup).ChartView;

         TChartSettingSeries PSS = Pool.GetPlotSeriesSettingsFor(AChartSeries, false);
         Bitmap bm = new Bitmap(9, 9);
         Graphics graphics = Graphics.FromImage(bm);
         graphics.FillRectangle(new SolidBrush(PSS.Background), new Rectangle(0, 0, 9, 9));
         Pen borderPen = new Pen(PSS.BorderColor);
         borderPen.Width = 2;
         graphics.DrawRectangle(borderPen, new Rectangle(1, 1, 7, 7));
         ToolStripMenuItem it = Grid.InstanceFabrica.GetToolStripMenuItem(AChartSeries.UniqueName, bm, false);
         it.ImageScaling = ToolStripItemImageScaling.None;
         it.ImageAlign = ContentAlignment.MiddleCenter;
         menu.Items.Add(it);
         ToolStripMenuItem DD1 = it;
         ToolStripMenuItem iMI;

         iMI = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("exprt_StyleBackColor"), false);
         iMI.Click +=
            delegate
            {
               ChangeSeriesBackColor(measureGroup, AChartSeries);
            };
         DD1.DropDownItems.Add(iMI);


         iMI = Grid.InstanceFabrica.GetToolStripMenuItem(RadarUtils.GetResStr("exprt_BorderColor"), false);
         iMI.Click +=
            delegate
            {
               ChangeSeriesBorderColor(measureGroup, AChartSeries);
            };


         DD1.DropDownItems.Add(iMI);
         iMI = Grid.InstanceFabrica.GetToolStripMenuItem("SizeValue", false);
         iMI.Click +=
            delegate
            {
               ChangeSeriesSize(measureGroup, AChartSeries);
            };


         DD1.DropDownItems.Add(iMI);
         //--PointView
         AddSeparator(DD1.DropDownItems);
         it = Grid.InstanceFabrica.GetToolStripMenuItem("Type of view", false);
         DD1.DropDownItems.Add(it);
         // Line view lists line, spline and step; every view other than line and bar lists four
         // marker shapes; bar view removes the submenu again, because bars get neither choice
         // here.
         switch (cView)
         {
            case TChartView.pvLine:
               {
                  it.Text = "Line";
                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Line", false);

                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesLineType(measureGroup, AChartSeries, TLinesView.Line);
                     };

                  it.DropDownItems.Add(iMI);

                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Spline", false);

                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesLineType(measureGroup, AChartSeries, TLinesView.Spline);
                     };

                  it.DropDownItems.Add(iMI);


                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Step", false);

                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesLineType(measureGroup, AChartSeries, TLinesView.Step);
                     };

                  it.DropDownItems.Add(iMI);
                  break;
               }
            default:
               {
                  it.Text = "View";
                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Circle", false);
                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesPointType(measureGroup, AChartSeries, TMarkerType.Bagel);
                     };
                  it.DropDownItems.Add(iMI);
                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Boamond", false);
                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesPointType(measureGroup, AChartSeries, TMarkerType.Diamond);
                     };
                  it.DropDownItems.Add(iMI);
                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Square", false);

                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesPointType(measureGroup, AChartSeries, TMarkerType.Square);
                     };

                  it.DropDownItems.Add(iMI);
                  iMI = Grid.InstanceFabrica.GetToolStripMenuItem("Bubble", false);

                  iMI.Click +=
                     delegate
                     {
                        ChangeSeriesPointType(measureGroup, AChartSeries, TMarkerType.Bubble);
                     };

                  it.DropDownItems.Add(iMI);
                  break;
               }
            case TChartView.pvBar:
               {
                  DD1.DropDownItems.Remove(it);
                  break;
               }

         }


      }
      /// <summary>
      /// Представляет заполнение контестного меню для перетаскиваемого взаимодействия
      /// </summary>
      /// <param name="menu">Контекстное меню</param>
      /// <param name="item">Перемещаемый объект</param>
      internal override void FillContextMenuForHierarchy(ContextMenuStrip menu, IAPDragItem item)
      {
         base.FillContextMenuForHierarchy(menu, item);
      }
      /// <summary>
      /// Представляет заполнение контестного меню для перетаскиваемого взаимодействия
      /// </summary>
      /// <param name="AMenu">Контекстное меню</param>
      /// <param name="AItem">Перемещаемый объект</param>
      /// <summary>
      /// True when AMeasure is in one of the Y axis measure groups.
      /// </summary>
      private bool PresentMeasureY(TMeasure AMeasure)
      {
         return Grid.FLayout.fYAxisMeasures.Exists(g => g.Contains(AMeasure));
      }

      /// <summary>
      /// True when AMeasure is the X axis measure.
      /// </summary>
      private bool PresentMeasureX(TMeasure AMeasure)
      {
         return Grid.FLayout.fXAxisMeasure == AMeasure;
      }

      /// <summary>
      /// After the base items, offers trends, show modes, moving to rows unless the measure is in
      /// the row panel or a Y group, and moving to columns unless it is in the column panel or is
      /// the X measure. Colour and size changers, the tree, the marker-type group and a colour item
      /// follow, each offered only where it applies.
      /// </summary>
      internal override void FillContextMenuForMeasure(ContextMenuStrip AMenu, IAPDragItem AItem)
      {
         base.FillContextMenuForMeasure(AMenu, AItem);
         TMeasure m = TryConvertToMeasure(AItem.Data);
         if (m == null)
            return;
         HandleLayerTrend(AMenu, m);
         FillMeasureModesMenu(AMenu, new TMeasure[] { m }, null);
         AddSeparator(AMenu.Items);
         ToolStripMenuItem it;
         if (AItem.PanelType != TPivotPanelType.pptRow && !PresentMeasureY(m))
               {
                  it = Grid.InstanceFabrica.GetToolStripMenuItem();
                  it.Image = TCommonWF.GetResBitmap("PivotRow");
                  it.Text = RadarUtils.GetResStr("repMoveToRow");
                  it.Click +=
                     delegate
                     {
                        DragDroper.InsertMeasureTo(m, TLayoutArea.laRow, TDragDroper.GerAreaItem(AItem));
                     };
                  AMenu.Items.Add(it);
               }
         if (AItem.PanelType != TPivotPanelType.pptCol && !PresentMeasureX(m))
         {
            it = Grid.InstanceFabrica.GetToolStripMenuItem();
            it.Image = TCommonWF.GetResBitmap("PivotColumn");
            it.Text = RadarUtils.GetResStr("repMoveToCol");
            it.Click +=
               delegate
               {
                  DragDroper.InsertMeasureTo(m, TLayoutArea.laColumn, TDragDroper.GerAreaItem(AItem));
               };
            AMenu.Items.Add(it);
         }
         TPivotManager.AddSeparator(AMenu.Items);
         if (AItem.PanelType != TPivotPanelType.pptChangerColor)
         {
            it = Grid.InstanceFabrica.GetToolStripMenuItem();
            it.Image = TCommonWF.GetResBitmap("PivotColor");
            it.Text = RadarUtils.GetResStr("repMoveToColorChanger");
            it.Click +=
               delegate
               {
                  DragDroper.InsertMeasureTo(m, TLayoutArea.laColor, TDragDroper.GerAreaItem(AItem));
               };
            AMenu.Items.Add(it);
         }
         if (AItem.PanelType != TPivotPanelType.pptChangerSize)
         {
            it = Grid.InstanceFabrica.GetToolStripMenuItem();
            it.Image = TCommonWF.GetResBitmap("PivotSize");
            it.Text = RadarUtils.GetResStr("repMoveToSizeChanger");
            it.Click +=
               delegate
               {
                  DragDroper.InsertMeasureTo(m, TLayoutArea.laSize, TDragDroper.GerAreaItem(AItem));
               };
            AMenu.Items.Add(it);
         }
         if (AItem.PanelType != TPivotPanelType.pptTree)
         {
            TPivotManager.AddSeparator(AMenu.Items);
            it = Grid.InstanceFabrica.GetToolStripMenuItem();
            it.Image = TCommonWF.GetResBitmap("PivotTree");
            it.Text = RadarUtils.GetResStr("repRemoveToTree");
            it.Click +=
               delegate
               {
                  DragDroper.RemoveMeasure(m, AItem.PanelType);
               };
            AMenu.Items.Add(it);
         }
         if (PresentMeasure(m))
         {
            TPivotManager.AddSeparator(AMenu.Items);
            ToolStripMenuItem mit = FillGroupMenu(AMenu, TChartCommandGroup.MarkerType);
            mit = Grid.InstanceFabrica.GetToolStripMenuItem();
            mit.Image = TCommonWF.GetResBitmap("PivotTree");
            mit.Text = RadarUtils.GetResStr("exprt_Color") + " ...";
            TChartSettingSeries PSS = null;
            // The X-axis measure reads its settings through GetPlotSeriesSettingsForUnique, the
            // same call the click handler repeats.
            if (Grid.AxesLayout.fXAxisMeasure == m)
            {
               PSS = Pool.GetPlotSeriesSettingsForUnique(m);
            }
            else
            {
               PSS = Pool.GetPlotSeriesSettingsFor(m);
            }
            mit.Image = TCommonGC.GetNewImage(this.Grid.ChartsInternalGrid, TChartView.pvPoint, PSS, new Size(16, 16), 2);
            mit.ImageScaling = ToolStripItemImageScaling.None;
            // Disabled when colours come from a hierarchy on the colour axis, because the members
            // then decide series colours.
            mit.Enabled = !(Grid.AxesLayout.ColorAxis is THierarchy);
            mit.Click +=
               delegate
               {
                  TChartSettingSeries settings = null;
                  if (Grid.AxesLayout.fXAxisMeasure == m)
                  {
                     settings = Pool.GetPlotSeriesSettingsForUnique(m);
                  }
                  else
                  {
                     settings = Pool.GetPlotSeriesSettingsFor(m);
                  }

                  // After the dialog recolours the settings, the pool also records the colour
                  // against the measure.
                  TOLAPPivotManagerChart.ChangeColorSeries(Grid, settings);
                  Pool.SetColor(m, settings.Background);
               };
            AMenu.Items.Add(mit);
         }
      }
      /// <summary>
      /// Hidden measures get no trend items unless they are the X measure, and the X measure gets
      /// none while Y measures exist. With a trend bound, the menu offers its colour, a type list
      /// with the current type disabled, and removal; without one, it offers an Add list of every
      /// trend type.
      /// </summary>
      private void HandleLayerTrend(ContextMenuStrip a, TMeasure m)
      {
         if (!m.Visible && this.Grid.AxesLayout.XAxis != m)
            return;
         if (this.Grid.AxesLayout.XAxis != null && this.Grid.AxesLayout.YAxis.Count > 0 && this.Grid.AxesLayout.XAxis == m)
            return;
         SliceChart grid = Grid.ChartsInternalGrid;
         TTrendPool pool = grid.TrendPool;
         TTrendPool.TTrendBind bind = pool.GetBind(m);

         ToolStripMenuItem xm;
         if (bind != null)
         {
            TPivotManager.AddSeparator(a);
            xm = Grid.InstanceFabrica.GetToolStripMenuItem();
            xm.Text = RadarUtils.GetResStr("rsTrendColor");
            xm.Click += delegate
                        {
                           // The colour dialog starts from the series background, not the trend's
                           // colour. The result goes to every trend whose parent series is bound,
                           // or to all trends of the measure's adaptors when it is the X measure.
                           Color col = grid.SettingsPool.GetPlotSeriesSettingsForBothAxis(m).Background;
                           col = DialogAll.ShowDialog(col);
                           bind.Color = col;
                           Grid.BeginUpdate();
                           foreach (TChartAdaptor adaptor in grid.GetAdaptors(m))
                           {
                              foreach (SydeMex.CommonChart.TTrend trend in adaptor.Trends.Values)
                              {
                                 if(bind.IsValidBindTo(trend.ParentSeries) || this.Grid.AxesLayout.XAxis==m)
                                    bind.AssignToTrend(trend);
                              }
                           }
                           Grid.EndUpdate();
                           grid.Invalidate();
                        };
            a.Items.Add(xm);
            ToolStripMenuItem xm2 = Grid.InstanceFabrica.GetToolStripMenuItem();
            xm2.Text = RadarUtils.GetResStr("rsTrendType");
            a.Items.Add(xm2);
            foreach (TrendType tt in TCommon.GetStructFields<TrendType>())
            {
               // Copied so each click applies its own trend type.
               TrendType trendtype = tt;
               xm = Grid.InstanceFabrica.GetToolStripMenuItem();
               xm.Text = TCommon.GetDescription(trendtype);
               xm.Click += delegate
                           {
                              Grid.BeginUpdate();
                              bind.TrendType = trendtype;
                              Grid.EndUpdate();
                              grid.Invalidate();
                           };
               xm.Enabled = !(bind.TrendType == trendtype);
               xm2.DropDownItems.Add(xm);
            }
            xm = Grid.InstanceFabrica.GetToolStripMenuItem();
            xm.Text = RadarUtils.GetResStr("rsTrendRemove");
            xm.Click += delegate
                        {
                           Grid.BeginUpdate();
                           bind = pool.Remove(m);
                           Grid.EndUpdate();
                           grid.Invalidate();
                        };
            a.Items.Add(xm);
         }
         else
         {
            TPivotManager.AddSeparator(a);
            ToolStripMenuItem xm2 = Grid.InstanceFabrica.GetToolStripMenuItem();
            xm2.Text = RadarUtils.GetResStr("rsTrendAdd");
            a.Items.Add(xm2);
            foreach (TrendType tt in TCommon.GetStructFields<TrendType>())
            {
               TrendType trendtype = tt;
               xm = Grid.InstanceFabrica.GetToolStripMenuItem();
               xm.Text = TCommon.GetDescription(trendtype);
               xm.Click += delegate
                           {
                              Grid.BeginUpdate();
                              bind = pool.AddBindTo(m, trendtype);
                              Grid.EndUpdate();
                              grid.Invalidate();
                           };
               xm2.DropDownItems.Add(xm);
            }
         }
         AddSeparator(a.Items);

      }
      /// <summary>
      /// Builds the command set on demand when it is still empty, then adds one item for the
      /// group's call command and one child per command, and returns the parent item.
      /// </summary>
      private ToolStripMenuItem FillGroupMenu(ContextMenuStrip a, TChartCommandGroup commandGroup)
      {
         if (CommandSet.Properties.Count == 0)
         {
            FillCommands(null);
         }
         TChartCommandCollection commandCollection = CommandSet.Properties[commandGroup];

         ToolStripMenuItem MainItem = Grid.InstanceFabrica.GetToolStripMenuItem(false);

         a.Items.Add(MainItem);

         commandCollection.CallCommand.AssignTo(MainItem);

         foreach (TChartCommand item in commandCollection)
         {
            ToolStripMenuItem MainItem1 = Grid.InstanceFabrica.GetToolStripMenuItem(false);
            MainItem.DropDownItems.Add(MainItem1);
            item.AssignTo(MainItem1, true);
         }
         return MainItem;
      }
      /// <summary>
      /// Nothing changes unless the dialog returns a different colour. The new colour is stored and
      /// announced, every adaptor is invalidated, and the Y axis is invalidated only when some Y
      /// group holds more than one measure. Example: groups {A} and {B, C} invalidate it.
      /// </summary>
      internal static void ChangeColorSeries(TOLAPChartbase AGrid, TChartSettingSeries PSS)
      {
         Color cdMyDialo;
         cdMyDialo = PSS.Background;
         cdMyDialo = DialogAll.ShowDialog(PSS.Background);
         if (PSS.Background != cdMyDialo)
         {
            PSS.Background = cdMyDialo;
            PSS.Changed();
            foreach (TChartAdaptor adaptor in AGrid.ChartsInternalGrid.GetAdaptors(null))
            {
               adaptor.InvalidateImage();
            }

            bool c_n = false;
            foreach (TMeasureGroup item in AGrid.AxesLayout.fYAxisMeasures)
            {
               if (item.Count > 1)
               {
                  c_n = true;
                  break;
               }
            }
            if (c_n)
            {
               AGrid.ChartsInternalGrid.InvalidateAxisY();
            }
            AGrid.ChartsInternalGrid.Refresh();
         }
      }

      #endregion
      #region Measure

      /// <summary>
      /// Set by FillMenuForMeasureInPivot and read by the DD2... mouse handlers, so they act on the
      /// measure of the most recently built menu.
      /// </summary>
      TMeasure fSelectedMeasure;


      /// <summary>
      /// Unlike FillGroupMenu it does not build the command set on demand, so FillCommands must
      /// have run. It uses the items that AssignTo returns, and casts the parent to
      /// ToolStripMenuItem, so AssignTo must return one.
      /// </summary>
      void FillGroupMenuN(ContextMenuStrip a, TChartCommandGroup commandGroup)
      {
         TChartCommandCollection commandCollection = CommandSet.Properties[commandGroup];
         ToolStripItem MainItem = Grid.InstanceFabrica.GetToolStripMenuItem();
         MainItem = commandCollection.CallCommand.AssignTo(MainItem);
         a.Items.Add(MainItem);
         ToolStripMenuItem MainMenuItem = (ToolStripMenuItem)MainItem;
         MainMenuItem.DropDown.SuspendLayout();
         foreach (TChartCommand item in commandCollection)
         {
            ToolStripItem MainItem1 = Grid.InstanceFabrica.GetToolStripMenuItem();
            MainItem1 = item.AssignTo(MainItem1);
            MainMenuItem.DropDownItems.Add(MainItem1);
         }
         MainMenuItem.DropDown.ResumeLayout();
      }

      void CopyChart(IDescriptionable ADescription, TChartCopyMode AMode)
      {
         MessageBox.Show("Copy command");
      }
      #endregion
   }
}
