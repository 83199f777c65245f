/*
 * Builds a chart demo of Sales spread over customers and categories. It first moves Year, the
 * Sales measure and Shippers to rows and Customers and Categories to columns, then draws Sales as
 * bubble points. Each pivot step is skipped when its display-name lookup returns null.
 */
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;

using SydeMex.CommonChart;
using SydeMex.Common;

namespace DEMO.DESKTOP
{
	internal class TExampleDensityOfDistribution : TExampleDESKTOP<TOLAPChart>
	{
	 	public TExampleDensityOfDistribution(TfmMain AGrid)
            : base(AGrid)
	 	{}

        public override void Init()
        {
            base.Init();
            // The update bracket batches every pivot and chart change, and the finally block ends
            // it even if a step throws.
            Grid.BeginUpdate();
            try
            {
                // PivotingLast appends to the end of the area, so call order sets the row order:
                // Year, then Sales, then Shippers.
                THierarchy hier = Grid.Dimensions.FindHierarchyByDisplayName("Year");
                if (hier != null)
                    Grid.PivotingLast(hier, TLayoutArea.laRow);
                TMeasure meas = Grid.Measures.FindByDisplayName("Sales");
                if (meas != null)
                    Grid.Pivoting(meas, TLayoutArea.laRow);
                hier = Grid.Dimensions.FindHierarchyByDisplayName("Shippers");
                if (hier != null)
                    Grid.PivotingLast(hier, TLayoutArea.laRow);

                // ChartSettings
                TChartSettingLayer chartSetLayer = Grid.GetChartSettingLayer(meas);
                // Sales is plotted as separate points rather than a connected view.
                chartSetLayer.ChartView = TChartView.pvPoint;

                TChartSettingSeries chartSetSeries = Grid.GetChartSettingSeries(meas);
                chartSetSeries.Points.View = TMarkerType.Bubble;

                // Customers is appended to the columns before Categories.
                hier = Grid.Dimensions.FindHierarchyByDisplayName("Customers");
                if (hier != null)
                    Grid.PivotingLast(hier, TLayoutArea.laColumn);
                hier = Grid.Dimensions.FindHierarchyByDisplayName("Categories");
                if (hier != null)
                    Grid.PivotingLast(hier, TLayoutArea.laColumn);

            }
            finally
            {
                Grid.EndUpdate();
            }
        }

		public override string DisplayName
		{
			get { return "Density of distribution"; }
		}

		public override string FileShortDescription
		{
		  // This path is relative and points into an html subfolder, unlike the bare name in
		  // FileDescription.
		  get { return @"html\descrDensityOfDistributionChart.htm"; }
		}

		public override string FileDescription
		{
		  get { return "DensityOfDistributionChart.htm"; }
		}
	}
}
