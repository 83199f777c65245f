/*
 * Picks and attaches the X and Y axes for an area series from the first data point it is given.
 * The axis kinds start from whether that point's values are numeric. A chart's axis factory, when
 * present, overrides them with its own choice for each orientation. Each Linear direction gets a
 * range axis with grid lines and each Category one gets a category axis, through the base GetAxes
 * overload that takes a match test and a factory for each direction.
 */
using System.Collections.Generic;
using System.Windows.Controls.DataVisualizationModified.Charting; 

namespace SydeMex.CyriTia.Silverlight 
{
	/// <summary>
	/// An AreaSeries whose only change is how its axes are chosen.
	/// </summary>
	internal class TAreaSeries : AreaSeries
	{

		/// <summary>
		/// Only the first data point is examined, so the value types of that point decide the axes
		/// for the whole series.
		/// </summary>
		protected override void GetAxes(DataPoint firstDataPoint)
		{
			bool flag = false;
			bool flag2 = false;
			// A non-numeric dependent value makes the independent type Category below, and a
			// non-numeric independent value makes the dependent type Category; both types default
			// to Linear.
			flag = !RadarUtils.IsNumeric(firstDataPoint.ActualDependentValue);
			flag2 = !RadarUtils.IsNumeric(firstDataPoint.ActualIndependentValue);
			AxisType independentAxisType = AxisType.Linear;
			if (flag)
			{
				independentAxisType = AxisType.Category;
			}
			AxisType dependentAxisType = AxisType.Linear;
			if (flag2)
			{
				dependentAxisType = AxisType.Category;
			}
            // When the host is a Chart with an AxisFactory, the factory's answer for this point's
            // handler replaces both types worked out above.
            if ((base.SeriesHost as Chart) != null && (base.SeriesHost as Chart).AxisFactory != null)
            {
                // The cast throws InvalidCastException if the point does not implement IDataPoint.
                IDataPoint dp = (IDataPoint)firstDataPoint;
                IDataPointHandler handler = dp.GetHandler();
                IDictionary<AxisOrientation, AxisType> axisTypeDictionary = 
                    (((base.SeriesHost as Chart).AxisFactory)).GetAxisType(handler);
                // The Y entry feeds independentAxisType and the X entry feeds dependentAxisType; a
                // dictionary lacking either key makes the indexer throw KeyNotFoundException.
                independentAxisType = axisTypeDictionary[AxisOrientation.Y];
                dependentAxisType = axisTypeDictionary[AxisOrientation.X];
            }

			// The two mixed cases and the all-numeric case create or reuse axes; when both types
			// are Category, no axis is requested here.
			if (independentAxisType == AxisType.Category && dependentAxisType == AxisType.Linear)
			{
				// An X axis matches only if it is a range axis with a non-null Origin, so a
				// category axis or a range axis without an Origin is passed over.
				GetAxes(firstDataPoint, (IAxis axis) => axis as IRangeAxis != null && ((IRangeAxis)axis).Origin != null &&
					axis.Orientation == AxisOrientation.X, delegate
					{
						// The X range axis is sized from the first point's independent value and
						// shows grid lines when it is a DisplayAxis.
						IRangeAxis rangeAxis = CreateRangeAxisFromData(firstDataPoint.IndependentValue);
						rangeAxis.Orientation = AxisOrientation.X;
						DisplayAxis displayAxis = rangeAxis as DisplayAxis;
						if (displayAxis != null)
						{
							displayAxis.ShowGridLines = true;
						}
						return rangeAxis;
					}, (IAxis axis) => axis.Orientation == AxisOrientation.Y, delegate
					{
						CategoryAxis categoryAxis = new CategoryAxis();
						categoryAxis.Orientation = AxisOrientation.Y;
						return categoryAxis;
					});
			}
			// Together with the other two tests, this covers distinct pairs of types, so at most
			// one of the three blocks runs.
			if (dependentAxisType == AxisType.Category && independentAxisType == AxisType.Linear)
			{
				GetAxes(firstDataPoint, (IAxis axis) => axis.Orientation == AxisOrientation.X, delegate
				{
					CategoryAxis categoryAxis = new CategoryAxis();
					categoryAxis.Orientation = AxisOrientation.X;
					return categoryAxis;
				}, (IAxis axis) => axis as IRangeAxis != null && ((IRangeAxis)axis).Origin != null &&
					axis.Orientation == AxisOrientation.Y, delegate
					{
						// Here the range axis goes on Y and is sized from the first point's
						// dependent value.
						IRangeAxis rangeAxis = CreateRangeAxisFromData(firstDataPoint.DependentValue);
						rangeAxis.Orientation = AxisOrientation.Y;
						DisplayAxis displayAxis = rangeAxis as DisplayAxis;
						if (displayAxis != null)
						{
							displayAxis.ShowGridLines = true;
						}
						return rangeAxis;
					});
			}
			// Both directions are numeric: a range axis on X from the first independent value and
			// one on Y from the first dependent value.
			if (independentAxisType == AxisType.Linear && dependentAxisType == AxisType.Linear)
			{
				GetAxes(firstDataPoint, (IAxis axis) => axis as IRangeAxis != null && ((IRangeAxis)axis).Origin != null &&
					axis.Orientation == AxisOrientation.X, delegate
					{
						IRangeAxis rangeAxis = CreateRangeAxisFromData(firstDataPoint.IndependentValue);
						rangeAxis.Orientation = AxisOrientation.X;
						DisplayAxis displayAxis = rangeAxis as DisplayAxis;
						if (displayAxis != null)
						{
							displayAxis.ShowGridLines = true;
						}
						return rangeAxis;
					}, (IAxis axis) => axis as IRangeAxis != null && ((IRangeAxis)axis).Origin != null &&
					axis.Orientation == AxisOrientation.Y, delegate
					{
						IRangeAxis rangeAxis = CreateRangeAxisFromData(firstDataPoint.DependentValue);
						rangeAxis.Orientation = AxisOrientation.Y;
						DisplayAxis displayAxis = rangeAxis as DisplayAxis;
						if (displayAxis != null)
						{
							displayAxis.ShowGridLines = true;
						}
						return rangeAxis;
					});
			}
		}
	}
}
