/*
 * Keeps the chart's per-measure display settings and hands them out on demand: one plot appearance
 * per Y-axis measure group, one series setting per measure unique name, a remembered colour per
 * unique name, and a preferred chart view per measure. Callers pass a cell and chart area, a
 * measure, a group or a series; the Convert methods map these onto the chart's current axis
 * layout, and the Get methods build the setting from the chart's template the first time and
 * return the stored one after that. Layer view changes flow back through OnLayerPlotViewChanged
 * into the preferred-view map, so settings rebuilt after a clear open with the view the user last
 * picked.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SydeMex.WinForms.GridChart
{
    internal class TChartSettingsPool : IDisposable
    {
        internal Dictionary<TChartArea, int> _MaxSeriesByArea;
        internal Dictionary<SydeMex.Common.IChartable, TChartSettingLayer> _PlotLayerByArea;
        /// <summary>
        /// Series settings keyed by measure unique name; emptied by Clear, so each name is cloned
        /// and coloured again on its next request.
        /// </summary>
        private Dictionary<string, TChartSettingSeries> _seriesByUnique;
        /// <summary>
        /// Colours by unique name; Clear leaves this map alone, so a measure gets its earlier
        /// colour back after a full Clear.
        /// </summary>
        private Dictionary<string, Color> _colorByUnique = new Dictionary<string, Color>();
        /// <summary>
        /// Plot appearances keyed by Y-axis measure group, or by a measure when no containing group
        /// is found; each value has OnLayerPlotViewChanged attached to its layer.
        /// </summary>
        private Dictionary<SydeMex.Common.IChartable, TOLAPChartSettingAppearance> _plotByMeasureGroup;
        /// <summary>
        /// Last chart view chosen per measure; read when a new appearance is built for that
        /// measure.
        /// </summary>
        private Dictionary<TMeasure, TChartView> _prefferedPlotViews;
        private SydeMex.WinForms.Analysis.TOLAPAnalysis _olapChart;
        /// <summary>
        /// Shared appearance returned for a null area; built once and never stored in
        /// _plotByMeasureGroup.
        /// </summary>
        private TOLAPChartSettingAppearance _defaultPlotSettings;
        private EventHandler _onIconChanged;
        private int _iconChangedCounter;
        private bool _suspendClear;
        public SydeMex.WinForms.Analysis.TOLAPAnalysis OLAPChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._olapChart;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._olapChart = value;
            }
        }

        internal Dictionary<string, TChartSettingSeries> SeriesByUnique
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._seriesByUnique;
            }
        }

        internal Dictionary<SydeMex.Common.IChartable, TOLAPChartSettingAppearance> PlotByMeasureGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._plotByMeasureGroup;
            }
        }

        public IEnumerable<TMeasure> MeasuresPrefferedPlotView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._prefferedPlotViews.Keys;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartSettingsPool(SydeMex.WinForms.Analysis.TOLAPAnalysis aGrid)
        {
            this.OLAPChart = aGrid;
            this._MaxSeriesByArea = new Dictionary<TChartArea, int>();
            this._seriesByUnique = new Dictionary<string, TChartSettingSeries>();
            this._plotByMeasureGroup = new Dictionary<SydeMex.Common.IChartable, TOLAPChartSettingAppearance>();
            this._PlotLayerByArea = new Dictionary<SydeMex.Common.IChartable, TChartSettingLayer>();
            this._prefferedPlotViews = new Dictionary<TMeasure, TChartView>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TMeasureGroup ConvertToMeasureGroup(TMeasure measure)
        {
            // Returns the first Y-axis group containing the measure, so a measure listed in two
            // groups always resolves to the earlier one; null when no group holds it.
            foreach (TMeasureGroup fYAxisMeasure in this.OLAPChart.AxesLayout.fYAxisMeasures)
            {
                if (fYAxisMeasure.Contains(measure))
                {
                    return fYAxisMeasure;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TMeasureGroup ConvertToMeasureGroup(TOLAPChartSeries ASeries)
        {
            if (ASeries.YMeasure != null)
            {
                return this.ConvertToMeasureGroup(ASeries.YMeasure);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TMeasureGroup ConvertToMeasureGroup(IChartCell ACell, TChartArea Area)
        {
            // Chart areas of a cell line up one-to-one with the Y-axis groups by position, which
            // is why the lengths must match before indexing.
            int num = Array.IndexOf(ACell.Charts, Area);
            if (ACell.Charts.Length != this.OLAPChart.AxesLayout.fYAxisMeasures.Count)
            {
                return null;
            }
            return this.OLAPChart.AxesLayout.fYAxisMeasures[num];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SydeMex.Common.IChartable ConvertToDescriptionable(TMeasure AMeasure)
        {
            // The X-axis measure stands for itself, while a Y-axis measure is represented by its
            // group; a measure on neither axis gives null.
            if ((object)this.OLAPChart.AxesLayout.fXAxisMeasure == (object)AMeasure)
            {
                return AMeasure;
            }
            if (this.OLAPChart.AxesLayout.fYAxisMeasures.Count > 0)
            {
                foreach (TMeasureGroup fYAxisMeasure in this.OLAPChart.AxesLayout.fYAxisMeasures)
                {
                    if (fYAxisMeasure.Contains(AMeasure))
                    {
                        return fYAxisMeasure;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SydeMex.Common.IChartable ConvertToDescriptionable(IChartCell ACell, TChartArea Area)
        {
            SydeMex.Common.IChartable result = null;
            int num = Array.IndexOf(ACell.Charts, Area);
            // Example: a cell with three chart areas and three Y-axis groups, area at index 1,
            // yields group 1. A length mismatch gives null. With no Y-axis groups the X-axis
            // measure is returned.
            if (this.OLAPChart.AxesLayout.fYAxisMeasures.Count > 0)
            {
                if (ACell.Charts.Length != this.OLAPChart.AxesLayout.fYAxisMeasures.Count)
                {
                    result = null;
                }
                else if (TCommon.InLine(num, 0, this.OLAPChart.AxesLayout.fYAxisMeasures.Count - 1))
                {
                    result = this.OLAPChart.AxesLayout.fYAxisMeasures[num];
                }
            }
            else
            {
                result = this.OLAPChart.AxesLayout.fXAxisMeasure;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SydeMex.Common.IChartable ConvertToDescriptionable(TChartAdaptor Adaptor)
        {
            return this.ConvertToDescriptionable(Adaptor.Cell, Adaptor.ChartArea);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TColorsPool GetColorsPool()
        {
            return this.OLAPChart.ColorsPool;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string GetUniqueNameFrom(object AObject)
        {
            IDescriptionable descriptionable = AObject as IDescriptionable;
            // The is test fails for null as well, so a null argument also throws.
            if (!(AObject is IDescriptionable))
            {
                throw new Exception("GetUniqueNameFrom() call non IDescriptionable object");
            }
            return descriptionable.UniqueName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TOLAPChartSettingAppearance GetPlotSettingsFor(IChartCell ACell, TChartArea Area)
        {
            // A null group, from a mismatched cell, falls through to the shared default
            // appearance.
            return this.GetPlotSettingsFor(this.ConvertToMeasureGroup(ACell, Area));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TOLAPChartSettingAppearance GetPlotSettingsFor(SydeMex.Common.IChartable Area)
        {
            TMeasure measure = Area as TMeasure;
            TMeasureGroup measureGroup = Area as TMeasureGroup;
            // A null area skips the per-group map and gets one lazily cloned default, with no
            // view-change handler attached.
            if (Area == null)
            {
                if (this._defaultPlotSettings == null)
                {
                    this._defaultPlotSettings = OLAPToVM_AxisConverter.GetOLAPChartSettings(this.OLAPChart).Chart.Clone();
                }
                return this._defaultPlotSettings;
            }
            this.RemoveObsoletePlots();
            // A measure that belongs to a Y-axis group is stored under that group, so all measures
            // of a group share one appearance; measure keeps the original value and still picks
            // the preferred view below.
            if (measure != null)
            {
                TMeasureGroup fYAxisMeasure = System.Linq.Enumerable.FirstOrDefault(OLAPToVM_AxisConverter.GetChartAxesLayout(this.OLAPChart).YAxis, (TMeasureGroup x) => x.Contains(measure));
                if (fYAxisMeasure != null)
                {
                    Area = fYAxisMeasure;
                }
            }
            if (!this._plotByMeasureGroup.ContainsKey(Area))
            {
                TOLAPChartSettingAppearance tOLAPChartSettingAppearance = null;
                // Each new appearance is cloned from the chart's template so that changing one
                // group's settings does not touch another's.
                tOLAPChartSettingAppearance = ((this.OLAPChart != null) ? OLAPToVM_AxisConverter.GetOLAPChartSettings(this.OLAPChart).Chart.Clone() : new TOLAPChartSettingAppearance());
                // A one-measure group is treated as that measure so its stored preferred view can
                // apply.
                if (Extentions.IsOLAPAnalysis(this.OLAPChart) && measureGroup != null && measureGroup.Count == 1)
                {
                    measure = measureGroup[0];
                }
                if (measure != null)
                {
                    // A view remembered from an earlier layer change wins; otherwise the view is
                    // guessed from the slice chart's layout, with a line chart when no guess is
                    // made.
                    if (this.ContainsPrefferedPlotView(measure))
                    {
                        tOLAPChartSettingAppearance.LayerSettings.ChartView = this.GetPrefferedPlotView(measure);
                    }
                    else
                    {
                        TChartView? prefferedData = TChartSettingsPool.GetPrefferedData(this.OLAPChart.SliceAnalysis.PART_SliceChart);
                        tOLAPChartSettingAppearance.LayerSettings.ChartView = ((!prefferedData.HasValue) ? TChartView.pvLine : prefferedData.Value);
                    }
                }
                // Attached so that later view changes on this layer are recorded as preferred
                // views; ClearUnactually and ClearPlotSettings detach it again.
                tOLAPChartSettingAppearance.LayerSettings.OnPlotViewChanged += OnLayerPlotViewChanged;
                this._plotByMeasureGroup.Add(Area, tOLAPChartSettingAppearance);
                return tOLAPChartSettingAppearance;
            }
            return this._plotByMeasureGroup[Area];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TChartView? GetPrefferedData(SliceChart AGrid)
        {
            // Any non-zero cell set state gives null, and GetPlotSettingsFor then uses a line
            // chart.
            if (AGrid.CellSetState != 0)
            {
                return null;
            }
            // An X-axis measure plotted against Y-axis measures is a scatter, so a point chart is
            // chosen.
            if (AGrid.XAxisMeasure.Value != null && AGrid.AxesLayout.YAxis.Count > 0)
            {
                return TChartView.pvPoint;
            }
            bool hasXMeasure = AGrid.XAxisMeasure.Value != null;
            bool hasYMeasures = System.Linq.Enumerable.Any(System.Linq.Enumerable.SelectMany(AGrid.AxesLayout.YAxis, (TMeasureGroup x) => x.ToArray()));
            if (hasYMeasures && hasXMeasure)
            {
                return TChartView.pvPoint;
            }
            TMember tMember = null;
            TMember tMember2 = null;
            // Only the last column level is read; its hierarchy's first visible level supplies a
            // sample member whose IsDate flag picks between bar and line.
            TLevel tLevel = System.Linq.Enumerable.LastOrDefault(AGrid.AxesLayout.fColumnLevels);
            THierarchy tHierarchy = null;
            if (tLevel != null)
            {
                tHierarchy = RadarUtils.ConvertLevelToHierarchy(tLevel);
                if (tHierarchy == null)
                {
                    tHierarchy = tLevel.Hierarchy;
                }
                if (tHierarchy != null && tHierarchy.FirstVisibleLevel() != null)
                {
                    tMember = System.Linq.Enumerable.FirstOrDefault(tHierarchy.FirstVisibleLevel().FMembers, (TMember x) => x.Visible);
                }
            }
            if (tMember != null)
            {
                bool isDate = tMember.Level.Hierarchy.IsDate;
                // Example: Y measures only, with the last column level in a date hierarchy, gives
                // pvLine; the same layout with a non-date hierarchy gives pvBar.
                if (hasYMeasures && !hasXMeasure && !isDate)
                {
                    return TChartView.pvBar;
                }
                if (hasYMeasures && !hasXMeasure && isDate)
                {
                    return TChartView.pvLine;
                }
            }
            else
            {
                // Row levels are examined only when no column member was found, so at most one of
                // the two sample members is ever set.
                TLevel tLevel2 = System.Linq.Enumerable.LastOrDefault(AGrid.AxesLayout.fRowLevels);
                THierarchy tHierarchy2 = null;
                if (tLevel2 != null)
                {
                    tHierarchy2 = RadarUtils.ConvertLevelToHierarchy(tLevel2);
                    if (tHierarchy2 == null)
                    {
                        tHierarchy2 = tLevel2.Hierarchy;
                    }
                    if (tHierarchy2 != null && tHierarchy2.FirstVisibleLevel() != null)
                    {
                        tMember2 = System.Linq.Enumerable.FirstOrDefault(tHierarchy2.FirstVisibleLevel().FMembers, (TMember x) => x.Visible);
                    }
                }
            }
            if (tMember2 != null)
            {
                bool isDate2 = tMember2.Level.Hierarchy.IsDate;
                // Mirror of the column case for an X-axis measure with no Y measures: non-date
                // rows give a bar chart, date rows a line chart.
                if (hasXMeasure && !hasYMeasures && !isDate2)
                {
                    return TChartView.pvBar;
                }
                if (hasXMeasure && !hasYMeasures && isDate2)
                {
                    return TChartView.pvLine;
                }
            }
            // With no visible member on either axis a point chart is chosen; any other layout that
            // did not match above falls back to a bar chart.
            if (tMember == null && tMember2 == null)
            {
                return TChartView.pvPoint;
            }
            return TChartView.pvBar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveObsoletePlots()
        {
            Extentions.ForEach(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<TMeasureGroup>(this._plotByMeasureGroup), (TMeasureGroup x) => !OLAPToVM_AxisConverter.GetChartAxesLayout(this.OLAPChart).YAxis.Contains(x)), delegate (TMeasureGroup x)
            {
                this._plotByMeasureGroup.Remove(x);
            });
            Extentions.ForEach(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<TMeasure>(this._plotByMeasureGroup), (TMeasure x) => (object)x == (object)OLAPToVM_AxisConverter.GetChartAxesLayout(this.OLAPChart).XAxis), delegate (TMeasure x)
            {
                this._plotByMeasureGroup.Remove(x);
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartSettingSeries GetPlotSeriesSettingsFor(TMeasure measure)
        {
            // Plain lookup that never advances the colour pool's busy colour.
            return this.GetPlotSeriesSettingsFor(measure, IncreaseBusyColor: false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartSettingSeries GetPlotSeriesSettingsForUnique(TMeasure m)
        {
            // Looks up by the measure's own name, so the X-axis measure gets its own series
            // setting instead of the first Y measure's.
            return this.GetPlotSeriesSettingsForUnique_internal(m.UniqueName, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartSettingSeries GetPlotSeriesSettingsFor(TMeasure AMeasure, bool IncreaseBusyColor)
        {
            TMeasure measure = AMeasure;
            var fYAxisMeasures = this.OLAPChart.AxesLayout.fYAxisMeasures;
            // When the X-axis measure is asked for and the first Y group has a measure, the first
            // Y measure's name is used instead. Example: X measure Sales with Y groups [[Cost,
            // Qty]] returns the series setting of Cost, so both share one colour.
            if ((object)this.OLAPChart.AxesLayout.fXAxisMeasure == (object)measure && measure != null && fYAxisMeasures != null && fYAxisMeasures.Count > 0 && fYAxisMeasures[0].Count > 0)
            {
                AMeasure = fYAxisMeasures[0][0];
            }
            return this.GetPlotSeriesSettingsForUnique_internal(AMeasure.UniqueName, IncreaseBusyColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartSettingSeries GetPlotSeriesSettingsForBothAxis(TMeasure AMeasure)
        {
            // The X-axis measure gets its own entry here; every other measure takes the shared
            // path.
            if ((object)this.OLAPChart.AxesLayout.fXAxisMeasure == (object)AMeasure)
            {
                return this.GetPlotSeriesSettingsForUnique(AMeasure);
            }
            return this.GetPlotSeriesSettingsFor(AMeasure);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartSettingSeries GetPlotSeriesSettingsFor(TOLAPChartSeries ASeries, bool IncreaseBusyColor)
        {
            TMeasure tMeasure = ASeries.YMeasure;
            // A series without a Y measure is plotted on the X-axis measure, which then maps to
            // the first Y measure as above.
            if (tMeasure == null)
            {
                tMeasure = this.OLAPChart.AxesLayout.fXAxisMeasure;
            }
            return this.GetPlotSeriesSettingsFor(tMeasure, IncreaseBusyColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TChartSettingSeries GetPlotSeriesSettingsForUnique_internal(string uniqueName, bool increaseBusyColor)
        {
            // First request for a name: clone the template series, then either reuse the
            // remembered colour or take the next free colour from the pool and remember it.
            if (!this._seriesByUnique.ContainsKey(uniqueName))
            {
                TChartSettingSeries tChartSettingSeries = (TChartSettingSeries)OLAPToVM_AxisConverter.GetOLAPChartSettings(this.OLAPChart).Series.Clone();
                this._seriesByUnique.Add(uniqueName, tChartSettingSeries);
                if (this._colorByUnique.ContainsKey(uniqueName))
                {
                    tChartSettingSeries.Background = this._colorByUnique[uniqueName];
                }
                else
                {
                    this.GetColorsPool().SetNextFreeColor(this.OLAPChart.ChartsInternalGrid, tChartSettingSeries);
                    this._colorByUnique.Add(uniqueName, tChartSettingSeries.Background);
                }
                return tChartSettingSeries;
            }
            // Repeat requests only touch the pool when the caller asks for it and the chart
            // setting UseContinueColorForNewPlot is on.
            if (increaseBusyColor && OLAPToVM_AxisConverter.GetOLAPChartSettings(this.OLAPChart).UseContinueColorForNewPlot)
            {
                this.GetColorsPool().IncreaseBusyColor(this.OLAPChart.ChartsInternalGrid);
            }
            return this._seriesByUnique[uniqueName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetColor(TMeasure AMeasure, Color AColor)
        {
            // Only the remembered colour changes; an already built series setting keeps its
            // Background until Clear drops it and it is rebuilt.
            if (this._colorByUnique.ContainsKey(AMeasure.UniqueName))
            {
                this._colorByUnique[AMeasure.UniqueName] = AColor;
                return;
            }
            this._colorByUnique.Add(AMeasure.UniqueName, AColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartSettingLayer GetPlotLayerFor(IChartCell ACell, TChartArea AChartArea)
        {
            // A cell area resolves to the X-axis measure when there are no Y groups, so it keeps
            // its own appearance entry.
            return this.GetPlotLayerSettingsFor(this.ConvertToDescriptionable(ACell, AChartArea));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartSettingLayer GetPlotLayerSettingsFor(SydeMex.Common.IChartable ADesc)
        {
            return this.GetPlotSettingsFor(ADesc).LayerSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLayerPlotViewChanged(object sender, EventArgs e)
        {
            // The sender is expected to be the layer whose ChartView changed; the new view is
            // first passed to the chart, then stored as preferred.
            TChartSettingLayer cl = sender as TChartSettingLayer;
            this.OLAPChart.ChangePlotViewFor_Addition(cl.ChartView);
            // Several keys can own the same layer object; each gets the view, and for a group key
            // every measure in it gets it.
            foreach (KeyValuePair<SydeMex.Common.IChartable, TOLAPChartSettingAppearance> x in System.Linq.Enumerable.Where(this._plotByMeasureGroup, (KeyValuePair<SydeMex.Common.IChartable, TOLAPChartSettingAppearance> x) => (object)x.Value.LayerSettings == (object)cl))
            {
                this.SetPrefferedPlotView(x.Key, x.Value.LayerSettings.ChartView);
            }
        }

        internal event EventHandler OnIconChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free subscribe: the combined delegate is swapped in only if the field still
                // holds the value read, otherwise the loop reads again and retries.
                EventHandler eventHandler = this._onIconChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this._onIconChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Same retry loop as add, using Delegate.Remove.
                EventHandler eventHandler = this._onIconChanged;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this._onIconChanged, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearOnIconChanged()
        {
            // Drops every subscriber at once, bypassing the remove accessor.
            this._onIconChanged = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BeginIconChanged()
        {
            // Begin and End nest; the icon event fires only when the outermost End brings the
            // counter back to zero.
            this._iconChangedCounter++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EndIconChanged()
        {
            this._iconChangedCounter--;
            if (this._iconChangedCounter == 0 && this._onIconChanged != null)
            {
                this._onIconChanged(this, EventArgs.Empty);
            }
        }

        internal bool SuspendClear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._suspendClear;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._suspendClear = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearUnactually()
        {
            // While set, groups that have left the Y axis keep their appearances; Clear and
            // ClearLayerSettings ignore this flag.
            if (this.SuspendClear)
            {
                return;
            }
            // Keys are gathered first and removed afterwards because removing from a dictionary
            // while enumerating its Keys throws.
            List<SydeMex.Common.IChartable> list = new List<SydeMex.Common.IChartable>();
            foreach (SydeMex.Common.IChartable key in this._plotByMeasureGroup.Keys)
            {
                TMeasureGroup tMeasureGroup = key as TMeasureGroup;
                // Only group keys no longer on the Y axis are dropped; measure keys are kept.
                if (tMeasureGroup != null && !this.OLAPChart.AxesLayout.fYAxisMeasures.Contains(tMeasureGroup))
                {
                    list.Add(tMeasureGroup);
                }
            }
            foreach (SydeMex.Common.IChartable item in list)
            {
                TOLAPChartSettingAppearance tOLAPChartSettingAppearance = this._plotByMeasureGroup[item];
                if (tOLAPChartSettingAppearance != null)
                {
                    // The handler is detached before disposing so the pool holds no link to the
                    // disposed layer.
                    tOLAPChartSettingAppearance.LayerSettings.OnPlotViewChanged -= OnLayerPlotViewChanged;
                    tOLAPChartSettingAppearance.Dispose();
                }
                this._plotByMeasureGroup.Remove(item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ContainsPrefferedPlotView(TMeasure AMeasure)
        {
            return this._prefferedPlotViews.ContainsKey(AMeasure);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetPrefferedPlotView(SydeMex.Common.IChartable ADesc, TChartView APlotViewRecommended)
        {
            TMeasureGroup tMeasureGroup = ADesc as TMeasureGroup;
            if (tMeasureGroup != null)
            {
                // A group spreads the view to each of its measures; arguments that are neither a
                // group nor a measure are ignored.
                foreach (TMeasure current in tMeasureGroup)
                {
                    this.SetPrefferedPlotView(current, APlotViewRecommended);
                }
                return;
            }
            TMeasure tMeasure = ADesc as TMeasure;
            if (tMeasure != null)
            {
                if (!this._prefferedPlotViews.ContainsKey(tMeasure))
                {
                    this._prefferedPlotViews.Add(tMeasure, APlotViewRecommended);
                }
                else
                {
                    this._prefferedPlotViews[tMeasure] = APlotViewRecommended;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartView GetPrefferedPlotView(TMeasure AMeasure)
        {
            // Throws KeyNotFoundException for a measure with no stored view; call
            // ContainsPrefferedPlotView first.
            return this._prefferedPlotViews[AMeasure];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TChartView GetPrefferedPlotView(TChartView APlotViewRecommended, TMeasure AMeasure)
        {
            // Stores the recommended view on first use, so later calls return that first value
            // until it is changed.
            if (!this._prefferedPlotViews.ContainsKey(AMeasure))
            {
                this._prefferedPlotViews.Add(AMeasure, APlotViewRecommended);
                return APlotViewRecommended;
            }
            return this._prefferedPlotViews[AMeasure];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearPrefferedMeasurePlotView()
        {
            this._prefferedPlotViews.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Clear()
        {
            // Resets the colour pool, series and appearances, but _colorByUnique survives, so
            // rebuilt series take their old colours again.
            this.GetColorsPool().Clear();
            this._MaxSeriesByArea.Clear();
            this._seriesByUnique.Clear();
            this.ClearPlotSettings();
            this._PlotLayerByArea.Clear();
            this._prefferedPlotViews.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearLayerSettings()
        {
            // Each current view is saved as preferred before the appearances are disposed, so
            // GetPlotSettingsFor recreates them with the same view.
            foreach (KeyValuePair<SydeMex.Common.IChartable, TOLAPChartSettingAppearance> item in this._plotByMeasureGroup)
            {
                this.SetPrefferedPlotView(item.Key, item.Value.LayerSettings.ChartView);
            }
            this.ClearPlotSettings();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // After Dispose the nulled maps make most methods throw NullReferenceException.
            this.OLAPChart = null;
            if (this._plotByMeasureGroup != null)
            {
                this.ClearPlotSettings();
            }
            this._plotByMeasureGroup = null;
            if (this._PlotLayerByArea != null)
            {
                this._PlotLayerByArea.Clear();
            }
            this._PlotLayerByArea = null;
            if (this._seriesByUnique != null)
            {
                this._seriesByUnique.Clear();
            }
            this._seriesByUnique = null;
            if (this._colorByUnique != null)
            {
                this._colorByUnique.Clear();
            }
            this._colorByUnique = null;
            this._defaultPlotSettings = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPlotSettings()
        {
            // Each appearance is unhooked before disposal, then the map is emptied; the map must
            // not be null here, which Dispose checks first.
            Extentions.ForEach(this._plotByMeasureGroup, delegate (KeyValuePair<SydeMex.Common.IChartable, TOLAPChartSettingAppearance> x)
            {
                x.Value.LayerSettings.OnPlotViewChanged -= OnLayerPlotViewChanged;
                x.Value.Dispose();
            });
            this._plotByMeasureGroup.Clear();
        }
    }
}
