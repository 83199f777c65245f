using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SydeMex.CommonChart;
using Path = System.IO.Path;
using SydeMex.Common;
using Size = System.Drawing.Size;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
    {
    internal class TPTRow : TTPGlyphList<TPTCellRow> {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTRow(SliceChart AChartGrid)
            : base(AChartGrid)
            {
            _Bounds.Width = 32;
            }

        int Index { [MethodImpl(MethodImplOptions.NoInlining)] get { return Parent.PTRows.IndexOf(this); } }

        public override int Top { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } }

        public override int Left {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { int left = 0; int iindex = Index; Parent.ListX.DoThisFor(0, iindex, axis => left += axis.GetWidthNow); return left - Parent.LeftShift + Parent.FixedWidth; }
        }

        public override int Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { int W = 0; Parent.ListX.ForOnceCell(Index, axis => W += axis.GetWidthNow); return W; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set { }
        }

        public override int Height {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Parent.PTRows.Height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Add(TPTCellRow ACell)
            {
            base.Add(ACell);
            var se = Parent.Grid.OLAPGridSettingsGeneral;

            Size REqsize;
            var text = ACell.Cell.Value;
            TCommon.MeasureReqWidth(TRadarChartAdaptor.Graphics, text, ACell.DrawData.Font, out REqsize);
            var constraints = ACell.DrawData.Constraints;            
            if (constraints.Horizontal != 0)
                REqsize.Width += constraints.Horizontal;
            if (ACell.Cell.ColSpan == 1)
                {
                if (Parent.ListX.Count == 0)
                    return;
                TPlotAxisBase axis = Parent.ListX[Index];
                Size ASSize = axis.SizeNow;
                axis.MinLength = Math.Max(axis.MinLength, REqsize.Width);
                if (ASSize.Width < REqsize.Width)
                    {
                    axis.MinLength = Math.Max(axis.MinLength, REqsize.Width);
                    axis.AxAddingDiff = Math.Max(axis.AxAddingDiff, REqsize.Width - ASSize.Width);
                    ASSize.Width = REqsize.Width;
                    ASSize.Height = axis.GetHeightNow;
                    axis.SizeStart = TCommon.Max(axis.SizeStart, ASSize);
                    }
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetDrillButtonsWidth(TPTCellRow ACell)
            {
            if (!Parent.Grid.OLAPGridSettingsGeneral.ShowDrillButtons)
                return 0;
            return ACell.GetDrillButtons().Width;
            }
        }

    internal class TPTRows : TTPGlyphList<TPTRow> {
        public TIntArray Heights => _Heights;

        TIntArray _Heights;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTRows(SliceChart AChartGrid)
            : base(AChartGrid)
            {
            Init(0);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTRows(SliceChart AChartGrid, int ACountRow)
            : base(AChartGrid)
            {
            Init(ACountRow);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(int ACountRow)
            {
            _Heights = new TIntArray(ACountRow);
            for (int i = 0; i < ACountRow; i++)
                _Heights.Add(12);
            }

        public override int Top {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override int Left {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return Parent.PTColumns.Width + Parent.ListY.AxisSize.Width - Parent.LeftShift;
            }
        }

        public override int Width {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Parent.ListX.Length; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set { }
        }

        public override int Height {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { int summ = 0; foreach (int height in _Heights.List) summ += height; return summ; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { }
        }
        }

    internal class TChartAbility
        {
        #region Events

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartAbility()
            {
            }

        #endregion
        }

    internal class TListAxis : TListAxisBase
        {
        #region PrivateFields

        SliceChart FGrid;

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Dispose()
            {
            if (FGrid.OLAPChartSettings != null)
                FGrid.OLAPChartSettings.OnChanged -= ChartDrawData.SettingChanged;
            FGrid = null;
            base.Dispose();
            }

        internal override TDrawDataChangeAbleLabel ChartDrawData { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.ChartDrawData; } }

        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TListAxis(SliceChart AChartsGrid, TAxisDirection ADirection, TSettingDirectedArbitrary ALabelFormat)
            : base(ADirection)
            {
            FGrid = AChartsGrid;
            Init(ALabelFormat);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TListAxis(SliceChart AChartsGrid, TAxisDirection ADirection)
            : base(ADirection)
            {
            FGrid = AChartsGrid;
            }

        #endregion

        #region Properties

        #endregion

        #region Methods

        public override
        int MinSizeFar {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (Direction == TAxisDirection.adHorizontal)
                    return FGrid.PTRows.Height;
                else
                    return FGrid.PTColumns.Width;
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(SliceChart AGrid)
            {
            FGrid = AGrid;
            if (Direction == TAxisDirection.adHorizontal)
                Init(FGrid.OLAPChartSettings.AxisX.Label);
            else
                Init(FGrid.OLAPChartSettings.AxisY.Label);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init(bool AClearBefor)
            {
            base.Init(AClearBefor);
            IsUpdate = true;
            if (Direction == TAxisDirection.adVertical)
                {
                FGrid.OLAP.WidthPool.StartWidth = AxisSize.Width;
                FGrid.OLAP.WidthPool.RememberAxisYWidth(false);
                FGrid.OLAP.WidthPool.SetZoomY(GetStretch());
                }
            else
                FGrid.OLAP.WidthPool.SetZoomX(GetStretch());
            FGrid.RefreshScrollBars();
            IsUpdate = false;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void BeforCumulInit()
            {
            base.BeforCumulInit();
            }

        #endregion

        #region Overrides

        internal override int Top
            {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
                {
                if (this.Direction == TAxisDirection.adHorizontal)
                    {
                    var a = FGrid.ListX.MinSizeFar + FGrid.ListY.Length - FGrid.TopShift;
                    var b = FGrid.Height - FGrid.ListX.AxisSize.Height;
                    if (FGrid.HScrollBar.Visible)
                        b -= FGrid.HScrollBar.Height;
                    if (b < a)
                        a = b;
                    return a;
                    }
                else
                    return FGrid.PTRows.Height - FGrid.TopShift;

                }
            }

        internal override int Left
            {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
                {
                if (Direction == TAxisDirection.adHorizontal)
                    return FGrid.ListY.AxisSize.Width + FGrid.ListY.MinSizeFar - FGrid.LeftShift;
                else
                    return FGrid.ListY.MinSizeFar;
                }
            }

        #endregion
        }

    internal class TCharAreaBars
        {
        #region InstanceFields

        Dictionary<object, TBarStackData> _Stacks;
        #endregion 

        #region Property

        public double MaxPositiv;
        public double MinNegativ;
        public double Summary;
        #endregion

        #region MaxMinPositivNegativ

        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCharAreaBars()
            {
            _Stacks = new Dictionary<object, TBarStackData>();
            }


        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshData(bool ClearBefor)
            {
            if (ClearBefor)
                ClearData();
            Summary = 0;
            foreach (var piar in _Stacks.Values)
                {
                MaxPositiv = Math.Max(MaxPositiv, piar.SummPositiv);
                MinNegativ = Math.Min(MinNegativ, piar.SummNevative);
                Summary += piar.Summ;
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearData()
            {
            MaxPositiv = 0;
            MinNegativ = 0;
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ContainsKey(object p)
            {
            return _Stacks.ContainsKey(p);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Add(object p, TBarStackData p2)
            {
            _Stacks.Add(p, p2);
            }

        public TBarStackData this[object index]
            {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Stacks[index]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Stacks[index] = value; }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Clear()
            {
            _Stacks.Clear();
            }

        #endregion
        }

    internal class TChartViewState
        {
#if !OLAPSilverlight
        #region Fields

        public Dictionary<TMeasureGroup, TChartView> _ChartViewByMeasureGroup;
        public Dictionary<TMeasure, TChartView> _ChartViewByXMeasure;

        #endregion

        #region Events

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartViewState()
            {
            _ChartViewByMeasureGroup = new Dictionary<TMeasureGroup, TChartView>();
            _ChartViewByXMeasure = new Dictionary<TMeasure, TChartView>();
            }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void LoadFromPool(TChartSettingsPool Pool)
        {
            _ChartViewByMeasureGroup.Clear();
            _ChartViewByXMeasure.Clear();
            foreach (var piar in Pool.PlotByMeasureGroup)
            {
                if (piar.Key is TMeasureGroup)
                    _ChartViewByMeasureGroup.Add((TMeasureGroup)piar.Key, piar.Value.LayerSettings.ChartView);
                if (piar.Key is TMeasure)
                    _ChartViewByXMeasure.Add((TMeasure)piar.Key, piar.Value.LayerSettings.ChartView);
            }
        }

        #endregion

#endif
        }

    internal class TGridState
        {
        #region PrivateFields

        Dictionary<int, double> _Widths;

        readonly Rectangle _Selection;

        Dictionary<TMeasure, TChartView> _MeasureViews;

        Dictionary<IChartable, TChartView> _PlotViews;
        Dictionary<TMeasure, TChartView> _SavedMeasureViews;
        Dictionary<string, TBarsView> _BarsViews;
        private double _StretchX;
        private double _StretchY;

        #endregion

        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGridState(SliceChart AGrid)
            {
            var pool = AGrid.SettingsPool;
            _Widths = new Dictionary<int, double>();
            _PlotViews = new Dictionary<IChartable, TChartView>();
            _SavedMeasureViews = new Dictionary<TMeasure, TChartView>();
            _MeasureViews = new Dictionary<TMeasure, TChartView>();
            var mgl = new TList<TList<TMeasure>>();
            foreach (var mg in AGrid.Grid.FLayout.fYAxisMeasures)
                {
                TList<TMeasure> measures = new TList<TMeasure>();
                measures.AddRange(mg.ToArray());
                mgl.Add(measures);
                }
            AGrid.ListMeasureGroup.Value = mgl;
            AGrid.XAxisMeasure.Value = AGrid.Grid.FLayout.fXAxisMeasure;

            var xAxisMeasure = AGrid.Grid.FLayout.fXAxisMeasure;
            if (xAxisMeasure != null)
                {
                var se = pool.GetPlotLayerSettingsFor(xAxisMeasure);
                if (pool.ContainsPrefferedPlotView(xAxisMeasure))
                    se.ChartView = pool.GetPrefferedPlotView(xAxisMeasure);
                }
            _StretchX = AGrid.ListX.Stretch;

            _StretchY = AGrid.ListY.Stretch;
            _Selection = AGrid.SelectionInternal;
            }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveTo(SliceChart AGrid)
            {
            var measgp = new List<TMeasureGroup>();
            var measgplast = AGrid.ListMeasureGroup.Value;
            var measgpNew = AGrid.ListMeasureGroup.ValueLast;
            var xAxisMeasure = AGrid.XAxisMeasure.Value;
            var xAxisMeasureNew = AGrid.XAxisMeasure.ValueLast;

            var pool = AGrid.SettingsPool;
            var view = TChartSettingsPool.GetPrefferedData(AGrid);
            var tt = AGrid.ChartViewState;
            foreach (var group in AGrid.Grid.AxesLayout.fYAxisMeasures)
                {
                var plotview = view.HasValue ? view.Value : TChartView.pvBar;
                if (tt._ChartViewByMeasureGroup.ContainsKey(group) && !view.HasValue)
                    plotview = tt._ChartViewByMeasureGroup[group];
                else if (pool.ContainsPrefferedPlotView(group[0]))
                    plotview = pool.GetPrefferedPlotView(group[0]);
                pool.SetPrefferedPlotView(group, plotview);

                if (!_PlotViews.ContainsKey(group))
                    _PlotViews.Add(group, plotview);
                }
            xAxisMeasure = AGrid.Grid.AxesLayout.fXAxisMeasure;
            if (xAxisMeasure!=null)
            {
                TChartView plotview2 = view.HasValue ? view.Value : TChartView.pvBar;
                if (AGrid.Grid.AxesLayout.fYAxisMeasures.Count == 0)
                {
                    if (pool.ContainsPrefferedPlotView(xAxisMeasure))
                        plotview2 = pool.GetPrefferedPlotView(xAxisMeasure);
                    pool.SetPrefferedPlotView(xAxisMeasure, plotview2);

                    if (!_PlotViews.ContainsKey(xAxisMeasure))
                        _PlotViews.Add(xAxisMeasure, plotview2);
                }
            }

            if (AGrid.Manager.OnlyPointView())
                {
                var ext = new Dictionary<IChartable, TChartView>();
                foreach (var piar in _PlotViews)
                    {
                    pool.SetPrefferedPlotView(piar.Key, TChartView.pvPoint);
                    ext.Add(piar.Key, TChartView.pvPoint);
                    }
                _PlotViews = ext;
                }
            else
                {
                foreach (var piar in _PlotViews)
                    AGrid.Manager.ChangePlotViewFor(piar.Key, piar.Value);
                }
            AGrid.SelectionInternal = _Selection;
            ScaleAxisTo(AGrid, AGrid.ListX, _StretchX);
            ScaleAxisTo(AGrid, AGrid.ListY, _StretchY);
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestorePlotView(TChartSettingsPool pool, TChartView? recommendedplotview, TMeasureGroup k, TMeasure k1)
            {
            if (_MeasureViews.ContainsKey(k1))
                pool.SetPrefferedPlotView(k1, _MeasureViews[k1]);
            else if (pool.ContainsPrefferedPlotView(k1))
                {
                if (!_PlotViews.ContainsKey(k))
                    _PlotViews.Add(k, pool.GetPrefferedPlotView(k1));
                else
                    _PlotViews[k] = pool.GetPrefferedPlotView(k1);
                }
            else
                {
                if (recommendedplotview.HasValue)
                    {
                    TChartView pvn = pool.GetPrefferedPlotView(recommendedplotview.Value, k1);
                    if (!_PlotViews.ContainsKey(k1))
                        _PlotViews.Add(k1, pvn);
                    else
                        _PlotViews[k1] = pvn;
                    }
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScaleAxisTo(SliceChart AGrid, TListAxis axis, double PlanStretch)
            {
            TValues stretch = new TValues();
            stretch.Max = axis.GetMaxStretch();
            stretch.Min = axis.GetMinStretch();
            stretch.Val = PlanStretch;
            TCommon.RestrictDouble(ref stretch.Val, stretch.Min, stretch.Max);
            if (stretch.IsInvalide)
                return;
            if (double.IsNaN(stretch.Val))
                return;
            TCommon.RestrictDouble(ref stretch.Val, stretch.Min, stretch.Max);
            if (axis.Direction == TAxisDirection.adHorizontal)
                {
                AGrid.DoScaleToValues(TChartsGAction.ZoomChange, stretch.Val, double.NaN);
                }
            else
                {
                AGrid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, stretch.Val);
                }
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RestoreFonts()
            {
            }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetAxisHash(TChartAxis axis)
            {
            int res = 0;
            try
                {
                res ^= axis.Format.GetHashCode();
                res ^= axis.Max.GetHashCode();
                res ^= axis.Min.GetHashCode();
                }
            catch (Exception ex)
                {
                throw ex;
                }

            return res;
            }

        #region IDispose

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Dispose()
            {
            if (_BarsViews != null)
                _BarsViews.Clear();
            if (_MeasureViews != null)
                _MeasureViews.Clear();
            if (_SavedMeasureViews != null)
                _SavedMeasureViews.Clear();
            _BarsViews = null;
            _MeasureViews = null;
            _SavedMeasureViews = null;
            }
        #endregion
        #endregion
        }

    internal class TBarStackData
        {
        #region SummPositiv

        /// <summary>
        /// оТРИЦАТЕЛЬНОЕ ЗНАЧЕНИЕ
        /// </summary>
        double _Negative;

        /// <summary>
        /// ПОЛОЖИТЕЛЬНОЕ ЗНАЧЕНИЕ
        /// </summary>
        double _Positive;
        #endregion

        #region Property

        public double SummPositiv
            {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Positive; }
            }

        public double SummNevative
            {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Negative; }
            }

        public double Summ
            {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return SummNevative + SummPositiv; }
            }
        #endregion

        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TBarStackData()
            {

            }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object AData)
            {
            if (RadarUtils.IsNumeric(AData))
                {
                Double number = Convert.ToDouble(AData);
                if (number > 0)
                    _Positive += number;
                else
                    _Negative += number;
                }
            }
        #endregion
        }

}
