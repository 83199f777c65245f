using System;
using System.Drawing;
using SydeMex.CommonChart;
using System.Collections.Generic;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// Captures the chart grid's view state (zoom per axis, selection, chart view per measure
    /// group) so it can be reapplied after the layout is rebuilt.
    /// </summary>
    internal class TGridState
    {
        private Dictionary<int, double> _AxisZoom;
        private Rectangle _Selection;
        private Dictionary<TMeasure, TChartView> _MeasureChartView;
        private Dictionary<IChartable, TChartView> _ChartPlotView;
        private Dictionary<TMeasure, TChartView> _PlotViewByMeasureX;
        private Dictionary<string, TBarsView> _ChartBarsView;
        private double _ZoomX;
        private double _ZoomY;

        #region ctor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGridState(TChartsInternalGrid AGrid)
        {
            // The pool is read before ClearLayerSettings below, so the preferred view for the X
            // measure is copied into its layer first and survives the clear.
            var pool = AGrid.SettingsPool;

            _AxisZoom = new Dictionary<int, double>();
            _ChartPlotView = new Dictionary<IChartable, TChartView>();
            _PlotViewByMeasureX = new Dictionary<TMeasure, TChartView>();
            _MeasureChartView = new Dictionary<TMeasure, TChartView>();

            // Each measure group is copied into a TList, so the stored value compares by content
            // through TList.Equals rather than by reference.
            TList<TList<TMeasure>> groups = new TList<TList<TMeasure>>();
            foreach (TMeasureGroup l1 in AGrid.Grid.FLayout.fYAxisMeasures)
            {
                TList<TMeasure> l2 = new TList<TMeasure>();
                l2.AddRange(l1.ToArray());
                groups.Add(l2);
            }
            AGrid.ListMeasureGroup.Value = groups;
            AGrid.XAxisMeasure.Value = AGrid.Grid.FLayout.fXAxisMeasure;

            TMeasure mx = AGrid.Grid.FLayout.fXAxisMeasure;
            TChartSettingLayer layer = null;
            if (mx != null)
            {
                layer = pool.GetPlotLayerSettingsFor(mx);
                if (pool.ContainsPrefferedPlotView(mx))
                {
                    layer.ChartView = pool.GetPrefferedPlotView(mx);
                }
            }

            // Clearing happens only after the groups and the X measure have been captured;
            // clearing earlier would lose the X preferred view.
            pool.ClearLayerSettings();
            pool.ClearOnIconChanged();
            // The stretches are captured here and reapplied by SaveTo through SetZoomTo, which
            // clamps them to the axis range at that time.
            _ZoomX = AGrid.ListX.Stretch;
            _ZoomY = AGrid.ListY.Stretch;
            _Selection = AGrid.SelectionInternal;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveTo(TChartsInternalGrid AGrid)
        {
            #region x
            var lst = AGrid.ListMeasureGroup.Value;
            var lstl = AGrid.ListMeasureGroup.ValueLast;
            #endregion

            TMeasure mx = AGrid.XAxisMeasure.Value;
            TMeasure mxl = AGrid.XAxisMeasure.ValueLast;

            TChartSettingsPool pool = AGrid.SettingsPool;
            // A view recommended from the axis data takes priority over the view stored for a
            // group; the stored view is used only when no recommendation exists.
            TChartView? recommendedplotview = GetPrefferedData(AGrid);
            TChartViewState cstate = AGrid.ChartViewState;

            foreach (TMeasureGroup g in AGrid.Grid.AxesLayout.fYAxisMeasures)
            {
                // The default is the recommendation, or trend lines when there is none; a
                // preferred view stored for the group's first measure overrides either.
                TChartView v1 = recommendedplotview.HasValue ? recommendedplotview.Value : TChartView.cvTrendLines;
                if (
                        cstate._ChartViewByMeasureGroup.ContainsKey(g)
                        && !recommendedplotview.HasValue
                    )
                {
                    // A view stored per group is reused only when the data yields no
                    // recommendation.
                    v1 = cstate._ChartViewByMeasureGroup[g];
                }
                else if (pool.ContainsPrefferedPlotView(g[0]))
                {
                    v1 = pool.GetPrefferedPlotView(g[0]);
                }
                pool.SetPrefferedPlotView(g, v1);
                // The first view recorded for a key wins; later passes never overwrite an existing
                // entry here.
                if (!_ChartPlotView.ContainsKey(g))
                {
                    _ChartPlotView.Add(g, v1);
                }
            }
            mx = AGrid.Grid.AxesLayout.fXAxisMeasure;
            if (mx != null)
            {
                TChartView v1 = recommendedplotview.HasValue ? recommendedplotview.Value : TChartView.cvTrendLines;
                // The X measure gets its own view only when there are no Y measure groups;
                // otherwise the groups carry the views.
                if (AGrid.Grid.AxesLayout.fYAxisMeasures.Count == 0)
                {
                    if (pool.ContainsPrefferedPlotView(mx))
                    {
                        v1 = pool.GetPrefferedPlotView(mx);
                    }
                    pool.SetPrefferedPlotView(mx, v1);
                    if (!_ChartPlotView.ContainsKey(mx))
                    {
                        _ChartPlotView.Add(mx, v1);
                    }
                }
            }

            // In point-only mode every recorded view is forced to points, both in the pool and in
            // the stored map. A new dictionary is built because the map cannot be changed while it
            // is being enumerated.
            if (AGrid.GridChart.Manager.OnlyPointView())
            {
                Dictionary<IChartable, TChartView> dic1 = new Dictionary<IChartable, TChartView>();
                foreach (var p1 in _ChartPlotView)
                {
                    pool.SetPrefferedPlotView(p1.Key, TChartView.cvPoint);
                    dic1.Add(p1.Key, TChartView.cvPoint);
                }
                _ChartPlotView = dic1;
            }
            else
            {
                foreach (var p1 in _ChartPlotView)
                {
                    AGrid.GridChart.Manager.ChangePlotViewFor(p1.Key, p1.Value);
                }
            }
            // Selection is restored before zoom, and each axis is scaled separately through
            // SetZoomTo.
            AGrid.SelectionInternal = _Selection;
            SetZoomTo(AGrid, AGrid.ListX, _ZoomX);
            SetZoomTo(AGrid, AGrid.ListY, _ZoomY);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPrefferedChartView(
            TChartSettingsPool cpool,
            TChartView? recommendedplotview,
            TMeasureGroup group,
            TMeasure m1
            )
        {
            // Priority order: a per-measure view recorded here, then the pool's preferred view,
            // then the recommendation adapted by the pool.
            if (_MeasureChartView.ContainsKey(m1))
            {
                cpool.SetPrefferedPlotView(m1, _MeasureChartView[m1]);
                return;
            }
            else if (cpool.ContainsPrefferedPlotView(m1))
            {
                if (!_ChartPlotView.ContainsKey(group))
                {
                    _ChartPlotView.Add(group, cpool.GetPrefferedPlotView(m1));
                }
                else
                {
                    _ChartPlotView[group] = cpool.GetPrefferedPlotView(m1);
                }
                return;
            }
            else if (recommendedplotview.HasValue)
            {
                TChartView v1 = cpool.GetPrefferedPlotView(recommendedplotview.Value, m1);
                if (!_ChartPlotView.ContainsKey(m1))
                {
                    _ChartPlotView.Add(m1, v1);
                }
                else
                {
                    _ChartPlotView[m1] = v1;
                }
            }
        }
        /// <summary>
        /// Suggests a chart view from the first label of each axis. Returns null when the cell set
        /// is not ready, when an axis is empty, or when there is no label to inspect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TChartView? GetPrefferedData(TChartsInternalGrid AGrid)
        {
            if (AGrid.CellSetState != TOLAPState.ssOk)
            {
                return null;
            }
            if (AGrid.ListX.Count == 0 || AGrid.ListY.Count == 0)
            {
                return null;
            }
            bool contunuesX = AGrid.ListX[0].ItsContunues;
            bool contunuesY = AGrid.ListY[0].ItsContunues;
            // Continuous data on both axes means a scatter of points.
            if (contunuesY)
            {
                if (contunuesX)
                {
                    return TChartView.cvPoint;
                }
            }
            TChartLabel l = AGrid.ListX[0].RealLabels.Count > 0 ? AGrid.ListX[0].RealLabels[0] : null;
            if (l == null)
            {
                return null;
            }
            // The member is taken from the X axis; only when the X label is not a member is the Y
            // axis's first label inspected instead.
            TMember m = l.Data as TMember;
            TMember m1 = null;
            if (m != null)
            {
                bool isdate = m.Level.Hierarchy.IsDate;
                // Continuous Y against discrete X gives a time line when the X hierarchy is a
                // date, and trend lines otherwise.
                if (contunuesY && !contunuesX && !isdate)
                {
                    return TChartView.cvTrendLines;
                }

                if (contunuesY && !contunuesX && isdate)
                {
                    return TChartView.cvTimeLine;
                }

            }
            else
            {
                l = AGrid.ListY[0].RealLabels.Count > 0 ? AGrid.ListY[0].RealLabels[0] : null;
                if (l == null)
                {
                    return null;
                }
                m1 = l.Data as TMember;
            }
            if (m1 != null)
            {
                bool isdate1 = m1.Level.Hierarchy.IsDate;
                if (contunuesX && !contunuesY && !isdate1)
                {
                    return TChartView.cvTrendLines;
                }

                if (contunuesX && !contunuesY && isdate1)
                {
                    return TChartView.cvTimeLine;
                }
            }
            // Any combination not matched above falls back to trend lines.
            return TChartView.cvTrendLines;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetZoomTo(TChartsInternalGrid AGrid, TListAxis AList, double AZoom)
        {
            TValues area = new TValues();

            area.Max = AList.GetMaxStretch();
            area.Min = AList.GetMinStretch();
            area.Val = AZoom;
            // The zoom is clamped before the validity checks, so an out-of-range stored stretch is
            // pulled to the nearest bound. For example, 5 with a range of 1..3 becomes 3.
            TCommon.RestrictDouble(ref area.Val, area.Min, area.Max);
            if (area.IsInvalide)
            {
                return;
            }

            // A NaN stretch would be taken by DoScaleToValues as "leave unchanged", so it is
            // skipped explicitly.
            if (double.IsNaN(area.Val))
            {
                return;
            }
            TCommon.RestrictDouble(ref area.Val, area.Min, area.Max);
            // NaN is passed for the axis that is not being set, so only one direction is rescaled
            // per call.
            if (AList.Direction == TAxisDirection.GorizontalDirection)
            {
                AGrid.DoScaleToValues(TChartsGAction.ZoomChange, area.Val, double.NaN);
            }
            else
            {
                AGrid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, area.Val);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetZoomTo()
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int Key(TChartAxis a)
        {
            int result = 0;
            try
            {
                // The format, max and min are combined with XOR, so axes with equal values map to
                // the same key.
                result ^= (a.Format).GetHashCode();
                result ^= a.Max.GetHashCode();
                result ^= a.Min.GetHashCode();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return result;

        }
    }
    /// <summary>
    /// Stacked bar sums are kept apart by sign, so positive bars stack upward and negative bars
    /// stack downward.
    /// </summary>
    internal class TBarStackData
    {
        private double _SummNevative;
        private double _SummPositiv;

        public double SummPositiv
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SummPositiv; }
        }

        public double SummNevative
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _SummNevative; }
        }

        /// <summary>
        /// This is the net total. For example, 5 + 3 + (-2) gives SummPositiv 8, SummNevative -2
        /// and Summ 6.
        /// </summary>
        public double Summ
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return SummNevative + SummPositiv; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TBarStackData()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object AData)
        {
            // Values that are not numeric are ignored.
            if (RadarUtils.IsNumeric(AData))
            {
                double d = Convert.ToDouble(AData);
                // Zero goes to the negative sum, which leaves both sums unchanged.
                if (d > 0)
                {
                    _SummPositiv += d;
                }
                else
                {
                    _SummNevative += d;
                }
            }
        }

    }
}
