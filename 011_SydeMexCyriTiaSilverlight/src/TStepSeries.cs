/*
 * Step chart series that changes only how its axes are chosen. GetAxes treats the first data
 * point's values as categories when RadarUtils.IsNumeric rejects them. It lets the chart's
 * AxisFactory override both types, and it requests axes only when a type is Linear.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualizationModified.Charting;


namespace SydeMex.CyriTia.Silverlight
{
    internal class TStepSeries : System.Windows.Controls.DataVisualizationModified.Charting.StepSeries
    {
        protected override void GetAxes(System.Windows.Controls.DataVisualizationModified.Charting.DataPoint firstDataPoint)
        {
            bool _isCategoricalDependent = false;
            bool _isCategoricalIndependent = false;

            // Only the first data point is examined, so later points do not change the axis types.
            _isCategoricalDependent = !RadarUtils.IsNumeric(firstDataPoint.DependentValue);
            _isCategoricalIndependent = !RadarUtils.IsNumeric(firstDataPoint.IndependentValue);
            //This is the fallback in the absence of an axis type resolver,
            //or when the axis type resolver returns AxisType.None.
            AxisType dependentAxisType = _isCategoricalDependent ? AxisType.Category : AxisType.Linear;
            AxisType independentAxisType = _isCategoricalIndependent ? AxisType.Category : AxisType.Linear;

            // When the host is a Chart with an AxisFactory, the factory's result for this point's
            // handler wins over the numeric test. Both X and Y keys must be present, or the
            // dictionary indexer throws.
            if (this.SeriesHost is Chart && ((Chart)this.SeriesHost).AxisFactory != null)
            {
                IDataPoint dataPoint = firstDataPoint;
                IDataPointHandler handler = dataPoint.GetHandler();
                IDictionary<AxisOrientation, AxisType> axisTypes = ((Chart)this.SeriesHost).AxisFactory.GetAxisType(handler);
                dependentAxisType = axisTypes[AxisOrientation.Y];
                independentAxisType = axisTypes[AxisOrientation.X];
            }

            // The predicates accept a Y axis that is an IRangeAxis with a non-null Origin, and any
            // X axis. The factories create a range Y axis from the first dependent value with grid
            // lines shown, and a CategoryAxis on X.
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
            // This asks for the same two axes as the block above, in the opposite order. When both
            // types are Linear the request runs twice, and X still becomes a CategoryAxis.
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
    }
}
