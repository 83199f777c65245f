/*
 * Draws one pie per X-axis label from the points of every series in the layer. For each label the
 * matching points are gathered and their absolute Y values summed. Each point then gets a slice
 * whose angle is its share of that sum, going clockwise from the top. Each point's outline is kept
 * in its Path even when the point is hidden or its slice is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Draws a layer's series as pies: one pie in the place of each X label, with a slice per
    /// series (per colour member) sized by the point's share of the label's total.
    /// </summary>
    internal class TPlotSeriesesPie : TPlotDrawerSeries
    {
        internal TPlotSeriesesPie(TChartLayer ASeriesCollection)
            : base(ASeriesCollection)
        {
        }

        public override TChartView PlotView
        {
            get { return TChartView.pvPie; }
        }

        /// <summary>
        /// Only the magnitude counts: -5 gives 5, and null or a value that cannot be converted
        /// gives 0, so it adds nothing to the pie.
        /// </summary>
        private static double ValueOf(object AValue)
        {
            if (AValue == null) return 0;
            try { return Math.Abs(Convert.ToDouble(AValue)); }
            catch (InvalidCastException) { return 0; }
            catch (FormatException) { return 0; }
        }

        public override void Draw(Graphics g)
        {
            TPlotAxisBase axisX = _ChartAdaptor.AxisX;
            Rectangle bounds = _ChartAdaptor.Bounds;
            int height = bounds.Height;
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.HighQuality;
            foreach (TChartLabel label in axisX.RealLabels)
            {
                List<TChartPoint> points = new List<TChartPoint>();
                foreach (TChartSeries series in Serieses)
                    foreach (TChartPoint p in series)
                        if (p != null && (label.HasData(p.X) || (p.X == null && axisX.RealLabels.Count == 1)))
                            points.Add(p);
                double total = 0;
                foreach (TChartPoint p in points)
                    total += ValueOf(p.Y);
                // A zero total would divide by zero below, so such a label gets no pie.
                if (total <= 0)
                    continue;
                // The pie is a square that fits the label column and the plot height with 4 pixels
                // spare on each side. For example, a width of 120 and a height of 200 give 112,
                // and the side is never below 1.
                int side = Math.Max(1, Math.Min(label.Width, height) - 8);
                Rectangle r = new Rectangle(label.Left + (label.Width - side) / 2, (height - side) / 2, side, side);
                float start = -90f;
                foreach (TChartPoint p in points)
                {
                    // For example, Y values of 1 and 3 give 90 and 270 degrees. The first slice
                    // starts at -90, which GDI+ draws at the top.
                    float sweep = (float)(360.0 * ValueOf(p.Y) / total);
                    int diam = side;
                    TMarkerType marker = TMarkerType.None;
                    Color color;
                    SetModified(p, ref diam, ref marker, out color, PlotView);
                    GraphicsPath path = new GraphicsPath();
                    // A single slice that takes the whole pie is drawn as an ellipse.
                    if (sweep >= 360f)
                        path.AddEllipse(r);
                    else if (sweep > 0f)
                        path.AddPie(r, start, sweep);
                    p.Path = path;
                    if (p._Visiblity && sweep > 0f)
                    {
                        using (SolidBrush brush = new SolidBrush(color))
                            g.FillPath(brush, path);
                        g.DrawPath(DrawCaches.GetPen(_ChartAdaptor.PlotSettings.BorderColor), path);
                    }
                    start += sweep;
                }
            }
            g.SmoothingMode = mode;
        }
    }
}
