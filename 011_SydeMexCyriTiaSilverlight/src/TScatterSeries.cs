/*
 * Picks the scatter series' X and Y axes from the series' first data point, so each axis is either
 * a category axis or a numeric range axis. GetAxes first guesses each axis type from whether that
 * point's values are numeric. When the host chart has an AxisFactory, the factory's answer
 * replaces that guess. The resulting pair of axis types then selects one of three calls to the
 * base GetAxes overload, each with its own axis predicates and factories.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Windows.Controls.DataVisualizationModified.Charting;

using Axis = System.Windows.Controls.DataVisualizationModified.Charting.Axis;
using DataPoint = System.Windows.Controls.DataVisualizationModified.Charting.DataPoint;

namespace SydeMex.CyriTia.Silverlight {
    class TScatterSeries : ScatterSeries {
        protected override void GetAxes(DataPoint firstDataPoint) {
          // flag covers the dependent (Y) value and flag2 the independent (X) value; each is true
          // when RadarUtils.IsNumeric rejects that value.
          bool flag = false;
          bool flag2 = false;
          flag = !RadarUtils.IsNumeric(firstDataPoint.ActualDependentValue);
          flag2 = !RadarUtils.IsNumeric(firstDataPoint.ActualIndependentValue);
          // Non-numeric values map to Category and numeric ones to Linear. For example, a
          // dependent value that IsNumeric rejects and an independent value it accepts give Y
          // Category and X Linear, which selects the first branch below.
          AxisType axisType = flag ? AxisType.Category : AxisType.Linear;
          AxisType axisType2 = flag2 ? AxisType.Category : AxisType.Linear;
          // The factory path applies only when SeriesHost is a Chart and that chart has an
          // AxisFactory; any other host keeps the types guessed from the data.
          if (base.SeriesHost is Chart && (base.SeriesHost as Chart).AxisFactory != null) {
            IDataPoint dataPoint = firstDataPoint;
            IDataPointHandler handler = dataPoint.GetHandler();
            // The factory is handed the first point's handler and returns a type per orientation;
            // indexing the dictionary throws KeyNotFoundException if either the X or the Y entry
            // is absent.
            IDictionary<AxisOrientation, AxisType> axisType3 = (base.SeriesHost as Chart).AxisFactory.GetAxisType(handler);
            axisType = axisType3[AxisOrientation.Y];
            axisType2 = axisType3[AxisOrientation.X];
          }
          // In each call, the first predicate and factory pair serves the independent (X) axis and
          // the second pair the dependent (Y) axis, following the toolkit's GetAxes signature. A
          // predicate selects a matching axis already on the host, and its factory builds a new
          // axis when none matches.
          if (axisType == AxisType.Category && axisType2 == AxisType.Linear) {
            // An existing X axis is reused only if it is an IRangeAxis whose Origin is non-null.
            GetAxes(firstDataPoint, (IAxis axis) => axis is IRangeAxis && (axis as IRangeAxis).Origin != null 
                                                        && axis.Orientation == AxisOrientation.X, 
              () => {
                // The new range axis is built from the first point's independent value, is
                // oriented to X, and shows grid lines when it is a DisplayAxis.
                IRangeAxis iRangeAxis = DataPointSeriesWithAxes.CreateRangeAxisFromData(firstDataPoint.IndependentValue);
                iRangeAxis.Orientation = AxisOrientation.X;
                if (iRangeAxis != null) {
                  _ = iRangeAxis.Origin;
                }
                if (iRangeAxis as DisplayAxis != null) {
                  (iRangeAxis as DisplayAxis).ShowGridLines = true;
                }
                return iRangeAxis;
              },
              (IAxis axis) => axis.Orientation == AxisOrientation.Y,
              () => new CategoryAxis { Orientation = AxisOrientation.Y });
          }
          // This is the mirror case: X is the category axis and Y is the range axis built from the
          // first point's dependent value. Note that the X predicate accepts any axis with X
          // orientation, not only a CategoryAxis.
          if (axisType2 == AxisType.Category && axisType == AxisType.Linear) {
            GetAxes(firstDataPoint, (IAxis axis) => axis.Orientation == AxisOrientation.X, () => new CategoryAxis { Orientation = AxisOrientation.X }, (IAxis axis) => axis is IRangeAxis && (axis as IRangeAxis).Origin != null
                                                        && axis.Orientation == AxisOrientation.Y,
                                                        () => {
                                                            IRangeAxis iRangeAxis = DataPointSeriesWithAxes.CreateRangeAxisFromData(firstDataPoint.DependentValue);
                                                            iRangeAxis.Orientation = AxisOrientation.Y;
                                                            if (iRangeAxis != null) {
                                                                _ = iRangeAxis.Origin;
                                                            }
                                                            if (iRangeAxis as DisplayAxis != null) {
                                                                (iRangeAxis as DisplayAxis).ShowGridLines = true;
                                                            }
                                                            return iRangeAxis;
                                                        });
          }
          // With both axes numeric, each side needs an IRangeAxis with a non-null Origin, and each
          // new axis is built from its own value: independent for X, dependent for Y.
          if (axisType == AxisType.Linear && axisType2 == AxisType.Linear) {
            GetAxes(firstDataPoint, (IAxis axis) => axis is IRangeAxis && (axis as IRangeAxis).Origin != null
                                                        && axis.Orientation == AxisOrientation.X,
                                                        () => {
                                                            IRangeAxis iRangeAxis = DataPointSeriesWithAxes.CreateRangeAxisFromData(firstDataPoint.IndependentValue);
                                                            iRangeAxis.Orientation = AxisOrientation.X;
                                                            if (iRangeAxis != null) {
                                                                _ = iRangeAxis.Origin;
                                                            }
                                                            if (iRangeAxis as DisplayAxis != null) {
                                                                (iRangeAxis as DisplayAxis).ShowGridLines = true;
                                                            }
                                                            return iRangeAxis;
                                                        },
                                                        (IAxis axis) => axis is IRangeAxis && (axis as IRangeAxis).Origin != null
                                                        && axis.Orientation == AxisOrientation.Y,
                                                        () => {
                                                            IRangeAxis iRangeAxis = DataPointSeriesWithAxes.CreateRangeAxisFromData(firstDataPoint.DependentValue);
                                                            iRangeAxis.Orientation = AxisOrientation.Y;
                                                            if (iRangeAxis != null) {
                                                                _ = iRangeAxis.Origin;
                                                            }
                                                            if (iRangeAxis as DisplayAxis != null) {
                                                                (iRangeAxis as DisplayAxis).ShowGridLines = true;
                                                            }
                                                            return iRangeAxis;
                                                        });
          }
        }
    }
}

#pragma warning restore 1591
