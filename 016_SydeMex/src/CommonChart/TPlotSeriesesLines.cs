using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Draws a layer's series as lines through their points, from left to right (top to bottom
    /// when the Y axis is the discrete one), as straight segments, a spline or steps, with the
    /// point-on-line markers when the series shows them.
    /// </summary>
    internal class TPlotSeriesesLines : TPlotSeriesesScatters
    {
        internal TPlotSeriesesLines(TChartLayer ASeriesCollection)
            : base(ASeriesCollection)
        {
        }

        public override TChartView PlotView
        {
            get { return TChartView.pvLine; }
        }

        /// <summary>
        /// The drawing of one line view.
        /// </summary>
        internal static class TLinesPointSettings
        {
            /// <summary>
            /// Draws straight segments through APoints (a spline for a spline line view) in
            /// AColor, AWidth wide, and returns the path drawn.
            /// </summary>
            internal static GraphicsPath GetPathSpline(Graphics g, int AWidth, TChartSettingSeries ASettings, PointF[] APoints, Color AColor)
            {
                GraphicsPath path = new GraphicsPath();
                if (APoints == null || APoints.Length < 2)
                    return path;
                if (ASettings != null && ASettings.Lines.View == TLinesView.Spline && APoints.Length > 2)
                    path.AddCurve(APoints);
                else
                    path.AddLines(APoints);
                using (Pen pen = new Pen(AColor, Math.Max(1, AWidth)))
                {
                    pen.LineJoin = LineJoin.Round;
                    g.DrawPath(pen, path);
                }
                return path;
            }

            /// <summary>
            /// Draws a step from A to B: across at A's height, then up or down to B.
            /// </summary>
            internal static void DrawOneStep(Graphics g, PointF A, PointF B, Pen APen)
            {
                g.DrawLines(APen, new[] { A, new PointF(B.X, A.Y), B });
            }
        }

        public override void Draw(Graphics g)
        {
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.HighQuality;
            bool vertical = _ChartAdaptor.AxisX.ItsContunues && !_ChartAdaptor.AxisY.ItsContunues;
            foreach (TChartSeries series in Serieses)
            {
                Dictionary<TChartPoint, Point> points = GetPoints(series);
                int width = GetDiameter(series);
                // The control gives each point its colour and visibility (its filters) as it is
                // modified; the line takes the colour of its first visible point.
                Dictionary<TChartPoint, Color> colors = new Dictionary<TChartPoint, Color>();
                foreach (TChartPoint p in points.Keys)
                {
                    int diam = width;
                    TMarkerType marker = TMarkerType.None;
                    Color c;
                    SetModified(p, ref diam, ref marker, out c, PlotView);
                    colors[p] = c;
                }
                List<KeyValuePair<TChartPoint, Point>> visible = points.Where(p => p.Key._Visiblity).ToList();
                visible.Sort((a, b) => vertical ? a.Value.Y.CompareTo(b.Value.Y) : a.Value.X.CompareTo(b.Value.X));
                PointF[] line = visible.Select(p => (PointF)p.Value).ToArray();
                Color color = visible.Count > 0 ? colors[visible[0].Key] : series.Settings.Background;
                if (series.Settings.Lines.View == TLinesView.Step)
                {
                    using (Pen pen = new Pen(color, Math.Max(1, width)))
                        for (int i = 1; i < line.Length; i++)
                            TLinesPointSettings.DrawOneStep(g, line[i - 1], line[i], pen);
                }
                else
                    TLinesPointSettings.GetPathSpline(g, width, series.Settings, line, color);
                foreach (KeyValuePair<TChartPoint, Point> p in points)
                {
                    p.Key.Path = new GraphicsPath();
                    p.Key.Path.AddEllipse(MarkerRect(p.Value, Math.Max(width, 6)));
                }
                if (series.Settings.Lines.ShowMarker)
                    foreach (KeyValuePair<TChartPoint, Point> p in visible)
                        DrawMarker(g, series, p.Key, p.Value, series.Settings.PointOnLine, PlotView);
            }
            g.SmoothingMode = mode;
        }
    }
}
