/*
 * Draws bar charts by grouping each series' points under the labels of the category axis and
 * drawing one bar per series side by side inside each label's slot. Draw first rebuilds the
 * label-to-series-to-point map in FLabelBAR, then picks the horizontal or vertical layout from the
 * adaptor's view. The layout methods store the pixel of value zero in the shared field zero, size
 * and place each bar, and hand it to DrawPseudo3DBar. DrawPseudo3DBar fills the bar with a
 * gradient or shape chosen by the bar style. DrawSettingsForLabels must run before either layout
 * method, because they only iterate the groups it builds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using SydeMex.Common;


namespace SydeMex.CommonChart
{
    internal class TPlotSeriesesBar : TPlotSeriesesScatters
    {
        #region Fields (1) 

        /// <summary>
        /// Maps each category label to one slot per series, holding that series' point in the label
        /// or null. It is cleared and rebuilt on every Draw, so it holds only the last draw's
        /// grouping.
        /// </summary>
        private Dictionary<TChartLabel, Dictionary<TChartSeries, TChartPoint>> FLabelBAR;
        /// <summary>
        /// Pixel coordinate of data value 0 on the value axis, set by the layout method in use.
        /// Bars grow from it, and corner rounding uses it.
        /// </summary>
        private int zero;
        #endregion Fields 

        #region Constructors (1) 

        internal TPlotSeriesesBar(TChartLayer ASeriesCollection)
            : base(ASeriesCollection)
        {
            // Filled on each draw by DrawSettingsForLabels; it starts empty so nothing is drawn
            // before the first grouping.
            FLabelBAR = new Dictionary<TChartLabel, Dictionary<TChartSeries, TChartPoint>>();
        }
        #endregion Constructors 

        #region Properties (1) 


        /// <summary>
        /// Serieses type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override TChartView PlotView
        {
            get
            {
                return TChartView.pvBar;
            }
        }
        #endregion Properties 

        #region Methods (10) 

        // Private Methods (8) 
        private void DrawSettingsForLabels(bool axisx)
        {
            // When axisx is true, the X axis is continuous and so holds the values; labels then
            // come from the Y axis and points are grouped by Y. Otherwise labels come from the X
            // axis and points are grouped by X.
            FLabelBAR.Clear();
            TPlotAxisBase for_label = null;
            if (axisx)
                for_label = _ChartAdaptor.AxisY;
            else
                for_label = _ChartAdaptor.AxisX;

            // Every label gets an entry for every series, set to null at first. The layout loops
            // can then index labelBAR[serise] without a missing-key exception. A label that
            // appears twice in RealLabels makes Dictionary.Add throw.
            foreach (TChartLabel realLab in for_label.RealLabels)
            {
                FLabelBAR.Add(realLab, new Dictionary<TChartSeries, TChartPoint>());

                foreach (TChartSeries serise in Serieses)
                {
                    FLabelBAR[realLab].Add(serise, null);
                }
            }


            // Перебираем серии
            foreach (TChartSeries serise in Serieses)
            {
                // Перебираем точки серии
                foreach (TChartPoint point in this.GetPoints(serise).Keys)
                {
                    // The coordinate on the category axis decides the group. If several points of
                    // one series fall under the same label, the last one enumerated overwrites the
                    // earlier ones.
                    object ax = axisx ? point.Y : point.X;

                    // Определяем, в какую группу попали
                    var label = for_label.FindByData(ax);

                    // Если не нашлась, пропускаем - точка в серии принадлежала другой группе
                    if (label == null)
                        continue;

                    FLabelBAR[label][serise] = point;
                }
            }
        }

        private void DrawPseudo3DBar(System.Drawing.Graphics g, TChartPoint point, TDrawData drawdata, TDrawData ddShadow,
            int ZeroLevel, TMaybeAdaptorView mbView)
        {
            // A bar with an invalid size draws nothing and leaves drawdata untouched.
            if (TCommon.Invalide(drawdata.Rect.Size))
                return;
            TChartSettingSeries settings = point.ChartSeries.Settings;
            // A selected point is drawn only with the selection style's background and no
            // pseudo-3D style. Its outline path is copied back into drawdata.
            if (point.Selected)
            {
                // The four corner radii are read before drawing. After DrawBackground they are
                // written back as a new TRadiuses, so the shared selection setting ends with the
                // same corner values it had on entry.
                int leftBottom = point.Adaptor.Settings.SelectionBars.Radiuses.LeftBottom;
                int leftTop = point.Adaptor.Settings.SelectionBars.Radiuses.LeftTop;
                int rightBottom = point.Adaptor.Settings.SelectionBars.Radiuses.RightBottom;
                int rightTop = point.Adaptor.Settings.SelectionBars.Radiuses.RightTop;
                TDrawData ddSelected = new TDrawData(point.Adaptor.Settings.SelectionBars, true);
                ddSelected.Rect = drawdata.Rect;
                TDrawRouting.DrawBackground(g, ddSelected);
                drawdata.GraphicsPath = ddSelected.GraphicsPath;
                point.Adaptor.Settings.SelectionBars.Radiuses = new TRadiuses(leftBottom, leftTop, rightBottom, rightTop);
                return;
            }
            DrawPseudo3DBar(g, drawdata, ddShadow, ZeroLevel, mbView, settings.Bars.Pseudo3d);
        }

        /// <summary>
        /// Static so it can draw a single bar from given draw data and a style, without a series
        /// instance. Each case sets a gradient, fill direction and border from the base colour
        /// drawdata.Background, then fills through TDrawRouting.DrawBackground.
        /// </summary>
        internal static void DrawPseudo3DBar(System.Drawing.Graphics g, TDrawData drawdata, TDrawData ddShadow, 
            int ZeroLevel,TMaybeAdaptorView mbView,TChartBarsStyles AChartPseudo3d )
        {
            Color AColor = drawdata.Background;
            switch (AChartPseudo3d)
            {
                case TChartBarsStyles.cpNone:
                    drawdata.Background = AColor;
                    TDrawRouting.DrawBackground(g, drawdata);
                    break;
                // Five-stop gradient: base colour at both edges and lightened bands inside. It
                // runs top to bottom for horizontal bars and left to right for vertical ones, so
                // the light bands run along the bar's length.
                case TChartBarsStyles.cpTwins:
                    drawdata.Gradient = new TGradientColor("Twins", new Color[] { AColor, 
                    TCommon.ColorBrightUp(AColor, 0.6f), TCommon.ColorBrightUp(AColor, 0.2f), TCommon.ColorBrightUp(AColor, 0.4f), AColor }, 
                    new float[] { 0, 0.24f, 0.41f, 0.88f, 1 });
                    if (mbView == TMaybeAdaptorView.HorizontalBar)
                        drawdata.FillType = TFillType.gtToBottom;
                    else
                        drawdata.FillType = TFillType.gtToRight;
                    drawdata.BorderColor = AColor;
                    TDrawRouting.DrawBackground(g, drawdata);
                    break;
                case TChartBarsStyles.cpRoundTwins:
                    // Width of the inner light band; it drops to 0 for bars smaller than 4 pixels
                    // in either dimension. For example, a 3-pixel-wide bar gives Width/2 = 1,
                    // which is less than 2, so delta becomes 0.
                    int delta = 2;
                    if (delta > Math.Min(drawdata.Rect.Width / 2, drawdata.Rect.Height / 2))
                        delta = 0;
                    drawdata.Gradient = new TGradientColor("RoundTwins", new Color[] { AColor, TCommon.ColorBrightUp(AColor, 0.6f), 
                    AColor, TCommon.ColorBrightUp(AColor, 0.4f), TCommon.ColorBrightUp(AColor, 0.4f) }, 
                    new float[] { 0, 0.24f, 0.41f, 0.88f, 1 });
                    if (mbView == TMaybeAdaptorView.HorizontalBar)
                        drawdata.FillType = TFillType.gtToBottom;
                    else
                        drawdata.FillType = TFillType.gtToRight;
                    Rectangle rectRound = drawdata.Rect;
                    // Corners are rounded only on the bar's free end, the edge away from the zero
                    // line; see GetRadiuses.
                    drawdata.Radiuses = GetRadiuses(drawdata.Rect, ddShadow.Rect, ZeroLevel,mbView);
                    ddShadow.Radiuses = GetRadiuses(ddShadow.Rect, ddShadow.Rect, ZeroLevel,mbView);
                    drawdata.BorderColor = AColor;
                    TDrawRouting.DrawBackground(g, drawdata);
                    ddShadow.Radiuses = GetRadiuses(ddShadow.Rect, ddShadow.Rect, ZeroLevel, mbView);
                    ddShadow.InnerLight = new TGradientColorMarginal(new Color[] { AColor, Color.FromArgb(200, AColor), Color.Transparent }, new float[] { 0, 0.5f, 1 }, delta);
                    ddShadow.Background = Color.Transparent;
                    // The outer light is clipped to the rounded outline of the bar as it was
                    // before the radii were applied, and the clip is reset right after so later
                    // drawing is not limited.
                    GraphicsPath gpm = TDrawRouting.GetRoundedGraphicsPathNew(rectRound, ddShadow.Radiuses);
                    g.Clip = new Region (gpm);
                    TDrawRouting.DrawLightOut(g, ddShadow.OutingLight, ddShadow.Rect, ddShadow.Radiuses, TMarkerType.Square);
                    g.ResetClip();
                    break;
                // Three-stop gradient that darkens both edges by 63 and lightens a band at 39%.
                // The border uses the same darkened colour.
                case TChartBarsStyles.cpOnce:
                    drawdata.Gradient = new TGradientColor("Once",
                        new Color[] { TCommon.ColorBrightDown(AColor, 63), TCommon.ColorBrightUp(AColor, 0.43f), TCommon.ColorBrightDown(AColor, 63) }, 
                        new float[] { 0, 0.39f, 1 });
                    if (mbView == TMaybeAdaptorView.HorizontalBar)
                        drawdata.FillType = TFillType.gtToBottom;
                    else
                        drawdata.FillType = TFillType.gtToRight;
                    drawdata.BorderColor = TCommon.ColorBrightDown(AColor, 63);
                    TDrawRouting.DrawBackground(g, drawdata);
                    break;
                case TChartBarsStyles.cpGrad:
                    {
                        // Pen width of the lighter inner frame. It is 0, and the frame is skipped,
                        // when the bar is under 8 pixels in width or height. For example, Width 7
                        // gives 7/2 = 3, which is less than 4.
                        int delta3 = 4;
                        if (delta3 > Math.Min((drawdata.Rect.Width / 2),
                            (drawdata.Rect.Height / 2)))
                            delta3 = 0;
                        drawdata.Gradient = new TGradientColor("Grad",
                            new Color[] { TCommon.ColorBrightUp(AColor, 0.6f), AColor }, 
                            new float[] { 0, 1 });
                        drawdata.FillType = TFillType.gtToBottom;
                        drawdata.BorderColor = AColor;
                        if (mbView == TMaybeAdaptorView.HorizontalBar)
                            drawdata.FillType = TFillType.gtToBottom;
                        else
                            drawdata.FillType = TFillType.gtToRight;
                        TDrawRouting.DrawBackground(g, drawdata);
                        if (delta3 == 0)
                            break;
                        // The frame is clipped to a rectangle at the bar's location, with the
                        // shadow rectangle's width and the bar's height, so the stroke is not
                        // drawn outside that area.
                        Region rg = new Region(new System.Drawing.Rectangle(drawdata.Rect.Location,
                            new Size(ddShadow.Rect.Width, drawdata.Rect.Height)));
                        g.Clip = rg;
                        g.DrawRectangle(new Pen(TCommon.ColorBrightUp(AColor, 0.30f), delta3), ddShadow.Rect);
                        g.ResetClip();

                    }
                    break;
                default:
                    TDrawRouting.DrawBackground(g, drawdata);
                    break;
            }

        }

        /// <summary>
        /// Gives radius 4 to the corners on the edges of rect that lie on the same edge of xRect
        /// and are not at the zero pixel, and 0 to all other corners. Example, vertical view:
        /// rect.Top 50 equals xRect.Top and zero is 200, so both top corners get 4. rect.Bottom 200
        /// equals zero, so the bottom corners stay square.
        /// </summary>
        private static TRadiuses GetRadiuses( System.Drawing.Rectangle rect,  System.Drawing.Rectangle xRect, int zeroLevel, TMaybeAdaptorView mbView)
        {
            int delta = 4;
            // Rounding is turned off for rectangles under 10 pixels in either dimension. For
            // example, Width 9 gives 9/2 - 1 = 3, which is less than 4.
            if (delta > rect.Width / 2 - 1 || delta > rect.Height / 2 - 1)
                delta = 0;
            TRadiuses r = new TRadiuses(0);
            if (mbView == TMaybeAdaptorView.HorizontalBar)
            {
                if (rect.Right == xRect.Right && rect.Right != zeroLevel)
                {
                    r.RightBottom = delta;
                    r.RightTop = delta;
                }
                if (rect.Left == xRect.Left && rect.Left != zeroLevel)
                {
                    r.LeftTop = delta;
                    r.LeftBottom = delta;
                }
            }
            else
            {
                if (rect.Top == xRect.Top && rect.Top != zeroLevel)
                {
                    r.LeftTop = delta;
                    r.RightTop = delta;
                }
                if (rect.Bottom == xRect.Bottom && rect.Bottom != zeroLevel)
                {
                    r.RightBottom = delta;
                    r.LeftBottom = delta;
                }
            }

            return r;

        }

        /// <summary>
        /// Copies each positive corner radius of r2 that differs from r1 into r1, leaving r1's
        /// other corners as they were.
        /// </summary>
        private void DrawAgainSelected(SydeMex.Common.TRadiuses r1, SydeMex.Common.TRadiuses r2)
        {
            if (r2.LeftBottom != r1.LeftBottom && r2.LeftBottom > 0)
                r1.LeftBottom  = r2.LeftBottom;
            if (r2.LeftTop != r1.LeftTop && r2.LeftTop > 0)
                r1.LeftTop = r2.LeftTop;
            if (r2.RightTop != r1.RightTop && r2.RightTop > 0)
                r1.RightTop = r2.RightTop;
            if (r2.RightBottom != r1.RightBottom && r2.RightBottom > 0)
                r1.RightBottom = r2.RightBottom;
        }

        private void DrawSignPoint(System.Drawing.Graphics g, bool selected, SydeMex.Common.TRadiuses radiuse,
            System.Drawing.Rectangle drawRect)
        {

        }
        public override void Draw(Graphics g)
        {
            // The label size is taken before the empty check. It supplies the slot width or height
            // that the layout methods split between series.
            Size labelXsize = GetLabelSize();
            if (Serieses.Count == 0)
                return;
            Rectangle pb = _ChartAdaptor.Bounds;
            pb.Location = new Point(0, 0);
            bool axisx = false;
            // A continuous X axis means the categories lie on Y, so the grouping uses Y values.
            if (_ChartAdaptor.AxisX.ItsContunues)
            {
                axisx = true;            
            }

            DrawSettingsForLabels(axisx);

            if (_ChartAdaptor != null)
            {
                // Only the HorizontalBar and VerticalBar views draw bars; any other view draws
                // nothing here.
                switch (_ChartAdaptor.MaybeView)
                {
                    case TMaybeAdaptorView.HorizontalBar:
                        DrawHorizontalView(g, ref labelXsize, ref pb, TMaybeAdaptorView.HorizontalBar);
                        break;
                    case TMaybeAdaptorView.VerticalBar:
                        DrawVertivalView(g, ref labelXsize, ref pb, TMaybeAdaptorView.VerticalBar);
                        break;
                }
            }
            else
                DrawVertivalView(g, ref labelXsize, ref pb, TMaybeAdaptorView.VerticalBar);
        }
        private void DrawHorizontalView(System.Drawing.Graphics g,
                ref Size labelXsize,
                ref Rectangle pb,
                TMaybeAdaptorView mbView 
)
        {
            // Horizontal bars grow left or right from the X pixel of value 0. A vertical zero line
            // is drawn there across the plot height.
            zero = _ChartAdaptor.AxisX.GetXFor(0);

            Point leftTop = new Point(zero, pb.Top);
            Point righBottom = new Point(zero, pb.Bottom);
            Pen zeroLine = new Pen(_ChartAdaptor.PlotSettings.ZeroLine.Color);
            g.DrawLine(zeroLine, leftTop,righBottom);


            Rectangle r = pb;
            // Splits the label height, minus 4 pixels, among the series and then shrinks each bar
            // by the margin percentage. Example: height 44, 2 series, margin 20 gives a step of 20
            // and bars 16 pixels thick; the second bar starts 20 pixels below the first.
            int diameter = (labelXsize.Height - 4) / Serieses.Count;
            float diameterFloat = ((float)(labelXsize.Height - 4)) / Serieses.Count;
            diameter = Convert.ToInt32(((diameterFloat * (100f - this.SeriesCollection.SettingAllBars.Margin) / 100f)));
            // A bar is at least 1 pixel thick, even when many series or a large margin would round
            // it to 0.
            diameter = Math.Max(diameter, 1);

            foreach (TChartLabel label in FLabelBAR.Keys)//labels
            {
                Dictionary<TChartSeries, TChartPoint> labelBAR = null;
                if (FLabelBAR.ContainsKey(label))
                {
                    labelBAR = FLabelBAR[label];
                    r.Height = diameter;
                    r.Y = label.Top + 2;
                    int cnt = 0;
                    int tops = r.Top;
                    foreach (TChartSeries serise in labelBAR.Keys)
                    {
                        // Bars of successive series step down by the unrounded float step, so
                        // rounding errors do not add up across the group.
                        r.Y = System.Convert.ToInt32(tops + (cnt++) * diameterFloat);
                        foreach (TChartPoint p in serise)
                        {
                            // Only the point stored for this series in this group is drawn. Points
                            // are matched by reference.
                            if (labelBAR[serise] == null || !object.ReferenceEquals(p, labelBAR[serise]))
                                continue;
                            r.Height = diameter;
                            
                            if (p == null)
                            {
                                r.X = zero;
                                r.Width = r.X;
                                continue;
                            }
                            int x;
                            // Left gives the pixel X of the point's value. If it fails, the point
                            // draws no bar.
                            bool test = p.Left(out x);
                            if (test)
                            {

                                {

                                    // The bar always spans from the smaller of x and zero.
                                    // Example: x 80 and zero 120 give r.X 80 and Width 40, a bar
                                    // to the left of zero for a negative value.
                                    if (x < zero)
                                        r.X = x;
                                    else
                                        r.X = zero;

                                    r.Width = Math.Abs(x - zero);
                                    Color colorStyle;
                                    int diam = r.Height;
                                    // SetModified may change the bar thickness and supplies the
                                    // fill colour for the point.
                                    SetModified(p, ref diam, out colorStyle);
                                    r.Height = diam;
                                    if (p._Visiblity)
                                    {
                                        if (!TCommon.Invalide (r.Size))
                                        {
                                            // The bar rectangle is kept on the point as its
                                            // outline path, and only when its size is valid.
                                            p.Path = new GraphicsPath();
                                            p.Path.AddRectangle(r);
                                        }
                                        TDrawData drawdata = new TDrawData(serise.Settings, true);
                                        drawdata.Background = colorStyle;
                                        drawdata.Rect = r;
                                        TDrawData ddShadow = new TDrawData(serise.Settings, true);
                                        ddShadow.Background = colorStyle;
                                        if (ddShadow.InnerLight != null)
                                        {
                                            ddShadow.InnerLight.WidthPercent = 0;
                                            ddShadow.InnerLight.WidthPixel = 0;
                                        }
                                        ddShadow.Rect = r;
                                        ddShadow.Shadow = p.ChartSeries.Adaptor.PlotSettings.Shadow;
                                        DrawPseudo3DBar(g, p, ddShadow, drawdata, zero, mbView);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void DrawVertivalView(System.Drawing.Graphics g,
                                        ref Size labelXsize,
            ref Rectangle pb,
            TMaybeAdaptorView mbView)
        {
            // Vertical bars grow up or down from the Y pixel of value 0. A horizontal zero line is
            // drawn there across the plot width.
            zero = _ChartAdaptor.AxisY.GetYFor(0);

            Rectangle r = pb;
            // The number of bars per group comes from the first series' plot layer. When it is 0
            // nothing is drawn, which also avoids a division by zero below.
            int cntSeries = Serieses[0].PlotLayer.GetCount();
            if (cntSeries == 0)
                return;
            TChartSettingAllBars setting = SeriesCollection.SettingAllBars;
            int diameter = System.Convert.ToInt32((labelXsize.Width / cntSeries));

            Point leftTop = new Point(pb.Left, zero);
            Point righBottom = new Point(pb.Right, zero);
            Pen zeroLine = new Pen(_ChartAdaptor.PlotSettings.ZeroLine.Color);
            g.DrawLine(zeroLine, leftTop, righBottom);


            foreach (TChartLabel label in FLabelBAR.Keys)//labels
            {
                Dictionary<TChartSeries, TChartPoint> labelBAR = null;
                if (FLabelBAR.ContainsKey(label))
                {
                    labelBAR = FLabelBAR[label];
                    // Each group starts one pixel to the right of its label's left edge;
                    // DrawVertivalBars places that group's series bars from there.
                    r.X = label.Left + 1;
                    r.Width = diameter;
                    DrawVertivalBars(g, r, labelXsize, Serieses, labelBAR, setting,mbView);
                    r.X = r.X + diameter;
                }
            }
        }

        private void DrawVertivalBars(Graphics g, Rectangle rectVertical, Size labXsize, List<TChartSeries> ASerieses, Dictionary<TChartSeries, TChartPoint> labelBAR,
            TChartSettingAllBars setting, TMaybeAdaptorView mbView)
        {
            Rectangle rect = rectVertical;

            int sizeFull = 0;
            float size = 0;
            int diameter = 0;
            float diameterFloat = 0;
            int diametr = 0;
            Color colorStyle = Color.Transparent;
            sizeFull = labXsize.Width;
            // The label width is first reduced by the margin percentage, split among the series,
            // then reduced by the margin again. Example: width 60, margin 20 and 3 series give 48,
            // then 16, then 12.8, which rounds to a bar step of 13.
            size = System.Convert.ToInt32((sizeFull * (100f - setting.Margin) / 100f));
            diameterFloat = size / ASerieses[0].PlotLayer.GetCount();
            diameterFloat = Convert.ToInt32(((diameterFloat * (100f - this.SeriesCollection.SettingAllBars.Margin) / 100f)));
            diameter = Math.Max(1, Convert.ToInt32(diameterFloat));
            // With a tower-like bar setting this method returns before drawing anything.
            if (setting.View.ItsTowerLike)
            {
                return;
            }
            // Bars start after the margin space at the left of the slot. With the example above,
            // that is rect.X + 12, and bars go at left, left+13 and left+26.
            int left = rect.X + System.Convert.ToInt32(sizeFull - size);
            int cnt = 0;
            foreach (TChartSeries serise in labelBAR.Keys)
            {
                rect.X = System.Convert.ToInt32(left + cnt * diameterFloat);
                cnt++;
                foreach (TChartPoint p in serise)
                {
                    if (labelBAR[serise] == null)
                        continue;
                    TChartPoint chp = labelBAR[serise];
                    // Points are matched by the text of X; beside a pie the X axis has one place
                    // and its points no X.
                    if (p == null || Convert.ToString(p.X) != Convert.ToString(chp.X))
                        continue;
                    // Top gives the pixel Y of the point's value. If it fails, the point gets no
                    // bar.
                    if (!p.Top(out diametr))
                    {
                        rect.X = System.Convert.ToInt32(left + cnt * diameter);
                        continue;
                    }
                    rect.Y = diametr;
                    // Height is measured from the value's pixel to the zero line. It is negative
                    // for a point below the zero line until TCommon.Normalize is applied.
                    rect.Height = zero - diametr;
                    rect = TCommon.Normalize(rect);
                    Size diam;
                    if (diameter < 1)
                        diam = new Size(1, 1);
                    else
                        diam = new Size(diameter, diameter);

                    // The final bar width comes from the series' own diameter rule applied to the
                    // computed step, then from SetModified, and it never goes below 1 pixel.
                    diametr = System.Convert.ToInt32((GetDiameterfloat(serise, diam)));
                    SetModified(p, ref diametr, out colorStyle);
                    rect.Width = Math.Max(1, diametr);
                    if (!p._Visiblity)
                        continue;

                    if (!TCommon.Invalide(rect.Size))
                    {
                        // As in the horizontal layout, the bar rectangle becomes the point's
                        // outline path when its size is valid.
                        p.Path = new GraphicsPath();
                        p.Path.AddRectangle(rect);
                    }
                    
                    TDrawData drawdata = new TDrawData(serise.Settings, true);
                    drawdata.Background = colorStyle;
                    drawdata.Rect = rect;
                    TDrawData ddShadow = new TDrawData(serise.Settings, true);
                    ddShadow.Background = colorStyle;
                    if (ddShadow.InnerLight != null)
                    {
                        ddShadow.InnerLight.WidthPercent = 0;
                        ddShadow.InnerLight.WidthPixel = 0;
                    }
                    ddShadow.Rect = rect;
                    // The shadow copy gets a transparent border, and the adaptor's shadow setting
                    // only when the series has an adaptor.
                    ddShadow.BorderColor = Color.Transparent;
                    if (p.ChartSeries.Adaptor != null)
                        ddShadow.Shadow = p.ChartSeries.Adaptor.PlotSettings.Shadow;
                    DrawPseudo3DBar(g, p, ddShadow, drawdata, zero, mbView);
                    DrawSignPoint(g, p.Selected, drawdata.Radiuses, rect);
                }
            }
        }

        #endregion Methods 
    }
}
