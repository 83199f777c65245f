/*
 * Maps between chart series objects and the SeriesType enumeration: it works out which series
 * kinds suit a given pair of axes or an OLAP layout, makes a factory for each kind, swaps an
 * existing series in a TChart for a new one of another kind, and reads the kind back from a series
 * list. ConvertTo uses SeriesConstuctor to create the replacement. It then copies the data
 * bindings and items source from the old series. It also moves the series' registration in the
 * chart's _ChartSet X and Y listener lists from the old object to the new one before adding it to
 * the chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Windows;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Windows.Shapes;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Silverlight
{
    internal class SeriesConverter
    {
        /// <summary>
        /// Casts the untyped argument to DataPointSeriesWithAxes and defers to that overload, so
        /// any other object type makes the cast throw.
        /// </summary>
        public static ReadOnlyCollection<SeriesType> GetAvalibleTypes(object ASeries)
        {
            return GetAvalibleTypes((DataPointSeriesWithAxes)ASeries);
        }

        public static ReadOnlyCollection<SeriesType> GetAvalibleTypes(DataPointSeriesWithAxes ASeries)
        {
            var result = new List<SeriesType>();
            // A series with either axis unset gets an empty list, so callers can offer no
            // alternative kinds.
            if (ASeries.IndependentAxis == null || ASeries.DependentAxis == null)
            {
                return new ReadOnlyCollection<SeriesType>(result);
            }
            result.Add(SeriesType.Scatter);
            result.Add(SeriesType.Line);
            // Sorts the two axes by screen direction rather than by role. For example, an
            // independent axis oriented on Y becomes the vertical axis, and the dependent axis is
            // then treated as horizontal.
            IAxis axisv = ASeries.IndependentAxis.Orientation == AxisOrientation.Y ? ASeries.IndependentAxis : ASeries.DependentAxis;
            IAxis axish = ASeries.IndependentAxis.Orientation == AxisOrientation.X ? ASeries.IndependentAxis : ASeries.DependentAxis;
            return GetAvalibleTypes(axisv, axish);
        }

        /// <summary>
        /// Scatter and Line are offered for any axes. The category test then adds at most one of
        /// Column or Bar, never both, since each needs exactly one of the two axes to be a category
        /// axis.
        /// </summary>
        public static ReadOnlyCollection<SeriesType> GetAvalibleTypes(IAxis axisv, IAxis axish)
        {
            var result = new List<SeriesType>();
            result.Add(SeriesType.Scatter);
            result.Add(SeriesType.Line);
            // A category axis along the bottom with a non-category vertical axis is the column
            // layout, for example categories on X and numbers on Y.
            if (axish.AxisType == AxisType.Category && axisv.AxisType != AxisType.Category)
            {
                result.Add(SeriesType.Column);
            }
            if (axisv.AxisType == AxisType.Category && axish.AxisType != AxisType.Category)
            {
                result.Add(SeriesType.Bar);
            }
            return new ReadOnlyCollection<SeriesType>(result);
        }

        /// <summary>
        /// Decides from where the measures sit in the client layout rather than from any existing
        /// series. Scatter is always offered, and the two branches below exclude each other.
        /// </summary>
        public static ReadOnlyCollection<SeriesType> GetAvalibleTypes(OLAPControl page)
        {
            var res = new List<SeriesType>();
            res.Add(SeriesType.Scatter);
            ClientLayout l = page.response.Layout;
            // Measures only on the Y axis, with no X measure, allow the vertical family of kinds:
            // line, spline, step, column, area and their stacked and 100% stacked forms.
            if (l.YAxisMeasures.Count > 0 && string.IsNullOrEmpty(l.XAxisMeasure))
            {
                res.Add(SeriesType.Line);
                res.Add(SeriesType.Spline);
                res.Add(SeriesType.Step);
                res.Add(SeriesType.Column);
                res.Add(SeriesType.Area);
                res.Add(SeriesType.StackedLine);
                res.Add(SeriesType.StackedColumn);
                res.Add(SeriesType.StackedArea);
                res.Add(SeriesType.StackedLine100);
                res.Add(SeriesType.StackedColumn100);
                res.Add(SeriesType.StackedArea100);
                
                // Pie is added only when the column area has at least one entry.
                if (l.ColumnArea.Length > 0)
                {
                    res.Add(SeriesType.Pie);
                }
            }
            // The mirror case of measures only on X gives the horizontal bar family. Measures on
            // both axes, or on neither, leave Scatter as the only choice.
            if (l.YAxisMeasures.Count == 0 && !string.IsNullOrEmpty(l.XAxisMeasure))
            {
                res.Add(SeriesType.Bar);
                res.Add(SeriesType.StackedBar);
                res.Add(SeriesType.StackedBar100);
            } 

            return new ReadOnlyCollection<SeriesType>(res);
        }

        /// <summary>
        /// Returns a factory rather than an instance, so each call of the result builds a fresh
        /// series. Only the spline kind receives the page. The default branch serves Scatter and
        /// any value not listed.
        /// </summary>
        internal static Func<ISeries> SeriesConstuctor(SeriesType ASeriesType, OLAPControl page)
        {
            switch (ASeriesType)
            {
                case SeriesType.Bar:
                    return () => new TBarSeries();
                case SeriesType.Column:
                    return () => new ColumnSeries();
                case SeriesType.Line:
                    return () => new TLineSeries();
                case SeriesType.Spline:
                    return () => new TSplineLineSeries(page);
                case SeriesType.Pie:
                    return () => new TPieSeries();
                case SeriesType.Step:
                    return () => new TStepSeries();
                case SeriesType.Area:
                    return () => new TAreaSeries();
                case SeriesType.StackedArea:
                    return () => new StackedAreaSeries();
                case SeriesType.StackedBar:
                    return () => new StackedBarSeries();
                case SeriesType.StackedColumn:
                    return () => new StackedColumnSeries();
                case SeriesType.StackedLine:
                    return () => new StackedLineSeries();
                case SeriesType.StackedArea100:
                    return () => new Stacked100AreaSeries();
                case SeriesType.StackedBar100:
                    return () => new Stacked100BarSeries();
                case SeriesType.StackedColumn100:
                    return () => new Stacked100ColumnSeries();
                case SeriesType.StackedLine100:
                    return () => new Stacked100LineSeries();
                default:
                    return () => new TScatterSeries();
            }
        }

        /// <summary>
        /// The old series must already be hosted by a TChart, since its host is read through
        /// IRequireSeriesHost and used for the Series list and _ChartSet.
        /// </summary>
        public static void ConvertTo(object ASer, SeriesType ASeriesType, OLAPControl page)
        {
            var Ser = ASer as ISeries;
            var c = ((IRequireSeriesHost)Ser).SeriesHost as TChart;

            // The old series is taken out of the chart before the replacement is built, so both
            // are never shown at once.
            if (c.Series.Contains(Ser))
            {
                c.Series.Remove(Ser);
            }
            ISeries n = SeriesConstuctor(ASeriesType, page)();


            // The replacement is filled in one of two ways. A data-point series takes bindings
            // directly, while a definition series takes them through SeriesDefinition entries.
            if (n is DataPointSeries)
            {
                var ser = (DataPointSeries)n;
                // Trend is carried over only between two data-point series, because a series
                // definition has no such value copied here.
                if (Ser is DataPointSeries)
                {
                    var ds = (DataPointSeries)Ser;
                    ser.IndependentValueBinding = ds.IndependentValueBinding;
                    ser.DependentValueBinding = ds.DependentValueBinding;
                    ser.HandlerValueBinding = ds.HandlerValueBinding;
                    ser.ItemsSource = ds.ItemsSource;
                    ser.Trend = ds.Trend;
                }
                else if (Ser is DefinitionSeries && ((DefinitionSeries)Ser).SeriesDefinitions.Count > 0)
                {
                    var sd0 = ((DefinitionSeries)Ser).SeriesDefinitions[0];
                    ser.IndependentValueBinding = sd0.IndependentValueBinding;
                    ser.DependentValueBinding = sd0.DependentValueBinding;
                    ser.HandlerValueBinding = sd0.HandlerValueBinding;
                    ser.ItemsSource = sd0.ItemsSource;
                }
                // The old series' registrations are dropped before the new one is added to both
                // lists. Otherwise the axes would keep a listener for a series that is no longer
                // in the chart.
                if (c._ChartSet.RegisteredSeriesX.Contains((IAxisListener)Ser))
                {
                    c._ChartSet.RegisteredSeriesX.Remove(Ser);
                }
                if (c._ChartSet.RegisteredSeriesY.Contains((IAxisListener)Ser))
                {
                    c._ChartSet.RegisteredSeriesY.Remove(Ser);
                }
                if (n is IAxisListener)
                {
                    c._ChartSet.RegisteredSeriesX.Add((IAxisListener)n);
                    c._ChartSet.RegisteredSeriesY.Add((IAxisListener)n);
                }
                // AddSeries is called only after bindings and axis registration are in place.
                c.AddSeries(n);
            }
            else
                if (n is DefinitionSeries)
                {
                    var dSer = (DefinitionSeries)n;
                    var sd = new SeriesDefinition();
                    // A single data-point source becomes exactly one definition on the new series.
                    if (Ser is DataPointSeries)
                    {
                        var ds = (DataPointSeries)Ser;
                        sd.IndependentValueBinding = ds.IndependentValueBinding;
                        sd.DependentValueBinding = ds.DependentValueBinding;
                        sd.HandlerValueBinding = ds.HandlerValueBinding;
                        sd.ItemsSource = ds.ItemsSource;
                        dSer.SeriesDefinitions.Add(sd);
                    }
                    else
                    {
                        var ds = (DefinitionSeries)Ser;
                        // Each definition of the old series is copied into a new SeriesDefinition,
                        // so both series keep their own definition objects while sharing the items
                        // sources and bindings.
                        foreach (var a in ds.SeriesDefinitions)
                        {
                            var def = new SeriesDefinition();
                            def.ItemsSource = a.ItemsSource;
                            def.DependentValueBinding = a.DependentValueBinding;
                            def.IndependentValueBinding = a.IndependentValueBinding;
                            def.HandlerValueBinding = a.HandlerValueBinding;
                            dSer.SeriesDefinitions.Add(def);
                        }
                    }
                    // Same registration swap as in the data-point branch.
                    if (c._ChartSet.RegisteredSeriesX.Contains((IAxisListener)Ser))
                    {
                        c._ChartSet.RegisteredSeriesX.Remove(Ser);
                    }
                    if (c._ChartSet.RegisteredSeriesY.Contains((IAxisListener)Ser))
                    {
                        c._ChartSet.RegisteredSeriesY.Remove(Ser);
                    }
                    if (n is IAxisListener)
                    {
                        c._ChartSet.RegisteredSeriesX.Add((IAxisListener)n);
                        c._ChartSet.RegisteredSeriesY.Add((IAxisListener)n);
                    }
                    c.AddSeries(n);
                }
        }

        /// <summary>
        /// Only the first element of the list is inspected, so a list of mixed series reports the
        /// kind of its first one.
        /// </summary>
        internal static SeriesType GetSeriesType(IList Series)
        {
            object s = Series[0];
            // The first check that matches decides the result, so the order of these checks
            // matters for any series that passes more than one of them.
            if (s is ScatterSeries)
            {
                return SeriesType.Scatter;
            }
            if (s is LineSeries)
            {
                return SeriesType.Line;
            }
            if (s is SplineLineSeries)
            {
                return SeriesType.Spline;
            }
            if (s is ColumnSeries)
            {
                return SeriesType.Column;
            }
            if (s is BarSeries)
            {
                return SeriesType.Bar;
            }
            if (s is PieSeries)
            {
                return SeriesType.Pie;
            }
            if (s is StepSeries)
            {
                return SeriesType.Step;
            }
            if (s is AreaSeries)
            {
                return SeriesType.Area;
            }
            if (s is Stacked100AreaSeries)
            {
                return SeriesType.StackedArea100;
            }
            if (s is Stacked100BarSeries)
            {
                return SeriesType.StackedBar100;
            }
            if (s is Stacked100ColumnSeries)
            {
                return SeriesType.StackedColumn100;
            }
            if (s is Stacked100LineSeries)
            {
                return SeriesType.StackedLine100;
            }
            if (s is StackedAreaSeries)
            {
                return SeriesType.StackedArea;
            }
            if (s is StackedBarSeries)
            {
                return SeriesType.StackedBar;
            }
            if (s is StackedColumnSeries)
            {
                return SeriesType.StackedColumn;
            }
            if (s is StackedLineSeries)
            {
                return SeriesType.StackedLine;
            }

            // Any series whose type matches none of the checks gives an ArgumentException instead
            // of a default kind.
            throw new ArgumentException("Series");
        }
    }
}
