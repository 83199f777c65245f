/*
 * Provides the shared base for drawers that paint one chart layer's series, plus a static routine
 * that paints the plot background. A subclass is built from a layer and keeps that layer's
 * adaptor, which supplies the axes and settings for every helper here. GetPoints turns series
 * points into pixel coordinates. The GetDiameter overloads go from series to layer view to a
 * scale, then combine that scale with axis zoom and label-slot size to size a marker. SetModified
 * gives an event handler a chance to change a point's diameter, color and marker type before
 * drawing. DrawBack paints the background first, then the interlaced bands and hatch lines aligned
 * to the axis label slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.CommonChart {

    abstract class TPlotDrawerSeries {
        /// <summary>
        /// Taken from the layer's PlotLayers.Adaptor in the constructor, so every helper reads the
        /// axes and settings of the chart that owns the layer.
        /// </summary>
        protected TRadarChartAdaptor _ChartAdaptor;
        private TChartLayer FSeriesCollection;
        protected Size _LabelSize;
        public abstract void Draw(System.Drawing.Graphics g);
        protected Dictionary<TChartPoint, Point> _PointByCouple;

        public abstract TChartView PlotView { get; }



        /// <summary>
        /// Only the constructor assigns this, through the private setter.
        /// </summary>
        public TChartLayer SeriesCollection {
            get { return FSeriesCollection; }
            private set {
                if (FSeriesCollection != value) {
                    FSeriesCollection = value;
                }
            }
        }

        /// <summary>
        /// Reachable only by chaining, so a subclass has to go through the constructor that takes a
        /// layer.
        /// </summary>
        private TPlotDrawerSeries() {
        }

        protected TPlotDrawerSeries(TChartLayer ASeriesCollection)
            : this() {
            SeriesCollection = ASeriesCollection;
            // ASeriesCollection is dereferenced here, so a null layer throws at construction.
            _ChartAdaptor = ASeriesCollection.PlotLayers.Adaptor;
        }

        /// <summary>
        /// Width is the X axis label-slot length and height is the Y axis one, but only for a
        /// non-continuous axis that has labels; otherwise that side stays 0. For example, a
        /// continuous Y axis gives a height of 0 whatever its labels are.
        /// </summary>
        protected SizeF GetLabelSizeF()
        {
            float label_width = 0;
            float label_height = 0;

            TPlotAxisBase at = null;
            at = _ChartAdaptor.AxisX;
            if (!at.ItsContunues && at.RealLabels.Count > 0)
            {
                label_width = at.LengthLabelNow;
            }
            at = _ChartAdaptor.AxisY;
            if (!at.ItsContunues && at.RealLabels.Count > 0)
            {
                label_height = at.LengthLabelNow;
            }

            return new SizeF(label_width, label_height);

        }


        /// <summary>
        /// SizeF.ToSize truncates, so a 40.9 wide slot becomes 40.
        /// </summary>
        protected Size GetLabelSize() {
            return
GetLabelSizeF().ToSize();
        }

        /// <summary>
        /// Returns the layer's own list, so changes made through it, as in Assign, change the layer
        /// itself.
        /// </summary>
        public List<TChartSeries> Serieses {
            get { return SeriesCollection.Series; }
        }






        #region *** Get Points ***

        /// <summary>
        /// A point is left out when either Left or Top reports failure. The same point yielded
        /// twice by a series would make Dictionary.Add throw.
        /// </summary>
        protected virtual Dictionary<TChartPoint, Point> GetPoints(TChartSeries ASeries) {
                Dictionary<TChartPoint, Point> res = new Dictionary<TChartPoint, Point>();
                foreach (TChartPoint XCouple in ASeries) {
                    int x, y;
                    if (XCouple.Left(out x) && XCouple.Top(out y)) {
                        res.Add(XCouple, new Point(x, y));
                    }
                }
            return res;
        }
        #endregion

        protected int GetDiameter(TChartSeries ASeries) {
            // Convert.ToInt32 on a float rounds to the nearest integer with ties to even, so 2.5
            // becomes 2 and 3.5 becomes 4.
            return Convert.ToInt32(GetDiameterfloat(ASeries));
        }

        protected float GetDiameterfloat(TChartSeries ASeries) {
            return GetDiameterfloat(ASeries, Size.Empty);
        }

        /// <summary>
        /// Uses the view of the series' own layer, or the adaptor's first layer when the series has
        /// none.
        /// </summary>
        protected virtual float GetDiameterfloat(TChartSeries ASeries, Size ABaseSize) {
            TChartLayer layer = ASeries.PlotLayer;
            if (layer == null) {
                layer = _ChartAdaptor.Layers[0];
            }
            return GetDiameterfloat(ASeries, ABaseSize, layer.ChartView);
        }

        /// <summary>
        /// Вычисление диаметра, зависящего от ABaseSize
        /// </summary>
        /// <param name="ASeries"> Серия, параметры которой опеделяют такие-то расчеты (структура TDiamSeries)</param>
        /// <param name="ABaseSize"> Размер, относительно которого будет вычисляться диаметр</param>
        /// <returns></returns>
        protected virtual float GetDiameterfloat(TChartSeries ASeries, Size ABaseSize, TChartView AView) {
            // Bars share one chart-wide scale, while lines and points use the series' own
            // settings. Any other view, such as a pie, throws.
            TChartView view = AView;
            TSeriesScale scale = null;
            switch (view) {
                case TChartView.pvBar:
                    scale = _ChartAdaptor.Settings.Chart.LayerSettings.AllBars.Scale; 
                    break;
                case TChartView.pvLine:
                    //Мы не будем менять диаметр линии исходя из значения в точке!
                    scale = ASeries.Settings.Lines.Scale;
                    break;
                case TChartView.pvPoint:
                    scale = ASeries.Settings.Points.Scale;
                    break;
                default:
                    throw new Exception("Missing TChartView invalide!");
            }
            float res = 1;
            float zoom = 1;
            // Zoom is the larger of the two axis stretch zooms, capped by the zoom of each
            // discrete axis. For example, with zoomx 2, zoomy 3, X discrete and Y continuous: max
            // gives 3, then min with zoomx gives 2.
            if (scale.ScaleByZoom) {
                double zoomx = _ChartAdaptor.AxisX.GetStretchZoom();
                double zoomy = _ChartAdaptor.AxisY.GetStretchZoom();
                zoom = Convert.ToSingle(Math.Max(zoomx, zoomy));
                if (!_ChartAdaptor.AxisX.ItsContunues) {
                    zoom = Convert.ToSingle(Math.Min(zoom, zoomx));
                }
                if (!_ChartAdaptor.AxisY.ItsContunues) {
                    zoom = Convert.ToSingle(Math.Min(zoom, zoomy));
                }
            }
            // With an explicit base size, Percent takes that percentage of the smaller side.
            // Without one, it builds a size from the label slot, fills any zero side with
            // WidthPixel times zoom, and divides by 1.618. For example, 50 percent, a label size
            // of 40x0, WidthPixel 10 and zoom 2 give i = 20, a size of 40x20, and 0.5 * 20 / 1.618
            // ≈ 6.18.
            switch (scale.WidthUnit) {
                case TWidthUnit.Percent: {
                        Size Size = ABaseSize;
                        if (Size.IsEmpty) {
                            if (scale.ScaleByZoom) {
                                Size = GetLabelSize();
                            } else {
                                // Both sides are 0 here, so both get i and the base becomes a
                                // square of WidthPixel times zoom.
                                Size = Size.Empty;
                            }
                            int i = Convert.ToInt32(scale.WidthPixel * zoom);
                            if (Size.Width == 0) {
                                Size.Width = i;
                            }
                            if (Size.Height == 0) {
                                Size.Height = i;
                            }
                            res = (scale.WidthPercent / 100F * Math.Min(Size.Width, Size.Height) / 1.618F);
                        } else {
                            res = (scale.WidthPercent / 100F * Math.Min(Size.Width, Size.Height));
                        }
                    }
                    break;
                case TWidthUnit.Pixel: {
                        // Zoom is still 1 unless ScaleByZoom is set, so the result is then just
                        // WidthPixel.
                        res = scale.WidthPixel * zoom;
                    }
                    break;
                default:
                    throw new Exception("Unmissing TWidthUnit value!");
            }

            return res;
        }

        /// <summary>
        /// Shortcut that starts from marker type None and passes the drawer's own PlotView.
        /// </summary>
        protected void SetModified(TChartPoint ACouple, ref int diam, out Color NativeColor) {
            TMarkerType mt = TMarkerType.None;
            SetModified(ACouple, ref diam, ref mt, out NativeColor, PlotView);
        }

        internal event TEventOnSetModified OnSetModified;

        /// <summary>
        /// NativeColor starts as the series background. Only diam, mt and NativeColor reach the
        /// caller; the values copied back into ACouple and APlotView change only the local
        /// parameters.
        /// </summary>
        protected void SetModified(TChartPoint ACouple, ref int diam, ref TMarkerType mt, out Color NativeColor, TChartView APlotView)
        {
            NativeColor = ACouple.ChartSeries.Settings.Background;
            if (OnSetModified != null) {
                TEventOnSetModifiedArgs e = new TEventOnSetModifiedArgs();
                e.Couple = ACouple;
                e.diam = diam;
                e.NativeColor = NativeColor;
                e.PlotView = APlotView;
                e.MarkerType = mt;

                // Handlers run synchronously, and the args are read back after they return.
                OnSetModified(this, e);

                ACouple = e.Couple;
                diam = e.diam;
                NativeColor = e.NativeColor;
                APlotView = e.PlotView;
                mt = e.MarkerType;
            }
        }

        /// <summary>
        /// Does nothing by default, so a subclass overrides it to draw point values.
        /// </summary>
        protected virtual void DrawValue(System.Drawing.Graphics g, TChartPoint ACouple, TChartSettingSeries AFormat)
        {
        }

        /// <summary>
        /// Replaces this layer's series with the source drawer's entries. Any source that is not a
        /// drawer throws ArgumentException.
        /// </summary>
        internal void Assign(object ASource) {
            TPlotDrawerSeries XSource = ASource as TPlotDrawerSeries;
            if (XSource == null) {
                throw new ArgumentException("ASource");
            }
            this.Serieses.Clear();
            this.Serieses.AddRange(XSource.Serieses.ToArray());
        }

        /// <summary>
        /// The background goes first so that the bands and hatch lines are painted on top of it.
        /// </summary>
        public static void DrawBack(TRadarChartAdaptor Adaptor, Graphics g) {
            DrawWhiteAndTransparentRects(Adaptor, g); 

            DrawInterlacedAndHatch(Adaptor, g);

        }

        private static void DrawInterlacedAndHatch(TRadarChartAdaptor Adaptor, Graphics g) {
            // Pie charts get no bands or hatch lines if any layer is a pie.
            if (Adaptor.Layers.Any(x => x.ChartView == TChartView.pvPie)) {
                return;
            }

            Rectangle chartBounds = Adaptor.Bounds;
            Rectangle bound = Adaptor.GetVisibleRect();
            bound.Intersect(chartBounds);

            int adding = 10; //Нужно, когда в полосе видимости находится часть осевой подписи.
            // In trunc mode, the visible rectangle is grown by twice the widest first label (at
            // least 10) and moved into chart-local coordinates. Otherwise it is left empty, which
            // means draw everything. For example, first labels 30 and 15 wide give adding = 60 on
            // each side.
            if (Adaptor.IsTruncMode) {
                if (Adaptor.AxisX.RealLabels.Count > 0) {
                    adding = Math.Max(adding, Adaptor.AxisX.RealLabels[0].Width);
                }
                if (Adaptor.AxisY.RealLabels.Count > 0) {
                    adding = Math.Max(adding, Adaptor.AxisY.RealLabels[0].Width);
                }
                adding *= 2;
                bound.Inflate(adding, adding);
                bound.Offset(-chartBounds.X, -chartBounds.Y);
            } else {
                bound = Rectangle.Empty;
            }

            // From here on, drawing uses chart-local coordinates with the chart's top-left corner
            // at 0,0.
            chartBounds.Location = Point.Empty;
            Point XPoint = chartBounds.Location;
            Point XPointTo = chartBounds.Location;

            TOLAPChartSettingAppearance appearance = Adaptor.PlotSettings;
            TAxisDirection direction = appearance.InterlaceDirection;
            // Auto direction makes bands follow the discrete axis when the other one is
            // continuous. When both axes are continuous or both are discrete, the configured
            // direction is kept.
            if (appearance.InterlaceAutoDirection) {
                if (Adaptor.AxisY.ItsContunues && !Adaptor.AxisX.ItsContunues) {
                    direction = TAxisDirection.adHorizontal;
                }
                if (!Adaptor.AxisY.ItsContunues && Adaptor.AxisX.ItsContunues) {
                    direction = TAxisDirection.adVertical;
                }
            }
            if (appearance.Interlace) {
                if (direction == TAxisDirection.adVertical) {
                    int Count = Adaptor.AxisX.RealLabels.Count;
                    int WidthLabel = Adaptor.AxisX.LengthLabelNow;
                    TRectUsial XRect = new TRectUsial();
                    XRect.Top = chartBounds.Top + 1;
                    XRect.Bottom = chartBounds.Bottom - 1;
                    // Band i runs from the centre of slot i-1 to the centre of slot i. For
                    // example, with WidthLabel 40 and i = 2, Left = 40+20+1 = 61 and Right = 80+20
                    // = 100. With i = 0, Left = -19 is clamped to 0 and Right = 20.
                    for (int i = appearance.InterlaceOddFirst ? 0 : 1; i <= Count; i += 2) {
                        XRect.Left = chartBounds.X + (i - 1) * WidthLabel + WidthLabel / 2 + 1;
                        XRect.Right = chartBounds.X + i * WidthLabel + WidthLabel / 2;
                        XRect.Left = Math.Max(XRect.Left, chartBounds.Left);
                        XRect.Right = Math.Min(XRect.Right, chartBounds.Right);
                        Rectangle R = XRect.ToRectangle;
                        // When a visible bound exists, bands that do not touch it are skipped.
                        if (bound.IsEmpty || bound.IntersectsWith(R)) {
                            g.FillRectangle(DrawCaches.GetBrush(appearance.InterlaceColor), R);
                        }
                    }
                } else {
                    int Count = Adaptor.AxisY.RealLabels.Count;
                    int HeightLabel = Adaptor.AxisY.LengthLabelNow;
                    TRectUsial XRect = new TRectUsial();
                    XRect.Left = chartBounds.Left + 1;
                    XRect.Right = chartBounds.Right - 1;
                    // Same slot-centre geometry on Y, walking down from Count, with the top
                    // clamped one pixel inside the chart.
                    for (int i = appearance.InterlaceOddFirst ? Count : Count - 1; i >= 0; i -= 2) {
                        XRect.Top = chartBounds.Top + (i - 1) * HeightLabel + HeightLabel / 2 + 1;
                        XRect.Bottom = chartBounds.Top + i * HeightLabel + HeightLabel / 2;
                        XRect.Bottom = Math.Min(XRect.Bottom, chartBounds.Bottom);
                        XRect.Top = Math.Max(XRect.Top, chartBounds.Top + 1);
                        Rectangle R = XRect.ToRectangle;
                        if (bound.IsEmpty || bound.IntersectsWith(R)) {
                            g.FillRectangle(DrawCaches.GetBrush(appearance.InterlaceColor), R);
                        }
                    }
                }
            }
            if (appearance.HatchVertical.Show) {
                Pen XPen = appearance.HatchVertical.CreatePen();
                int Count = Adaptor.AxisX.RealLabels.Count;
                int WidthLabel = Adaptor.AxisX.LengthLabelNow;
                // Only the Y of this start point survives, because the loop recomputes X for each
                // slot centre.
                XPoint = new Point(chartBounds.X + Adaptor.AxisX.AxAdding1 + WidthLabel / 2, chartBounds.Y + 1);
                XPointTo.Y = chartBounds.Bottom - 1;
                // The lines are trimmed to the bound's vertical extent and drawn only when their X
                // lies within the bound's left and right edges.
                if (!bound.IsEmpty) {
                    XPoint.Y = Math.Max(XPoint.Y, bound.Y);
                    XPointTo.Y = Math.Min(XPointTo.Y, bound.Bottom);
                    for (int i = 1; i <= Count; i++) {
                        XPoint.X = chartBounds.X + (i - 1) * WidthLabel + WidthLabel / 2;
                        XPointTo.X = XPoint.X;
                        if (CoordLiesInBountVert(XPoint.X, XPointTo.X, bound.Left, bound.Right)) {
                            g.DrawLine(XPen, XPoint, XPointTo);
                            XPoint.X += WidthLabel;
                        }
                    }
                } else {
                    for (int i = 1; i <= Count; i++) {
                        XPoint.X = chartBounds.X + (i - 1) * WidthLabel + WidthLabel / 2;
                        XPointTo.X = XPoint.X;
                        g.DrawLine(XPen, XPoint, XPointTo);
                        XPoint.X += WidthLabel;
                    }
                }

            }
            if (appearance.HatchHorizontal.Show) {
                Pen XPen = appearance.HatchHorizontal.CreatePen();
                int Count = Adaptor.AxisY.RealLabels.Count;
                int HeightLabel = Adaptor.AxisY.LengthLabelNow;
                // Draws Count+1 lines at Top + i*HeightLabel + HeightLabel/2 for i from Count down
                // to 0. Only the X of this start point survives.
                XPoint = new Point(chartBounds.X + 1, chartBounds.Bottom - Adaptor.AxisY.AxAdding1 - HeightLabel / 2);
                XPointTo.X = chartBounds.Right - 1;
                if (!bound.IsEmpty) {
                    XPoint.X = Math.Max(XPoint.X, bound.X);
                    XPointTo.X = Math.Min(XPointTo.X, bound.Right);
                    for (int i = Count; i >= 0; i--) {
                        XPoint.Y = chartBounds.Top + i * HeightLabel + HeightLabel / 2;
                        XPointTo.Y = XPoint.Y;
                        if (CoordLiesInBountVert(XPoint.Y, XPointTo.Y, bound.Top, bound.Bottom)) {
                            g.DrawLine(XPen, XPoint, XPointTo);
                            XPoint.Y -= HeightLabel;
                        }
                    }
                    return;
                } else {
                    for (int i = Count; i >= 0; i--) {
                        XPoint.Y = chartBounds.Top + i * HeightLabel + HeightLabel / 2;
                        XPointTo.Y = XPoint.Y;
                        g.DrawLine(XPen, XPoint, XPointTo);
                        XPoint.Y -= HeightLabel;
                    }
                    return;
                }
            }

        }

        /// <summary>
        /// True when the span a..b overlaps l..r, touching edges included. For example, a = b = 50
        /// with l = 0 and r = 50 returns true.
        /// </summary>
        private static bool CoordLiesInBountVert(int a, int b, int l, int r) {
            if (b < l) {
                return false;
            }
            if (a > r) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills a rectangle of the chart's size at the origin, using the plot settings.
        /// </summary>
        private static void DrawWhiteAndTransparentRects(TRadarChartAdaptor Adaptor, Graphics g) {
            TDrawData DD = new TDrawData(Adaptor.PlotSettings);
            Rectangle boundR = Adaptor.Bounds;
            boundR.Location = Point.Empty;
            TDrawRouting.DrawBackground(g, DD, boundR);
        }
    }
}
