/*
 * Holds two chart helpers. RadarStackPanel stacks its children vertically at full width and shares
 * out the height when their combined desired height does not fit. ShapedMarker is a templated item
 * whose Data geometry is derived from its marker type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Ink;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media;
using SydeMex.CyriTia.Silverlight;

namespace SydeMex.CyriTia.Silverlight
{
    public class RadarStackPanel : Panel
    {
        /// <summary>
        /// Heights are handed out smallest-desired-first: each child gets the smaller of its
        /// desired height and the remaining height divided by the children still waiting. For
        /// example, 300 available with desired 50, 200 and 400 gives 50, then min(200, 125)=125,
        /// then min(400, 125)=125. Children are then stacked top to bottom in their original order.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            if (this.Children.Count == 0)
                return arrangeSize;

            double height = arrangeSize.Height;
            double[] list = new double[this.Children.Count];

            List<UIElement> list2 = this.Children.ToList();
            while (list2.Count > 0)
            {
                double smallest = list2.Min(item => item.DesiredSize.Height);
                var w = list2.First(item => item.DesiredSize.Height == smallest);
                smallest = Math.Min(smallest, height / list2.Count);
                list[this.Children.IndexOf(w)] = smallest;
                height -= smallest;
                list2.Remove(w);
            }
            double y = 0;
            for (int i = 0; i < this.Children.Count; i++)
            {
                this.Children[i].Arrange(new Rect(0, y, arrangeSize.Width, list[i]));
                y += list[i];
            }
            return arrangeSize;
        }
        /// <summary>
        /// Each child is measured against the full constraint; the panel's width is the widest
        /// child and its height is the sum of desired heights. When that sum overflows, children
        /// are measured again with the same smallest-first split. Here only children containing a
        /// ScrollViewer are capped, and the others keep their desired height.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            double width = 0;
            double height = 0;
            foreach (UIElement w in this.Children)
            {
                w.Measure(new Size(constraint.Width, constraint.Height));
                width = Math.Max(width, w.DesiredSize.Width);
                height += w.DesiredSize.Height;
            }
            if (height > constraint.Height)
            {
                double height2 = constraint.Height;
                double[] list = new double[this.Children.Count];

                List<UIElement> list2 = this.Children.ToList();
                while (list2.Count > 0)
                {
                    double smallest = list2.Min(item => item.DesiredSize.Height);
                    var w = list2.First(item => item.DesiredSize.Height == smallest);
                    if (w.HasDescendantOfType(typeof(ScrollViewer)))
                        smallest = Math.Min(smallest, Math.Max(0, height2) / list2.Count);
                    list[this.Children.IndexOf(w)] = smallest;
                    height2 -= smallest;
                    list2.Remove(w);
                }
                for (int i = 0; i < this.Children.Count; i++)
                {
                    this.Children[i].Measure(new Size(constraint.Width, list[i]));
                }
            }
            return new Size(width, Math.Min(constraint.Height, height));
        }
    }

    /// <summary>
    /// Setting MarkerType stores it and replaces Data with ScatterDataPoint's geometry for that
    /// type. Assigning Data directly leaves MarkerType unchanged.
    /// </summary>
    public class ShapedMarker : TCSSItem
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(
                "Data",
                typeof(Geometry),
                typeof(ShapedMarker),
                null);

        public ShapedMarker()
        {
            this.DefaultStyleKey = typeof(ShapedMarker);
        }

        public Geometry Data
        {
            get { return (Geometry)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        TMarkerType fMarkerType;
        public TMarkerType MarkerType
        {
            get { return fMarkerType; }
            set
            {
                fMarkerType = value;
                Data = ScatterDataPoint.GetGeometry(fMarkerType);
            }
        }
    }

}
