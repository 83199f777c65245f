/*
 * Radar chart series for the grid; it passes its adaptor and series to the base and adds nothing
 * itself.
 */
namespace SydeMex.WinForms.GridChart
{
	using SydeMex.CommonChart;
	using System.Windows.Forms;
	using SydeMex.WinForms.GridChart;
	using SydeMex.Common;


	internal class TPlotSeriesGrid : TPlotSeries<TOLAPChartSeries>
	{
		internal TPlotSeriesGrid(TRadarChartAdaptor AChartAdaptor,TOLAPChartSeries AChartSeries)
			: base(AChartAdaptor, AChartSeries)
		{

		}
	}
}
