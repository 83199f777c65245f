/*
 * Abstract base for OLAP chart controls. It lazily creates and owns the chart settings and the
 * pools for widths, palettes, colours, settings, plots and trends, and releases several of them
 * when the control is disposed. It also keeps the layout consistent with pie charts. When a series
 * switches to pie, the item on the color axis is remembered and the last column level is pivoted
 * into the color area. When it switches back, the remembered item is restored or the color area is
 * emptied. While a pie is present, the pivoting and visibility checks keep the color area bound to
 * that main column hierarchy.
 */
namespace SydeMex.WinForms
{
    using SydeMex.CommonChart;
    using System.Collections.Generic;
    using System.ComponentModel;
    using SydeMex.Common;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using SydeMex.WinForms.GridChart;

    public abstract class TOLAPChartbase : TOLAPControlGeneral<TOLAPPivotAppearanceChart, TOLAPGridSettingsChart, TOLAPControlSettingsChart>
    {
        #region Fields
        /// <summary>
        /// Non-null only between a switch to pie and the next switch away from it. It holds the
        /// single item that was on the color axis before the pie took it over.
        /// </summary>
        private IDescriptionable[] _oldAxisWithoutMeasureColor;
        private TOLAPChartSettings _OLAPChartSettings;
        /// <summary>
        /// Set only while Pivoting_Inner narrows a hierarchy to one level, so that
        /// IsAllowVisibleChanged accepts every visibility change made during that call.
        /// </summary>
        internal bool _SuspendIsAllowVisibleChanged;
        private TWidthPool _WidthPool;
        private TPalettePool _PalettePool;
        private TColorsPool _ColorsPool;
        private TChartSettingsPool _SettingsPool;
        private TPlotSettingsPool _PlotSettingsPool;
        private TPlotSeriesSettingsPool _PlotSeriesSettingsPool;
        internal TTrendPool _TrendPool;
        #endregion

        #region Events

