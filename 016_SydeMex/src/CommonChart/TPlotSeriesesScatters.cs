using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Draws a layer's series as points: a marker of the series' point view at each point, sized by
    /// the series' point scale and changed by the point's colour, size and shape modificators.
    /// </summary>
    internal class TPlotSeriesesScatters : TPlotDrawerSeries
    {
        internal TPlotSeriesesScatters(TChartLayer ASeriesCollection)
            : base(ASeriesCollection)
        {
        }

        public override TChartView PlotView
        {
            get { return TChartView.pvPoint; }
        }

        /// <summary>
        /// Draws the marker of the series' point view into ADrawData.Rect, filled with AColor (or
        /// with the draw data's own background when AColor is empty); AColor returns the colour
        /// used.
        /// </summary>
        internal static void DrawPoint(Graphics g, TChartSettingSeries ASettings, ref Color AColor, IDrawData ADrawData)
        {
            DrawPoint(g, ASettings.Points.View, ref AColor, ADrawData);
        }

        internal static void DrawPoint(Graphics g, TMarkerType AMarker, ref Color AColor, IDrawData ADrawData)
        {
            if (AMarker == TMarkerType.None || ADrawData.Rect.Width <= 0 || ADrawData.Rect.Height <= 0)
                return;
            if (!AColor.IsEmpty)
                ADrawData.Background = AColor;
            else
                AColor = ADrawData.Background;
            TDrawRouting.DrawBackground(g, ADrawData, AMarker);
        }

        /// <summary>
        /// The square of side ADiameter centred on APoint.
        /// </summary>
        protected static Rectangle MarkerRect(Point APoint, int ADiameter)
        {
            ADiameter = Math.Max(1, ADiameter);
            return new Rectangle(APoint.X - ADiameter / 2, APoint.Y - ADiameter / 2, ADiameter, ADiameter);
        }

        /// <summary>
        /// Draws the marker of one point and keeps its outline for hit testing; an invisible
        /// (filtered) point is skipped.
        /// </summary>
        protected void DrawMarker(Graphics g, TChartSeries ASeries, TChartPoint APoint, Point ALocation,
            TChartSettingPoint APointSettings, TChartView AView)
        {
            int diam = Convert.ToInt32(GetDiameterfloat(ASeries, Size.Empty, TChartView.pvPoint));
            TMarkerType marker = APointSettings.View;
            Color color;
            SetModified(APoint, ref diam, ref marker, out color, AView);
            if (!APoint._Visiblity)
                return;
            Rectangle r = MarkerRect(ALocation, diam);
            APoint.Path = new GraphicsPath();
            APoint.Path.AddEllipse(r);
            TDrawData drawData = new TDrawData(ASeries.Settings, true);
            drawData.Rect = r;
            DrawPoint(g, marker, ref color, drawData);
        }

        public override void Draw(Graphics g)
        {
            SmoothingMode mode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.HighQuality;
            foreach (TChartSeries series in Serieses)
            {
                Dictionary<TChartPoint, Point> points = GetPoints(series);
                foreach (KeyValuePair<TChartPoint, Point> p in points)
                    DrawMarker(g, series, p.Key, p.Value, series.Settings.Points, PlotView);
            }
            g.SmoothingMode = mode;
        }
    }
}
