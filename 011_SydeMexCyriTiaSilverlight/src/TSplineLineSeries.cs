/*
 * Plots a spline chart series whose curve is drawn as separate TSplineLine polylines, one for each
 * pair of neighbouring data points. GetAxes picks linear or category axes from the first data
 * point and lets the chart's AxisFactory override that choice. UpdateDataPoints lets the base
 * class lay out the points and removes the polylines from the previous pass, keeping the trend
 * line. It then asks the TSpline helper for each segment's curve points, adds one polyline per
 * segment and re-adds the trend.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.DataVisualizationModified.Charting;

namespace SydeMex.CyriTia.Silverlight
{
    internal class TSplineLineSeries : SplineLineSeries 
    {

        /// <summary>
        /// Helper created once per series with the owning OLAPControl. It supplies the curve points
        /// between two data points.
        /// </summary>
        TSpline Spline = null;

        internal TSplineLineSeries(OLAPControl page)
        {
            Spline = new TSpline(this, page);
        }

        /// <summary>
        /// When neither type ends up Linear, no axes are requested here. Both requests below ask
        /// for the same pair: a range Y axis built from the first dependent value, and a
        /// CategoryAxis on X. So the X axis is a category axis even when the independent values are
        /// numeric.
        /// </summary>
        protected override void GetAxes(DataPoint firstDataPoint)
        {

            bool _isCategoricalDependent = false;
            bool _isCategoricalIndependent = false;

            _isCategoricalDependent = !RadarUtils.IsNumeric(firstDataPoint.DependentValue);
            _isCategoricalIndependent = !RadarUtils.IsNumeric(firstDataPoint.IndependentValue);
            //This is the fallback in the absence of an axis type resolver,
            //or when the axis type resolver returns AxisType.None.
            AxisType dependentAxisType = _isCategoricalDependent ? AxisType.Category : AxisType.Linear;
            AxisType independentAxisType = _isCategoricalIndependent ? AxisType.Category : AxisType.Linear;

            // The factory's answer replaces the numeric test, and its dictionary must hold both X
            // and Y keys or the indexer throws.
            if (this.SeriesHost is Chart && ((Chart)this.SeriesHost).AxisFactory != null)
            {
                IDataPoint dataPoint = firstDataPoint;
                IDataPointHandler handler = dataPoint.GetHandler();
                IDictionary<AxisOrientation, AxisType> axisTypes = ((Chart)this.SeriesHost).AxisFactory.GetAxisType(handler);
                dependentAxisType = axisTypes[AxisOrientation.Y];
                independentAxisType = axisTypes[AxisOrientation.X];
            }

            if (dependentAxisType == AxisType.Linear)
            {
                this.GetAxes(firstDataPoint,
                    axis => axis is IRangeAxis
                        && ((IRangeAxis)axis).Origin != null
                        && axis.Orientation == AxisOrientation.Y,
                    () =>
                    {
                        IRangeAxis axis = CreateRangeAxisFromData(firstDataPoint.DependentValue);
                        axis.Orientation = AxisOrientation.Y;

                        if (axis is DisplayAxis)
                        {
                            ((DisplayAxis)axis).ShowGridLines = true;
                        }

                        return axis;
                    },
                    axis => axis.Orientation == AxisOrientation.X,
                    () => { CategoryAxis axis = new CategoryAxis(); axis.Orientation = AxisOrientation.X; return axis; });
            }
            if (independentAxisType == AxisType.Linear)
            {
                this.GetAxes(firstDataPoint,
                    axis => axis.Orientation == AxisOrientation.X,
                    () => { CategoryAxis axis = new CategoryAxis(); axis.Orientation = AxisOrientation.X; return axis; },
                    axis => axis is IRangeAxis
                        && ((IRangeAxis)axis).Origin != null
                        && axis.Orientation == AxisOrientation.Y,
                    () =>
                    {
                        IRangeAxis axis = CreateRangeAxisFromData(firstDataPoint.DependentValue);
                        axis.Orientation = AxisOrientation.Y;

                        if (axis is DisplayAxis)
                        {
                            ((DisplayAxis)axis).ShowGridLines = true;
                        }
                        return axis;
                    });

            }
        }

        protected override void UpdateDataPoints(IEnumerable<DataPoint> dataPoints)
        {
            base.UpdateDataPoints(dataPoints);

            if (this.Points == null) return;
            List <System.Windows.UIElement> RemoveUIElementList = new List<System.Windows.UIElement>();

            // Collects every polyline left from the last pass except the trend line, which stays
            // in the plot area.
            for (int Idx = 0; Idx < this.PlotArea.Children.Count; Idx++)
            {
                if (this.PlotArea.Children[Idx] is Polyline)
                    if (this.Trend == null || this.PlotArea.Children[Idx] != this.Trend.TrendLine)
                        RemoveUIElementList.Add(this.PlotArea.Children[Idx]);
            }

            // This runs before the removal, so here the trend is added only when no old segments
            // were found.
            if (RemoveUIElementList.Count == 0 && this.Trend != null)
                this.AddTrend();

            foreach (UIElement es in RemoveUIElementList)
                this.PlotArea.Children.Remove(es);

            // Segment i pairs dataPoints1[i] with Points[i], so the DataPoint children must appear
            // in the same order and number as Points.
            List<DataPoint> dataPoints1 = new List<DataPoint>();
            for (int I = 0; I < this.PlotArea.Children.Count; I++)
                if (this.PlotArea.Children[I] is DataPoint) 
                    dataPoints1.Add((DataPoint)this.PlotArea.Children[I]);

            if (this.InternalActualDependentAxis != null && this.InternalActualIndependentAxis != null && this.PlotArea != null)
            {
                for (int i = 0; i < this.Points.Count - 1; i++)
                {
                    // A segment is skipped when either of its ends has a NaN coordinate. For
                    // example, with four points where the third has a NaN Y, only the segment from
                    // the first to the second point is drawn.
                    if (double.IsNaN(this.Points[i].X)) continue;
                    if (double.IsNaN(this.Points[i].Y)) continue;
                    if (double.IsNaN(this.Points[i + 1].X)) continue;
                    if (double.IsNaN(this.Points[i + 1].Y)) continue;

                    PointCollection PointList = Spline.GetPointCollection(this, dataPoints1[i], dataPoints1[i + 1]);

                    TSplineLine LineSeries = new TSplineLine(this, dataPoints1[i], dataPoints1[i + 1], PointList);
                    // The polyline is inserted at the start of the children, so it comes before
                    // the data point markers in drawing order.
                    this.PlotArea.Children.Insert(0, LineSeries.Spline);
                }
            }

            // The trend is added again once the new segments are in place.
            if (this.Trend != null)
                this.AddTrend(); 
        }        
    }
}
