/*
 * Binds one chart cell of the grid to a radar-chart adaptor whose position comes from one column
 * axis and one row axis of the owning internal grid. Series from a chart area are loaded into a
 * single default layer, where each data detail becomes a couple, trends are attached from the
 * grid's trend pool and the largest X and Y sums are recorded. Drawing either copies the clipped
 * part of a cached layer image or, in trunc mode (an axis at or above the bitmap size limit),
 * draws the layers straight into the grid's data rectangle. A drawer hook recolours, resizes,
 * reshapes and hides points from the colour, size and shape axis descriptors and the grid's
 * measure visibility filter. Tower bar settings events rebuild stacked-bar sums that the grid
 * keeps per measure group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SydeMex.CommonChart;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    internal class TChartAdaptor : TRadarChartAdaptor
    {
        private TChartsInternalGrid _ChartsGrid = null;
        private IChartCell _Cell;
        private TChartArea _ChartArea = null;

        /// <summary>
        /// Replaced in LoadSeriesesFrom(cd, AIndex) by the pool's settings for this adaptor's
        /// measure group; the constructor only gives it a fresh default instance.
        /// </summary>
        private TOLAPChartSettingAppearance _PlotSettings;

        /// <summary>
        /// Captured by DrawInner and returned by GetGraphics in trunc mode; it stays null until the
        /// first DrawInner call.
        /// </summary>
        private Graphics _Graphics;

        /// <summary>
        /// Largest SummValuesX and SummValuesY over all series, reset to 0 on each load, so they
        /// never drop below zero.
        /// </summary>
        internal double MaxValueX;
        internal double MaxValueY;

        public TChartsInternalGrid ChartsGrid
        {
            get { return _ChartsGrid; }
        }

        internal override int GetMaxCountSeries
        {
            get { return ChartsGrid.GetMaxCountSeries(this); }
        }

        public IChartCell Cell
        {
            get { return _Cell; }
        }

        internal TChartArea ChartArea
        {
            get { return _ChartArea; }
        }

        /// <summary>
        /// True only when both axes are stubs; each axis must be a TPlotAxis or the cast throws.
        /// </summary>
        internal bool IsStub
        {
            get { return IsStubAxis((TPlotAxis)AxisX) && IsStubAxis((TPlotAxis)AxisY); }
        }

        /// <summary>
        /// While attached to a grid, the visible area is the grid's data rectangle rather than the
        /// base adaptor's own.
        /// </summary>
        internal override Rectangle GetVisibleRect()
        {
            if (_ChartsGrid == null) return base.GetVisibleRect();

            return _ChartsGrid.GetDataRect();

        }

        public override Graphics GetGraphics()
        {
            if (this.IsTruncMode)
            {
                return _Graphics;
            }
            return base.GetGraphics();
        }

        /// <summary>
        /// Trunc mode is on exactly when TruncBounds is non-empty, and InvalidateImage is what sets
        /// it.
        /// </summary>
        internal override bool IsTruncMode
        {
            get { return !TruncBounds.IsEmpty; }
        }

        internal override Rectangle TruncBounds
        {
            get { return base.TruncBounds; }
            set { base.TruncBounds = value; }
        }

        public override void InvalidateImage()
        {
            // Trunc bounds are recomputed from the current axis sizes first, so the mode matches
            // those sizes before the image is invalidated.
            this.TruncBounds = GetTruncRect(this.GetVisibleRect(), this.Bounds);
            base.InvalidateImage();
        }

        /// <summary>
        /// An axis is a stub when it is flagged IsStub or when it has exactly one real label whose
        /// Data is null.
        /// </summary>
        private bool IsStubAxis(TPlotAxis axis)
        {
            if (axis.RealLabels.Count == 1 && axis.RealLabels[0].Data == null)
            {
                return true;
            }
            if (axis.IsStub) return true;
            return false;
        }

        internal override TOLAPChartSettingAppearance PlotSettings
        {
            get { return _PlotSettings; }
            set { _PlotSettings = value; }
        }

        public TChartAdaptor(Type AChartType, IChartCell ACell, TChartsInternalGrid AChartsGrid, TPlotAxis X, TPlotAxis Y)
            : base(AChartType, X, Y)
        {
            _ChartsGrid = AChartsGrid;

            _PlotSettings = new TOLAPChartSettingAppearance();
            _Cell = ACell;

            // A cell without charts cannot supply a chart area, so construction fails instead of
            // leaving _ChartArea unset.
            if (_Cell.Charts.Length == 0)
            {
                throw new Exception("No any Chart!");
            }

            // Index is inherited from the base adaptor and chooses which of the cell's chart areas
            // this adaptor shows.
            _ChartArea = _Cell.Charts[Index];
        }

        /// <summary>
        /// Draws nothing when the adaptor's bounds miss the clip rectangle or lie outside the
        /// grid's data rectangle; otherwise copies only the overlapping part of the layer image.
        /// Example: bounds (100,50,200,150) and data rect starting at (120,60) give visible bounds
        /// (120,60,180,140) and source rect (20,10,180,140).
        /// </summary>
        private void DrawInner(Graphics g, Rectangle rect)
        {
            this._Graphics = g;
            Rectangle bounds = this.Bounds;

            // Rectangle is a value type, so this keeps the unclipped bounds for image offsets and
            // the border after bounds is intersected in place.
            Rectangle towerBounds = bounds;

            if (!towerBounds.IntersectsWith(rect))
                return;

            Rectangle ChartRect = ChartsGrid.GetDataRect();

            bounds.Intersect(ChartRect);
            if (bounds.IsEmpty) return;

            // In trunc mode no cached image exists to copy, so the layers paint directly into the
            // data rect, and no border is drawn.
            if (this.IsTruncMode)
            {
                this.ILayersAdaptor.Draw(g, ChartRect);
                return;
            }

            Image image = ((IImagable)ILayersAdaptor).Image;
            Rectangle clipRect = bounds;
            // Shifts the visible area from grid coordinates into the image's own coordinates,
            // whose origin is the adaptor's top-left corner.
            clipRect.Offset(-towerBounds.X, -towerBounds.Y);
            g.DrawImage(image, bounds, clipRect, GraphicsUnit.Pixel);

            // The border surrounds the full unclipped bounds, so parts of it can fall outside the
            // visible data area.
            g.DrawRectangle(
                    DrawCaches.GetPen(PlotSettings.BorderColor),
                    towerBounds);
        }

        private Rectangle GetTruncRect(Rectangle AData, Rectangle AAdaptor)
        {
            // Trunc mode is needed only when the axis width or height reaches
            // TCommonChart.__MaxBmp; below that on both axes an empty rect turns it off.
            if (
                    this.AxisX.GetWidthNow < TCommonChart.__MaxBmp &&
                    this.AxisY.GetHeightNow < TCommonChart.__MaxBmp
                )
            {
                return Rectangle.Empty;
            }

            return AData;
        }

        internal override void Draw(Graphics g, Rectangle AClipRect)
        {
            int ColumnIndex = _ChartsGrid.ListX.IndexOf(this.AxisX);
            int RowIndex = _ChartsGrid.ListY.IndexOf(this.AxisY);

            // Adaptors whose axes are no longer in the grid's column or row lists are skipped.
            if (ColumnIndex == -1 || RowIndex == -1) return;

            DrawInner(g, AClipRect);
        }

        internal override Rectangle GetBounds()
        {
            // Absolute position is the axis list's offset plus the axis's own offset, and the size
            // is the axes' current width and height.
            return new Rectangle(
                _ChartsGrid.ListX.Left + AxisX.Left,
                _ChartsGrid.ListY.Top + AxisY.Top,
                AxisX.GetWidthNow,
                AxisY.GetHeightNow
                );
        }

        public override string ToString()
        {
            return string.Format("bounds={0}", Bounds);
        }

        internal override TChartLayer CreateChartLayer(string AName)
        {
            TChartSettingLayer lsettings = _ChartsGrid.SettingsPool.GetPlotLayerFor(Cell, _ChartArea);

            TChartLayer res = base.CreateChartLayer(AName);
            // The drawer does not exist yet when the layer is created, so OnSetModified is hooked
            // once the layer reports its drawer is ready.
            res.OnDrawerInited += new EventHandler(layer_OnDrawerInited);
            res.Settings = lsettings;

            return res;
        }

        /// <summary>
        /// Rebuilds the layer from scratch: one default layer, one TPlotSeriesGrid per source
        /// series holding one couple per data detail, trends from the pool, then filler series,
        /// sorting and max sums.
        /// </summary>
        private void LoadSeriesesFrom(TChartArea cd)
        {
            this.Layers.Clear();

            TChartSettingLayer lsettings = _ChartsGrid.SettingsPool.GetPlotLayerFor(Cell, _ChartArea);

            TChartLayer l = CreateChartLayer(TChartLayer.__Default);
            this.Layers.Add(l);

            // AssignEventByPlot removes before adding, so repeated loads do not stack handlers on
            // the same settings.
            AssignEventByPlot(l.Settings);

            this.MaxValueX = 0;
            this.MaxValueY = 0;

            TChartSeries currentSeries = null;

            List<TOLAPChartSeries> workList = new List<TOLAPChartSeries>();

            TAxesLayout layout = this._ChartsGrid.Grid.FLayout;
            // A single instance is assigned to every series loaded below, so a later setValue
            // through any one series' Modificators is visible through all of them.
            TModificators modificatorsCommon = new TModificators();
            if (layout.fColorAxisItem != null)
                modificatorsCommon.setValue(TModificatorTo.m_color, true);
            if (layout.fSizeAxisItem != null)
                modificatorsCommon.setValue(TModificatorTo.m_size, true);

            foreach (TOLAPChartSeries s in cd.SeriesList)
            {
                currentSeries = new TPlotSeriesGrid(this, s);
                currentSeries.Settings = ChartsGrid.GetPlotSeriesSettingsFor(s, true);

                l.Add(currentSeries);
                workList.Add(s);

                foreach (TChartCellDetails cd1 in s.Data)
                {
                    TPlotCoupleGrid couple = new TPlotCoupleGrid(currentSeries, cd1);

                    currentSeries.Add(couple);
                }

                TTrendPool.TTrendBind tb = null;
                // A trend is attached only when the pool has one for this series; tb, when
                // returned, is applied to that trend first.
                TTrend trend = ChartsGrid.TrendPool.GetIfPresent(currentSeries, out tb);
                if (trend != null)
                {
                    if (tb != null)
                        tb.AssignToTrend(trend);

                    this.Layers.Adaptor.Trends.Add(currentSeries, trend);
                }

                currentSeries.Modificators = modificatorsCommon; ;
                currentSeries = null;
            }

            // The recorded count is that of cd alone, before the filler series below are added.
            this.ChartsGrid.SetMaxCountSeries(this, cd.SeriesList.Count);

            // Series in this adaptor's own chart area but absent from cd are still added, with no
            // couples and no settings assigned here, so the layer lists every series of the area.
            if (_ChartArea != null)
                foreach (TOLAPChartSeries s in _ChartArea.SeriesList)
                    if (!workList.Contains(s))
                    {
                        currentSeries = new TPlotSeriesGrid(this, s);
                        l.Add(currentSeries);
                    }

            // Orders series by their position in _ChartArea.SeriesList (see GetSeriesIndex).
            l.Sort(ComparePlotSeries);

            foreach (TChartSeries s in this.AllSeries)
            {
                MaxValueX = Math.Max(s.SummValuesX, MaxValueX);
                MaxValueY = Math.Max(s.SummValuesY, MaxValueY);
            }

            // The grid chart's custom hook runs last, after series, trends and max sums are all in
            // place.
            ChartsGrid.GridChart.CustomLoadSeries(this);
        }

        void layer_OnDrawerInited(object sender, EventArgs e)
        {
            TChartLayer layer = (TChartLayer)sender;
            layer.Drawer.OnSetModified += new TEventOnSetModified(Drawer_OnSetModified);
        }

        /// <summary>
        /// Runs for each couple as the drawer prepares it, adjusting colour, diameter, marker and
        /// visibility in the event args in a fixed order: palette colour, gradient colour, size
        /// multiplier, size scaling, shape, then the visibility filter.
        /// </summary>
        void Drawer_OnSetModified(object sender, TEventOnSetModifiedArgs e)
        {
            TPlotCoupleGrid cdc = e.Couple as TPlotCoupleGrid;
            if (cdc == null) return;
            TChartCellDetails cell = cdc.Detais;

            // Couples without cell details can only take their stored _MColor.
            if (cell == null)
            {
                if (e.Couple._MColor != null)
                {
                    e.NativeColor = (Color)e.Couple._MColor;
                }
                return;
            }

            TMember mc = cell.ColorMember;
            TMember ms = cell.SizeMember;
            TMember mm = cell.ShapeMember;

            TChartAdaptor cda = (TChartAdaptor)e.Couple.Adaptor;
            TChartsInternalGrid ChartsGrid = cda.ChartsGrid;

            e.Couple._Visiblity = true;

            TMeasure mfVisualitation = null;
            TMeasureFilter mf = ChartsGrid.GridChart._MeasureFilterVisiblity;
            // The filter applies only when its measure is the cell's Y measure or the layout's X
            // axis; otherwise mfVisualitation stays null.
            if (mf != null)
            {
                if (mf.Measure == cell.YMeasure || mf.Measure == ChartsGrid.GridChart.AxesLayout.XAxis)
                    mfVisualitation = mf.Measure;
                else mfVisualitation = null;
            }


            if (mc != null)
            {
                e.NativeColor = ChartsGrid.ColorsPool.GetColor(mc, ChartsGrid.Appearance.Chart.PaletteType);
            }


            IDescriptionable ColorDescriptor = ChartsGrid == null || ChartsGrid.GridChart == null || 
                ChartsGrid.GridChart.CellSet == null || ChartsGrid.GridChart.CellSet.ColorAxisDescriptor == null  ? null : ChartsGrid.GridChart.CellSet.ColorAxisDescriptor.fDescriptor;

            if (ColorDescriptor is TMeasure && !double.IsNaN(cell.ColorValue))
            {
                TGradientColor gc = ChartsGrid.ColorsPool.GetGradientColor(ColorDescriptor as TMeasure, ChartsGrid.Appearance.Chart.PaletteKindGradient);
                TChartAxis gca = ChartsGrid.GridChart.CellSet.ColorAxisDescriptor.AxisData;
                if (gca.fMax > gca.fMin)
                {
                    // Normalises the colour value to 0..1 within the colour axis range. Example:
                    // fMin 10, fMax 30, ColorValue 25 gives 0.75; 40 gives 1.33, clamped to 1.
                    // When fMax is not above fMin the gradient is skipped and the previous colour
                    // stays.
                    double tmp = (cell.ColorValue - gca.fMin) / (gca.fMax - gca.fMin);
                    TCommon.RestrictDouble(ref tmp, 0d, 1d);
                    e.NativeColor = gc.ColorBetween(tmp);

                }
                if (mfVisualitation == ColorDescriptor) Resctrict(e, mf, cell.ColorValue);
            }

            if (ms != null)
            {
                double xys = ChartsGrid.ColorsPool.GetMultiply(ms);

                e.diam = Convert.ToInt32(e.diam * xys);
            }



            // The descriptor variable is reused to hold the size descriptor when there is one.
            if (ChartsGrid.GridChart.CellSet.SizeAxisDescriptor != null) ColorDescriptor = ChartsGrid.GridChart.CellSet.SizeAxisDescriptor.fDescriptor;
            if (ColorDescriptor != null)
                if (!double.IsNaN(cell.SizeValue) && ColorDescriptor is TMeasure)
                {
                    TChartAxis gca = ChartsGrid.GridChart.CellSet.SizeAxisDescriptor.AxisData;
                    if (gca.fMax > gca.fMin)
                    {
                        // Normalised size is mapped into the multiplier range. Example: fMin 0,
                        // fMax 100, SizeValue 50 gives 0.5; with Span 2 and Min 0.5 that becomes
                        // 1.5, turning a diameter of 10 into 15.
                        double tmp = (cell.SizeValue - gca.fMin) / (gca.fMax - gca.fMin);
                        TCommon.RestrictDouble(ref tmp, 0d, 1d);
                        TMultiply tm = ChartsGrid.ColorsPool.GetMultiply(ColorDescriptor as TMeasure);

                        tmp = tmp * tm.Span + tm.Min;

                        e.diam = Convert.ToInt32(e.diam * tmp);
                        if (mfVisualitation == ColorDescriptor) Resctrict(e, mf, cell.SizeValue);
                    }
                }


            if (ChartsGrid.GridChart.CellSet.ShapeAxisDescriptor != null) ColorDescriptor = ChartsGrid.GridChart.CellSet.ShapeAxisDescriptor.fDescriptor;
            if (ColorDescriptor != null) if (cell.ShapeMember != null)
                    e.MarkerType = ChartsGrid.ColorsPool.GetMarker(cell.ShapeMember);

            // Final filter pass on the couple's coordinates: the X value is tested when the filter
            // measure is the X axis; otherwise the Y value is tested once for each Y measure group
            // containing the filter measure, provided its interval is valid and non-empty.
            if (e.NativeColor != Color.Empty && ChartsGrid.GridChart._MeasureFilterVisiblity != null)
            {
                if (ChartsGrid.GridChart.AxesLayout.XAxis == mfVisualitation)
                {
                    TIntervalDouble il = ChartsGrid.GridChart.GetMeasureInterval(mfVisualitation);
                    if (!il.IsInvalide && !il.IsEmpty && e.Couple.X is double)
                    {
                        Resctrict(e, mf, (double)e.Couple.X);
                    }
                }
                else
                {
                    TIntervalDouble il;
                    foreach (TMeasureGroup gmg in ChartsGrid.GridChart.AxesLayout.YAxis)
                        if (gmg.Contains(mfVisualitation))
                        {
                            il = ChartsGrid.GridChart.GetMeasureInterval(mfVisualitation);
                            if (!il.IsInvalide && !il.IsEmpty && e.Couple.Y is double)
                            {
                                Resctrict(e, mf, (double)e.Couple.Y);
                            }
                        }

                }
            }
        }

        /// <summary>
        /// Marks the couple visible, then hides it only for a between filter whose two bounds both
        /// parse as doubles and whose range TCommon.InLine rejects the value. Hiding sets the
        /// colour transparent and turns on the series' colour modificator.
        /// </summary>
        private void Resctrict(TEventOnSetModifiedArgs e, TMeasureFilter mf, double p_value)
        {
            e.Couple._Visiblity = true;
            if (mf == null) return;
            if (mf.FilterCondition != TOLAPFilterCondition.fcBetween) return;
            double val1, val2;
            if (double.TryParse(mf.FirstValue, out val1) && double.TryParse(mf.SecondValue, out val2))
                if (!TCommon.InLine(p_value, val1, val2))
                {
                    e.Couple._Visiblity = false;
                    e.NativeColor = Color.Transparent;
                    e.Couple.ChartSeries.Modificators.setValue(TModificatorTo.m_color, true);
                }
        }

        internal void SortSeries(int ALayerIndex)
        {
            this.Layers[ALayerIndex].Sort(ComparePlotSeries);
        }

        /// <summary>
        /// Series order follows their index in the chart area's series list; series not found there
        /// get -1 and sort first.
        /// </summary>
        private int ComparePlotSeries(TChartSeries s1, TChartSeries s2)
        {
            int res = GetSeriesIndex(s1);
            int r2 = GetSeriesIndex(s2);

            return res - r2;
        }

        private int GetSeriesIndex(TChartSeries s)
        {
            // Each series must be a TPlotSeriesGrid, as LoadSeriesesFrom creates them.
            List<TOLAPChartSeries> l = _ChartArea.SeriesList;
            TPlotSeriesGrid psg;
            psg = s as TPlotSeriesGrid;

            int res = l.IndexOf(psg.ChartSeries);
            return res;
        }

        private TChartSettingsPool Pool
        {
            get { return ChartsGrid.SettingsPool; }
        }

        internal void LoadSeriesesFrom(TChartArea cd, int AIndex)
        {
            IChartable mg = GetMeasureGroup();

            // Plot settings must come from the pool before loading, because the load reads
            // settings into layers and series.
            PlotSettings = this.Pool.GetPlotSettingsFor(mg);

            LoadSeriesesFrom(cd);
        }

        private IChartable GetMeasureGroup()
        {
            IChartable mg = Pool.ConvertToDescriptionable(this);
            return mg;
        }

        /// <summary>
        /// The grid keeps one TCharAreaBars per measure group, created here on first use, so every
        /// adaptor of the same group adds to the same data.
        /// </summary>
        private void SetSummForTowerBars()
        {
            IDescriptionable mg = GetMeasureGroup();
            if (mg == null) return;
            TCharAreaBars data = null;

            if (ChartsGrid._MaxSummByChartArea.ContainsKey(mg)) data = ChartsGrid._MaxSummByChartArea[mg];
            else 
            {
                data = new TCharAreaBars();
                ChartsGrid._MaxSummByChartArea.Add(mg, data);
            }
            
            SetSummForTowerBars( data );
        }

        internal void SetSummForTowerBars(TCharAreaBars data)
        {
            IDescriptionable mg = GetMeasureGroup();
            // Only tower series count. Points are keyed by X with Y stacked, or by Y with X
            // stacked when Inverse is set; points with a null key are skipped.
            List<TChartSeries> l = this.AllSeriesByPlotView(TChartView.Tower);

            foreach (TChartSeries ser in l)
                foreach (TChartPoint cp in ser)
                {
                    if (!Inverse)
                    {
                        if (cp.X != null)
                        {
                            if (!data.ContainsKey(cp.X)) data.Add(cp.X, new TBarStackData());
                            data[cp.X].Add(cp.Y);
                        }
                    }
                    else
                        if (cp.Y != null)
                        {
                            if (!data.ContainsKey(cp.Y)) data.Add(cp.Y, new TBarStackData());
                            data[cp.Y].Add(cp.X);
                        }
                }

            // RefreshData runs over the collected stacks, and the key entries are then cleared so
            // the next call starts from an empty collection.
            data.RefreshData(false);
            data.Clear();
        }

        /// <summary>
        /// Returns null until tower sums have been computed for this adaptor's measure group.
        /// </summary>
        internal override object GetChartAreaBars()
        {
            Object data = null;

            IDescriptionable mg = GetMeasureGroup();
            if (ChartsGrid._MaxSummByChartArea.ContainsKey(mg)) data = ChartsGrid._MaxSummByChartArea[mg];

            return data;
        }

        private void AssignEventByPlot(TChartSettingLayer ALayerSettings)
        {
            // Delegates compare equal by target and method, so removing a new instance detaches an
            // earlier one and the following add never duplicates it.
            ALayerSettings.AllBars.OnBarsViewChanged -= new EventHandler(Bars_OnBarsViewChanged);
            ALayerSettings.AllBars.OnBarsViewChanged += new EventHandler(Bars_OnBarsViewChanged);


            ALayerSettings.OnPlotViewChanged -= new EventHandler(PlotSettings_OnPlotViewChanged);
            ALayerSettings.OnPlotViewChanged += new EventHandler(PlotSettings_OnPlotViewChanged);
        }

        private void PlotSettings_OnPlotViewChanged(object sender, EventArgs e)
        {
            TChartSettingLayer settings = (TChartSettingLayer)sender;

            // Tower sums are refreshed only when the plot view switches to Tower; other views
            // leave them untouched.
            if (settings.ChartView == TChartView.Tower)
            {
                SetSummForTowerBars();
            }
        }

        private void Bars_OnBarsViewChanged(object sender, EventArgs e)
        {
            TChartSettingAllBars bars = (TChartSettingAllBars)sender;

            // Only tower-like bar views need the stacked sums refreshed.
            if (bars.View.ItsTowerLike)
            {
                SetSummForTowerBars();
            }
        }

        /// <summary>
        /// Bar and plot view handlers are removed here so closed adaptors stop receiving settings events.
        /// </summary>
        protected override void Close()
        {
            // Each newly created delegate compares equal to the one added in AssignEventByPlot, so
            // these removals detach it.
            foreach (TChartLayer layer in this.Layers)
            {
                layer.SettingAllBars.OnBarsViewChanged -= new EventHandler(Bars_OnBarsViewChanged);
                layer.Settings.OnPlotViewChanged -= new EventHandler(PlotSettings_OnPlotViewChanged);
            }
            base.Close();
        }
    }
}
