/*
 * Draws one chart segment between two data points as a polyline made of the point collection given
 * to the constructor, with the centres of both point markers added as its first and last points.
 * The Spline getter builds the polyline lazily, and the overridden handlers restyle that polyline:
 * red while both end points are selected, and the GetBrush brush otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.DataVisualizationModified.Charting;

namespace SydeMex.CyriTia.Silverlight
{
    internal class TSplineLine : TLine
    {
        public System.Windows.Shapes.Polyline Spline
        {
            get
            {
                // The polyline is built only on the first read, and later reads and the handlers
                // work on that same instance.
                if (_Spline == null)
                {
                    _Spline = new System.Windows.Shapes.Polyline();
                    _Spline.Points = points;

                    // Begin points
                    Point beginPoint = new Point(Canvas.GetLeft(_Point1) + Point1.Width / 2, Canvas.GetTop(_Point1) + Point1.Height / 2);
                    // End points
                    Point endPoint = new Point(Canvas.GetLeft(_Point2) + Point2.Width / 2, Canvas.GetTop(_Point2) + Point2.Height / 2);

                    // A marker's centre is its canvas position plus half its size, so left 10 and
                    // width 8 give x 14. The start point goes first and the end point last.
                    _Spline.Points.Insert(0, beginPoint);
                    _Spline.Points.Add(endPoint);

                    _Spline.Stroke = GetBrush();
                    _Spline.StrokeThickness = 1.0;
                }
                return _Spline;
            }
            set
            {
                _Spline = value;
            }
        }

        private System.Windows.Shapes.Polyline _Spline = null;
        private PointCollection points = null;

        internal TSplineLine(DataPointSeriesWithAxes ASeries, DataPoint APoint1, DataPoint APoint2, PointCollection APoints)
            : base(ASeries, APoint1, APoint2)
        {
            points = APoints;
        }

        protected override void _Point_IsSelectedChanged(object sender, RoutedPropertyChangedEventArgs<bool> e)
        {
            if (_Point1.IsSelected && _Point2.IsSelected)
                _Spline.Stroke = new SolidColorBrush(System.Windows.Media.Colors.Red);
            else
                _Spline.Stroke = GetBrush();
        }

        protected override void TLine_BackgroundChanged(object sender, EventArgs e)
        {
            _Spline.Stroke = GetBrush();
        }
    }
}