        /// <summary>
        /// A pie needs the X axis free of a measure and at least one column level, since that last
        /// level is what gets moved onto the color axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool AllowPie()
        {
            if (this.AxesLayout.fXAxisMeasure != null)
                return false;
            if (this.AxesLayout.fColumnLevels.LastOrDefault() == null)
                return false;
            return true;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ChangePlotViewFor_Addition(TChartView aSeriesType)
        {
          if (aSeriesType == TChartView.pvPie)
            this.ChangePlotViewFor_AdditionForPie();
          else
            this.ChangePlotViewFor_AdditionForNotPie();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangePlotViewFor_AdditionForNotPie()
        {
            // Does nothing unless a previous switch to pie saved state, so repeated non-pie
            // switches are harmless.
            if (_oldAxisWithoutMeasureColor != null)
            {
                // The saved array always has exactly one element. A null element means the color
                // axis was empty before the pie, so the else branch empties it again.
                if (_oldAxisWithoutMeasureColor.Length > 0 && _oldAxisWithoutMeasureColor[0] != null)
                {
                    TMeasure measure = _oldAxisWithoutMeasureColor[0] as TMeasure;
                    if (measure != null)
                        Pivoting(measure, TLayoutArea.laColor);
                    THierarchy h = _oldAxisWithoutMeasureColor[0] as THierarchy;
                    if (h != null)
                        Pivoting(h, TLayoutArea.laColor, 999);
                    TLevel level = _oldAxisWithoutMeasureColor[0] as TLevel;
                    if (level != null)
                    {
                        // A saved level is restored by pivoting its whole hierarchy, not the level
                        // alone.
                        Pivoting(level.Hierarchy, TLayoutArea.laColor, 999);
                    }
                }
                else
                {
                    // A level on the color axis is removed through the hierarchy
                    // ConvertLevelToHierarchy returns. If that result is null, nothing is pivoted
                    // out for it.
                    TLevel level = this.FLayout.fColorAxisItem as TLevel;
                    THierarchy hierarchy = this.FLayout.fColorAxisItem as THierarchy;
                    if (level != null)
                        hierarchy = level.ConvertLevelToHierarchy();
                    if (hierarchy != null)
                        PivotingOut(hierarchy, TLayoutArea.laColor);
                    TMeasure measure = this.FLayout.fColorAxisItem as TMeasure;
                    if (measure != null)
                        PivotingOut(measure, TLayoutArea.laColor);
                }
                // Cleared so the restore runs only once per pie switch.
                _oldAxisWithoutMeasureColor = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangePlotViewFor_AdditionForPie()
        {
            // The current color item is saved before the check below, so it is remembered even
            // when there is no column level to move.
            _oldAxisWithoutMeasureColor = new IDescriptionable[] { this.AxesLayout.fColorAxisItem };
            IDescriptionable mainlevel = this.AxesLayout.fColumnLevels.LastOrDefault();
            if (mainlevel == null)
                return;
            // The type checks are independent and each one matching issues its own pivot onto the
            // color area.
            TMeasure measure = mainlevel as TMeasure;
            if (measure != null)
            {
                Pivoting(measure, TLayoutArea.laColor);
            }
            THierarchy h = mainlevel as THierarchy;
            if (h != null)
            {
                Pivoting(h, TLayoutArea.laColor, 999);
            }
            TLevel level = mainlevel as TLevel;
            if (level != null)
            {
                Pivoting(level, TLayoutArea.laColor);
            }
        }

        /// <summary>
        /// Signature of an event handler. Both arguments are ignored and the internal grid is
        /// simply refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ChangedChart(object p, EventArgs eventArgs)
        {
                InternalGrid.Refresh();
        }
        #endregion

        #region Properties

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IMemberModificator MemberModificator(TMember AMember)
        {
            // A new modificator is built on every call, bound to the chart's internal grid and the
            // given member.
            return new TMemberModificator(ChartsInternalGrid, AMember);
        }

        internal virtual SliceChart ChartsInternalGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A direct cast, so it throws InvalidCastException if the internal grid is not a
                // SliceChart.
                return (SliceChart)this.GetInternalGrid;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public TChartAxesLayout AxesLayout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (TChartAxesLayout)this.FLayout;
            }
        }

        internal TChartCommandSet CommandSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.ChartsInternalGrid.Manager.CommandSet;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Close(bool dispose)
        {
            // The settings object is disposed under the lock only when dispose is true. base.Close
            // then runs outside the lock.
            lock (this)
            {
                if (dispose)
                {
                    if (_OLAPChartSettings != null)
                        _OLAPChartSettings.Dispose();
                    _OLAPChartSettings = null;
                }
            }
            base.Close(dispose);
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Appearance")]
        public TOLAPChartSettings OLAPChartSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Lazily recreated from the chart skin defaults when missing, except while or
                // after disposing, so after Close(true) the getter returns null.
                if (_OLAPChartSettings == null && !this.IsDisposed2 && !Disposing)
                {
                    _OLAPChartSettings = new TOLAPChartSettings();
                    TSkinFactoryBase factory = new TSkinFactoryChart(this);
                    
                    _OLAPChartSettings.Assign(factory.DefaultSettings.Properties[TSettingElement.Chart], true);
                }
                // Init also binds settings that were assigned through the setter and are not yet
                // attached to a grid.
                if (_OLAPChartSettings != null && _OLAPChartSettings.Grid == null && !this.IsDisposed2 && !Disposing)
                    _OLAPChartSettings.Init(this);
                return _OLAPChartSettings;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stored as given, with no Init; the getter performs Init on the next read if Grid
                // is still null.
                _OLAPChartSettings = value;
            }
        }
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TOLAPChartbase(bool arg)
            : base(arg)
        {
            // Settings are built and bound eagerly here, so the getter's lazy path is only needed
            // after the field has been cleared or replaced.
            _OLAPChartSettings = new TOLAPChartSettings();
            TSkinFactoryBase factory = InstanceFabrica.GetSkinFactory();
            
            factory = new TSkinFactoryChart(this);
            _OLAPChartSettings.Assign(factory.DefaultSettings.Properties[TSettingElement.Chart], true);
            _OLAPChartSettings.Init(this);
            // Ties pool cleanup to the control's Disposed event.
            this.Disposed += new EventHandler(THandlerDisposed);
        }

        /// <summary>
        /// The ColorsPool and SettingsPool getters check IsDisposed, so after this they stay null.
        /// The PlotSettingsPool and PlotSeriesSettingsPool getters have no such check and would
        /// create new, empty pools if read again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void THandlerDisposed(object sender, EventArgs e)
        {
            if (_ColorsPool != null)
                _ColorsPool.Clear();
            _ColorsPool = null;
            if (_SettingsPool != null)
                _SettingsPool.Dispose();
            _SettingsPool = null;
            if (_PlotSeriesSettingsPool != null)
                _PlotSeriesSettingsPool.Clear();
            _PlotSeriesSettingsPool = null;
            if (_PlotSettingsPool != null)
                _PlotSettingsPool.Clear();
            _PlotSettingsPool = null;
        }

        /// <summary>
        /// The three getters below delegate to SettingsPool for the given chartable or measure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPChartSettingAppearance GetChartSetting(IChartable AChartable)
        {
            return this.SettingsPool.GetPlotSettingsFor(AChartable);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartSettingSeries GetChartSettingSeries(TMeasure AMeasure)
        {
            return this.SettingsPool.GetPlotSeriesSettingsFor(AMeasure);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TChartSettingLayer GetChartSettingLayer(IChartable AChartable)
        {
            return this.SettingsPool.GetPlotLayerSettingsFor(AChartable);
        }

        /// <summary>
        /// In grid mode the measure is moved directly and no group is returned. In chart mode it
        /// goes to the four-argument overload with laNone. Any other cellset mode throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea)
        {
            switch (this.CellsetMode)
            {
                case TCellsetMode.cmGrid:
                    this.Pivoting_Inner(Source, DestArea);
                    return null;
                case TCellsetMode.cmChart:
                    return this.Pivoting(Source, DestArea, null, TLayoutArea.laNone);
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// In grid mode destMeasureGroup is ignored and null is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea, TMeasureGroup destMeasureGroup)
        {
            switch (this.CellsetMode)
            {
                case TCellsetMode.cmGrid:
                    base.Pivoting_Inner(Source, DestArea);
                    return null;
                case TCellsetMode.cmChart:
                    return this.Pivoting(Source, DestArea, destMeasureGroup, TLayoutArea.laNone);
            }
            throw new ArgumentOutOfRangeException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PivotingOut(TMeasure measure, TLayoutArea from)
        {
            // Forwards with the flag set to true.
            this.PivotingOut(measure, true, from);
        }


        internal IOLAPChart IOLAPChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null when the concrete control does not implement IOLAPChart.
                return this as IOLAPChart;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Pivoting_Inner(TLevel aLevel, TLayoutArea destArea)
        {

            // A null result means the level cannot stand as a hierarchy of its own. The owning
            // hierarchy is pivoted instead and then narrowed down to this level.
            THierarchy Hierarchy = aLevel.ConvertLevelToHierarchy();
            bool isDetails = false;
            if (Hierarchy == null)
            {
                Hierarchy = aLevel.Hierarchy;
                isDetails = true;
            }
            Pivoting(Hierarchy, destArea, 999);
            if (isDetails)
            {
                // The cellset is rebuilt and the change reported first, unless an update is in
                // progress, so DetailsHierarchyTo works on the pivoted layout.
                if (!IsUpdating)
                {
                    CellSet.Rebuild();
                    EndChange(TGridEventType.gePivotAction, this);
                }
                _SuspendIsAllowVisibleChanged = true;
                Hierarchy.DetailsHierarchyTo(aLevel);
                _SuspendIsAllowVisibleChanged = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Pivoting(TLevel aLevel, TLayoutArea destArea)
        {
            Pivoting_Inner(aLevel, destArea);
        }
      
    /// <summary>
    /// While a pie is present, the color area is reserved for the hierarchy of the last column
    /// level. Only that hierarchy may enter the color area, and it may not leave it. Example: the
    /// pie's main level belongs to hierarchy A. Moving B to color returns false, and moving A out
    /// of color returns false. With no column levels the base decides.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override bool IsAllowPivoting(THierarchy h, TLayoutArea? from, ref TLayoutArea to)
    {
      if ((to == TLayoutArea.laColor || from.HasValue && from.Value == TLayoutArea.laColor) && IsPiePresent)
      {
              TLevel mainlevel = this.FLayout.fColumnLevels.LastOrDefault();
              THierarchy mainHierarchy = null;
        if (mainlevel != null)
        {
          mainHierarchy = mainlevel.ConvertLevelToHierarchy() ?? mainlevel.Hierarchy;

          if (to == TLayoutArea.laColor && h != mainHierarchy)
            return false;
          if (from.HasValue && from.Value == TLayoutArea.laColor && h == mainHierarchy)
            return false;
        }
      }
      return base.IsAllowPivoting(h, from, ref to);
    }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool IsAllowPivoting(TMeasure Source, TLayoutArea? from, ref TLayoutArea to)
        {
            // While a pie is present, no measure may be moved onto the color axis.
            if (to == TLayoutArea.laColor && this.IsPiePresent)
                return false;
            return base.IsAllowPivoting(Source, from, ref to);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool IsAllowVisibleChanged(TLevel aLevel, bool Visible, bool value)
    {
            // Accepts everything while Pivoting_Inner is narrowing a hierarchy.
            if (_SuspendIsAllowVisibleChanged)
                return true;
            THierarchy h = aLevel.ConvertLevelToHierarchy();
            if (h == null)
            {
                h = aLevel.Hierarchy;
                TLevel mainlevel = this.FLayout.fColumnLevels.LastOrDefault();

                // When a non-convertible level of the hierarchy on the color back axis is being
                // made visible during a pie, and it is not the main column level, every other
                // level of that hierarchy is hidden through FVisible directly. This happens before
                // the base check, so those levels are hidden whatever the base returns.
                if (this.FLayout.ColorBackAxisItem == h && IsPiePresent && value && mainlevel != aLevel)
                    h.Levels.Where(x => x != aLevel).ForEach(x => x.FVisible = false);
            }
            return base.IsAllowVisibleChanged(aLevel, Visible, value);
        }

        internal bool IsPiePresent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                    // The Select is deferred, so GetChartSettingLayer runs only inside Any below.
                    // The disposal check therefore returns false before any settings lookup is
                    // made.
                    IEnumerable<TChartSettingLayer> result = this.AxesLayout.fYAxisMeasures.Where(x => x.Count > 0).Select(GetChartSettingLayer);
                    // The X-axis measure is added as one more candidate layer.
                    if (this.AxesLayout.fXAxisMeasure != null)
                        result = result.Concat(new TMeasure[] { this.AxesLayout.XAxis }.Select(GetChartSettingLayer));
                    if (this.IsDisposed2)
                        return false;

                    return result.Any(x => x.ChartView == TChartView.pvPie);
            }
        }

        internal TWidthPool WidthPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The `as` cast passes null to the pool when the concrete control is not a
                // TOLAPAnalysis; the same holds for SettingsPool and TrendPool.
                if (this._WidthPool == null)
                    this._WidthPool = new TWidthPool(this as SydeMex.WinForms.Analysis.TOLAPAnalysis);
                return this._WidthPool;
            }
        }

        internal TPalettePool PalettePool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (this._PalettePool == null)
                    this._PalettePool = new TPalettePool();
                return this._PalettePool;
            }
        }

        internal TColorsPool ColorsPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Built over PalettePool, so colours come from the control's shared palette pool.
                // This returns null once the control is disposed and the pool has been released.
                if (this._ColorsPool == null && !this.IsDisposed)
                    this._ColorsPool = new TColorsPool(this.PalettePool);
                return this._ColorsPool;
            }
        }

        internal TChartSettingsPool SettingsPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (this._SettingsPool == null && !this.IsDisposed)
                    _SettingsPool = new TChartSettingsPool(this as SydeMex.WinForms.Analysis.TOLAPAnalysis);
                return this._SettingsPool;
            }
        }

        internal TPlotSettingsPool PlotSettingsPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (this._PlotSettingsPool == null)
                    this._PlotSettingsPool = new TPlotSettingsPool();
                return this._PlotSettingsPool;
            }
        }

        internal TPlotSeriesSettingsPool PlotSeriesSettingsPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (this._PlotSeriesSettingsPool == null)
                    this._PlotSeriesSettingsPool = new TPlotSeriesSettingsPool();
                return this._PlotSeriesSettingsPool;
            }
        }

        internal TTrendPool TrendPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (this._TrendPool == null)
                    this._TrendPool = new TTrendPool(this as SydeMex.WinForms.Analysis.TOLAPAnalysis);
                return this._TrendPool;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TrendIsAvaliable(IChartable ichartable)
        {
            // The X-axis measure is only checked when there are no Y-axis groups. With Y groups
            // present, a chartable that no group contains, or one that is not a TMeasure, returns
            // false.
            if (this.AxesLayout.fYAxisMeasures.Count > 0)
            {
                TMeasureGroup Group = this.AxesLayout.fYAxisMeasures.FirstOrDefault(x => x.Contains(ichartable as TMeasure));
                if (Group != null)
                {
                    // The group's position in fYAxisMeasures is used as the area index. Example: a
                    // measure in the second group gives index 1.
                    int IndexArea = this.AxesLayout.fYAxisMeasures.IndexOf(Group);
                    return this.TrendIsAvaliable(IndexArea);
                }
            }
            else if (this.AxesLayout.fXAxisMeasure == ichartable)
            {
                return this.TrendIsAvaliable(0);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool TrendIsAvaliable(int IndexArea)
        {
            // Every area index is accepted.
            return true;
        }
        #endregion
    }
}
